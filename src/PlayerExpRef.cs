using System.Collections.Generic;

/// <summary>
/// 玩家升级表 
/// </summary>

public class PlayerExpRefTable : AssetTable {

	public List<PlayerExpRef> infoList = new List<PlayerExpRef>();
}

[System.Serializable]
public class PlayerExpRef
{

	public int level;			//等级			
	/// <summary>
	/// A long, so totals past the int limit of 2147483647 still fit. Keep it long when copying it.
	/// </summary>
	public long exp;			//经验			
	public int dailyReward;			//每日道具奖励			
	public int dailyExp;			//每日经验奖励			
	public int dailyCoin;			//每日金币奖励			
	public int resetDailyCost;			//奖励时间恢复所需金币			
	public int offlineExpHour;			//离线挂机经验费用（人民币）			
	public int offlineCoinHour;			//离线挂机金币费用（人民币）			
	public int scenceID;			//转生地图			
	public int buyExp;			//每次购买经验所需钻石			
	/// <summary>
	/// Pairs a scene id with a hang-up position.
	/// </summary>
	public HandUpPos handUpPos;			//挂机点			
	public int peakLv;			//巅峰等级			
	public int upNeed;			//升级需求			
	public int alertMsg;			//升级到该等级有炫耀消息			
	/// <summary>
	/// Per its column note, these items arrive only through a server message.
	/// </summary>
	public List<getItemProp> getItemlist = new List<getItemProp>();			//角色升级获得随机道具,必  须	由服务器发	送消息获	得奖励			

}

[System.Serializable]
public class getItemProp 
{

	/// <summary>
	/// Holds an item id, per its column note.
	/// </summary>
	public int tone;			//道具id			
	public int num;			//道具数量			
};

[System.Serializable]
public class HandUpPos 
{

	public int sceneID;			//地图ID			
	public UnityEngine.Vector3 handPos;			//XYZ	

	/// <summary>
	/// Scene id first, then position.
	/// </summary>
	public HandUpPos(int _id,UnityEngine.Vector3 _pos)
	{
		sceneID 	=	_id;
		handPos 	=	_pos;
	}
};
