using System.Collections.Generic;

/// <summary>
/// 营地活动表 
/// </summary>

public class NewCampactivityRefTable : AssetTable {

	public List<NewCampactivityRef> infoList = new List<NewCampactivityRef>();
}

[System.Serializable]
public class NewCampactivityRef
{

	public int id;			//ID			
	public string name;			//名字			
	public string loopType;			//循环方式			
	public int delay;			//活动准备时间			
	public string script;			//脚本			
	public int times;			//参与次数			
	public int level;			//参与等级			
	public string des;			//说明			
	public int whereOne;			//地图ID			
	public int whereThree;			//寻路坐标			
	/// <summary>
	/// Kept as a string that, per its column note, is hours converted to minutes. Parse it before
	/// comparing.
	/// </summary>
	public string showTime;			//预告图标显示时间（时转分）			
	public string iconOne;			//预告图标路径名			
	public string iconTwo;			//活动图标路径名			
	public List<int> looptDay = new List<int>();			//循环天数			
	/// <summary>
	/// Each LoopTime is an hour and minute pair, so 20 and 30 mean 20:30.
	/// </summary>
	public List<LoopTime> loopTime = new List<LoopTime>();			//循环时间			
	public List<int> rewardItem = new List<int>();			//奖励			
	/// <summary>
	/// Several scene and coordinate pairs. whereOne and whereThree stay single ints.
	/// </summary>
	public List<whereType> whereTwo = new List<whereType>();			//坐标			

}

[System.Serializable]
public class LoopTime 
{

	/// <summary>
	/// Hour of the day.
	/// </summary>
	public int timeOne;			//时			
	/// <summary>
	/// Minute within that hour.
	/// </summary>
	public int timeTwo;			//分			
};

[System.Serializable]
public class whereType 
{

	public int scence;			//场景			
	public UnityEngine.Vector3 coordinate;			//坐标			
};
