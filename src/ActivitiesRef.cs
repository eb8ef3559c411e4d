using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Serializable lets Unity store rows inline inside a table asset; the lists start empty so a row
/// built in code never holds null lists.
/// </summary>
[System.Serializable]
public class ActivitiesRef
{
	public int     id;//字段名
	public int     actRewards;//活动奖励
	public int    actTimes;//活动次数
	public string   actText;//助手说明
	public string  name;//活动名字
	public int pathfindNPC; //寻径NPC
	public int openTime; //开放时间
	public int endTime; //结束时间
	public int openLv; //开放等级
    public int camp;  // 阵营-0正  1 邪
    public int sysIdOne;//支持多个功能引导ID
    public int sysIdTwo;
    public int functionType;//1：大图标，2：小图标
    public string icon;
    public int indexId; //付费显示需要活动id  
    public List<int> typeList=new List<int>();
    public string typeName;//查找显示在右侧的字符串key
    public List<int> productList = new List<int>();
    public List<int> openWeeks = new List<int>();

    /// <summary>
    /// Keeps a public parameterless constructor for code that builds rows directly.
    /// </summary>
    public ActivitiesRef()
    { }
}
