using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Red box rows in asset order. Looking up an id means scanning infoList.
/// </summary>
public class GuildRedBoxRefTable : AssetTable
{
    public List<GuildRedBoxRef> infoList = new List<GuildRedBoxRef>();
}
[Serializable]
public class GuildRedBoxRef
{
    /// <summary>
    /// 每个宝箱的类型
    /// </summary>
    public int id;
    public string redName;
    /// <summary>
    /// 赠送红包个数
    /// </summary>
    public int giveNumVal;
    /// <summary>
    /// 赠送道具奖励键
    /// </summary>
    public int sendReward;
    /// <summary>
    /// 给每个宝箱赠送的道具类型
    /// </summary>
    public int spendItem;
    /// <summary>
    /// 赠送道具个数
    /// </summary>
    public int spend;
}
