/*
 * Serializable achievement rows, collected in an AssetTable list: type, target text, target type
 * and count, previous achievement in its chain, points, and reward item and count.
 */
using System;
using System.Collections.Generic;

public class AchievementRefTable : AssetTable
{
    public List<AchievementRef> infoList = new List<AchievementRef>();
}

//成就
[Serializable]
public class AchievementRef
{
    public int id;
    public int type;
    public string name;
    public string targetDes;
    public int targetType;
    public int targetNum;
    /// <summary>
    /// AchievementMng treats 0 as the head of a chain; only heads are listed before the server
    /// reports them.
    /// </summary>
    public int preAchieve;
    public int achievePoint;
    public int rewardItem;
    public int rewardNum;
}
