/*
 * Holds rows of the server-opening activity table. Each row carries display text, its open days, a
 * list of rank brackets with a condition value and reward, and a list of icon and text pairs. Both
 * nested types have constructors that copy each argument into the matching field.
 */
using System.Collections.Generic;

/// <summary>
/// 开服活动表 
/// </summary>

public class OpenServiceActRefTable : AssetTable {

	public List<OpenServiceActRef> infoList = new List<OpenServiceActRef>();
}

[System.Serializable]
public class OpenServiceActRef
{

	public int id;			//ID			
	public int type;			//活动类型			
	public string pic;			//展示图片			
	public string des1;			//满足条件说明			
	public string des2;			//奖励内容说明			
	public string des3;			//玩法内容说明			
	public List<int> openTime = new List<int>();			//开启天数			
	public List<OpenServiceNeedType> parameter = new List<OpenServiceNeedType>();			//活动参数			
	public List<string> rewardDes = new List<string>();			//奖励文字描述一			
	public List<int> goType = new List<int>();			//go战力			
	public List<OpenServiceIconType> goTypeDes = new List<OpenServiceIconType>();			//go战力说明一			

}

[System.Serializable]
public class OpenServiceNeedType 
{

	public int id;			//排名编号			
	public int maxRank;			//排名区间上界			
	public int minRank;			//排名区间下界			
	public int otherNeed;			//条件要求值			
	public int RewardId;			//奖励内容			

	/// <summary>
	/// Arguments map in order to id, maxRank, minRank, otherNeed and RewardId; max comes before
	/// min, so new OpenServiceNeedType(1, 3, 1, 0, 500) sets maxRank 3, minRank 1 and RewardId 500,
	/// and swapping them inverts the bracket.
	/// </summary>
	public OpenServiceNeedType (int _id,int _maxRank,int _minRank,int _otherNeed,int _rewardId)
	{
		id 			=	_id;
		maxRank 	=	_maxRank;
		minRank 	=	_minRank;
		otherNeed 	=	_otherNeed;
		RewardId 	=	_rewardId;
	}
};

[System.Serializable]
public class OpenServiceIconType 
{

	public string icon;			//GO图标标识			
	public string des;			//GO说明			

	public OpenServiceIconType(string _icon,string _des)
	{
		icon 		=	_icon;
		des 		=	_des;
	}
};
