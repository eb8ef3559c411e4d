/*
 * Serializable stage rewards for activity points, collected in an AssetTable list: the activity
 * required and the reward item with its count.
 */
using System;
using System.Collections.Generic;

public class ActRewardsRefTable : AssetTable
{
    public List<ActRewardsRef> infoList = new List<ActRewardsRef>();
}

//活跃度阶段奖励
[Serializable]
public class ActRewardsRef
{
    public int id;
    public int requireAct;
    public int actRewardItemID;
    public int actRewardItemNum;
}
