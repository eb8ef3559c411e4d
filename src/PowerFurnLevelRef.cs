/*
 * Holds per-furnace level tables for enhancement. Each PowerFurnLevelRef indexes its step list by
 * level so callers can fetch one level's multiplier, item count and coin cost. Call InitData
 * before GetPowerFurnLevelStepRef.
 */
using System.Collections.Generic;

/// <summary>
/// 强化熔炉 
/// </summary>

public class PowerFurnLevelRefTable : AssetTable {

	public List<PowerFurnLevelRef> infoList = new List<PowerFurnLevelRef>();
}

[System.Serializable]
public class PowerFurnLevelRef
{

	public int furn;			//强化熔炉			
	public List<PowerFurnLevelStepRef> stepList = new List<PowerFurnLevelStepRef>();
	protected Dictionary<int,PowerFurnLevelStepRef> stepDic = new Dictionary<int, PowerFurnLevelStepRef>();

	public void InitData()
	{
		for(int i = 0; i < stepList.Count; i++){
			// If two steps share a level, the later one in the list wins.
			stepDic[stepList[i].level] = stepList[i];
		}
	}
	public PowerFurnLevelStepRef GetPowerFurnLevelStepRef(int _step){
		if(stepDic.ContainsKey(_step)){
			return stepDic[_step];
		}
		// Null for a level not in the list, and for every level before InitData runs.
		return null;
	}

}

[System.Serializable]
public class PowerFurnLevelStepRef 
{

	public int furn;			//强化熔炉			
	public int level;			//等级			
	public float multiple;			//倍率			
	public int needItemNum;			//需要浇铸的道具数量			
	public int needCoin;			//需要的金币			
};
