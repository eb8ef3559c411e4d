/*
 * Serializable config rows for the invasion activity: monster spawn entries and invasion schedule
 * settings. Each kind sits in a list on an AssetTable subclass, so Unity can store the rows as a
 * ScriptableObject asset.
 */
using System.Collections.Generic;
using UnityEngine;
#region 入侵怪
public class ActivityInvasionMonsterRefTable : AssetTable
{
    public List<ActivityInvasionMonsterRef> infoList = new List<ActivityInvasionMonsterRef>();
}


[System.Serializable]
public class ActivityInvasionMonsterRef
{
    public int id;            //怪物id
    /// <summary>
    /// Defaults to the world origin when a row gives no spawn point.
    /// </summary>
    public Vector3 position = Vector3.zero;     //出生地
}
#endregion

#region 生死入侵设置
public class ActivityInvasionSetRefTable : AssetTable
{
	public List<ActivityInvasionSetRef> infoList = new List<ActivityInvasionSetRef>();
}
[System.Serializable]
public class ActivityInvasionSetRef
{
    public int id;				//入侵ID
	public string openTime;	    //开启时间
	public string finishTime;	//结束时间
    public string noticeDes;    //提示文字
	public List<Iconeffects> noticeTime = new List<Iconeffects>();		//提示时间
	/// <summary>
	/// Each entry pairs a level and a time with an amount of exp.
	/// </summary>
	public List<rewardType> expSet = new List<rewardType>();		//获得经验设置
    public int waitTime;        //落幕等待倒计时
    public int dropId;
}
[System.Serializable]
public class rewardType
{
   public int lv;   //等级
   public int time;    //时间
   public int exp;   //获得经验
}

#endregion
