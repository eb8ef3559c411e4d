/*
 * Config table for 竞技场奖励: ArenaRewardRefTable lists ArenaRewardRef rows of five int fields.
 */
using System;
using System.Collections.Generic;

public class ArenaRewardRefTable : AssetTable
{
    public List<ArenaRewardRef> infoList = new List<ArenaRewardRef>();
}

//竞技场奖励
[Serializable]
public class ArenaRewardRef
{
    public int id;
    public int rankLeveEleven;
    public int rankLeveTwelve;
    public int dailyReward;
    public int weekReward;
}
