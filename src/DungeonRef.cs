/*
 * Table asset of dungeon stage rows; each row holds its scene, monster, exp and coin rewards,
 * type, owning group, cost and the drop ids shown.
 */
using UnityEngine;
using System.Collections.Generic;
public class DungeonRefTable : AssetTable
{
	public List<DungeonRef> infoList = new List<DungeonRef>();
}
/// <summary>
/// 关卡.
/// </summary>
[System.Serializable]
public class DungeonRef
{
	//编号
	public int id;
    //等级
    public int dungeonLvl;
	public int dungeonScene;
	public string dungenName;
	public string dungeonDes;
	public int mosterModelID;
	public int rewardExp;
    //奖励金币
    public int rewardCoin;
    //类型
    public DungeonsType dungeonsType;
    //章节
    public int dugnengroupID;
    //体力
    public int cost;
    public int front;
    public int first;
    public int firstnum;
    public int monsterId;
    public string bgTexture;
    /// <summary>
    /// Initialized to an empty list, so a newly constructed row has no drop ids rather than a null
    /// list.
    /// </summary>
    public List<int> dropListShow = new List<int>();
}
