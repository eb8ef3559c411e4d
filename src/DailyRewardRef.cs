/*
 * Asset table whose rows pair a day number with a drop content id and a description string.
 */
using System;
using System.Collections.Generic;

public class DailyRewardRefTable : AssetTable
{
    public List<DailyRewardRef> infoList = new List<DailyRewardRef>();
}

//每日签到奖励
[Serializable]
public class DailyRewardRef
{
    public int day;
    public int dropContentId;
    public string des;
}
