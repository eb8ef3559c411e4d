using System.Collections.Generic;

/// <summary>
/// 在线奖励 
/// </summary>

public class OnlineRewardRefTable : AssetTable {

	public List<OnlineRewardRef> infoList = new List<OnlineRewardRef>();
}

/// <summary>
/// One online reward step: a time threshold paired with a box reward.
/// </summary>
[System.Serializable]
public class OnlineRewardRef
{

	public int id;			//id			
	public int time;			//时间			
	public int boxId;			//宝箱奖励			
	public string des;			//描述			

}
