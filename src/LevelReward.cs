/*
 * Holds rows of a config table, each pairing a rebirth level with a drop package id and a reward
 * description.
 */
using System.Collections.Generic;

/// <summary>
/// 徽章表 
/// </summary>

public class LevelRewardRefTable : AssetTable {

	public List<LevelRewardRef> infoList = new List<LevelRewardRef>();
}

[System.Serializable]
public class LevelRewardRef
{

	public int level;			//转生等级			
	public int dropContentId;			//掉落包			
	public string des;			//奖励描述			

}
