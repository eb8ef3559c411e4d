using System.Collections.Generic;

/// <summary>
/// 历练-皇宫广场怪左右不分显示左边 
/// </summary>

public class KingSquareRefTable : AssetTable {

	/// <summary>
	/// Holds the rows in load order. Nothing here builds a lookup by id.
	/// </summary>
	public List<KingSquareRef> infoList = new List<KingSquareRef>();
}

[System.Serializable]
public class KingSquareRef
{

	public int id;			//id			
	public int scene;			//副本id			
	public int level;			//怪物数量			
	public string openTime;			//开启时间			
	public string endTime;			//可领取奖励时间			
	public int nextTime;			//每p轮持续时间			
	public int victory;			//胜利领取道具			
	public int fail;			//失败领取道具			

}
