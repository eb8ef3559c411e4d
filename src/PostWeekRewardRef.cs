/*
 * Holds weekly reward rows, each tying a completion condition to a drop package id.
 */
using System.Collections.Generic;

/// <summary>
/// 每周奖励表 
/// </summary>

public class PostWeekRewardRefTable : AssetTable {

	public List<PostWeekRewardRef> infoList = new List<PostWeekRewardRef>();
}

[System.Serializable]
public class PostWeekRewardRef
{

	public int id;			//ID			
	public int condition;			//完成条件			
	public int dropid;			//掉落包			

}
