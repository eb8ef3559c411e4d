/*
 * Growth fund reward rows; ChargeGrowInfo copies each row's preId, level, reward (used as a drop
 * id) and des into a reward entry.
 */
using System;
using System.Collections.Generic;

public class ChargeGrowRewardRefTable : AssetTable
{
    public List<ChargeGrowRewardRef> infoList = new List<ChargeGrowRewardRef>();
}

//充值成长奖励
[Serializable]
public class ChargeGrowRewardRef
{
    public int id;
    public int preId;
    public int level;
    public int reward;
    public string des;
}
