using System.Collections.Generic;

/// <summary>
/// 保卫马车表 
/// </summary>

public class ProtectVehicleRefTable : AssetTable {

	public List<ProtectVehicleRef> infoList = new List<ProtectVehicleRef>();
}

[System.Serializable]
public class ProtectVehicleRef
{

	public int id;			//ID			
	public int lv;			//等级			
	public string des;			//说明			
	/// <summary>
	/// Two fixed reward slots, each an item id with its own count. upItem and upNum pair the same
	/// way.
	/// </summary>
	public int rewardOne;			//奖励道具1			
	public int rewardOneNum;			//奖励数量1			
	public int rewardTwo;			//奖励道具2			
	public int rewardTwoNum;			//奖励数量2			
	public int upItem;			//升级道具			
	public int upNum;			//升级道具数量			
	public int upReward;			//升级奖励			
	public string pic;			//图片			

}
