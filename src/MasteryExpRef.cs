/*
 * Holds per-id step tables for mastery. Each MasteryExpRef keeps a serialized step list and builds
 * a level-keyed lookup from it. InitData must run before GetMasteryStepRef is called.
 */
using System.Collections.Generic;

/// <summary>
/// 玩家decline表 
/// </summary>

public class MasteryExpRefTable : AssetTable {

	public List<MasteryExpRef> infoList = new List<MasteryExpRef>();
}

[System.Serializable]
public class MasteryExpRef
{

	public int id;			//进程表id			
	public List<MasteryStepRef> stepList = new List<MasteryStepRef>();
	/// <summary>
	/// Starts empty and is filled only by InitData.
	/// </summary>
	protected Dictionary<int,MasteryStepRef> stepDic = new Dictionary<int, MasteryStepRef>();

	public void InitData()
	{
		for(int i = 0; i < stepList.Count; i++){
			// If two steps share a lvl, the later one in the list wins.
			stepDic[stepList[i].lvl] = stepList[i];
		}
	}
	public MasteryStepRef GetMasteryStepRef(int _step){
		if(stepDic.ContainsKey(_step)){
			return stepDic[_step];
		}
		// Null when the level is absent, and for every level if InitData has not run.
		return null;
	}

}

[System.Serializable]
public class MasteryStepRef 
{

	public int id;			//ID			
	public int lvl;			//当前等级			
	public int resType;			//需求道具			
	public int resNum;			//需求数量			
	public int playerLevel;			//玩家等级			
};
