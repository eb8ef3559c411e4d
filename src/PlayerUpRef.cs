/*
 * Holds rows of the improvement table. Each row has an id, a foot effect resource, text, an open
 * level, and lists of counter entries, top titles and value texts, item rewards, and system ids
 * with tab positions.
 */
using System.Collections.Generic;

/// <summary>
/// 提升表 
/// </summary>

public class PlayerUpRefTable : AssetTable {

	public List<PlayerUpRef> infoList = new List<PlayerUpRef>();
}

[System.Serializable]
public class PlayerUpRef
{

	public int playerUpID;			//提升ID			
	public string footAura;			//脚下特效资源名			
	public string rewardDse;			//收益说明			
	public int openLv;			//可送进的等级			
	public string upDse;			//成员提升说明			
	/// <summary>
	/// Each CounterType gives a counter id, whether to add to it, and the amount added.
	/// </summary>
	public List<CounterType> counterList = new List<CounterType>();			//计数器判断完成剂量的列表			
	public List<string> wordsTitle = new List<string>();			//顶部说明			
	public List<string> wordsDse = new List<string>();			//顶部数值描述			
	public List<RewardProp> rewardList = new List<RewardProp>();			//奖励列表			
	public List<int> sysID = new List<int>();			//升级回馈系统id			
	public List<int> sysTab = new List<int>();			//进入系统的Tab位置			

}

[System.Serializable]
public class CounterType 
{

	public int counterID;			//计数器id			
	public int counterType;			//增加计数与否			
	public int countreNum;			//增加的计数值			
};

[System.Serializable]
public class RewardProp 
{

	public int rewardID;			//奖励ItemID			
	public int rewardNum;			//奖励数量			
};
