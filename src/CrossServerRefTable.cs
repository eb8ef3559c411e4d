/*
 * Config rows for cross-server activities: the open weekdays, time strings, reward preview ids and
 * the NPC, scene and position used to reach them.
 */
using System.Collections.Generic;
using UnityEngine;

public class CrossServerRefTable : AssetTable
{
    public List<CrossServerRef> infoList = new List<CrossServerRef>();
}

[System.Serializable]
public class CrossServerRef
{
    public int id;//ID
    public string name;//活动名称
    public int rewardNum;//奖励次数
    public List<int> openWeek = new List<int>();//开放日期
    public int camp;//阵营
    public string des;//福利描述
    public string openTime;//开放时间
    public string endTime;//结束时间
    public List<int> rewardList = new List<int>();//奖励预览
    public int sceneID;//主城场景ID
    /// <summary>
    /// World position at which the NPC stands in the scene given by sceneID.
    /// </summary>
    public Vector3 pos;//NPC位置
    public string text;//起信默识支持文本
    public int npcId;
}
