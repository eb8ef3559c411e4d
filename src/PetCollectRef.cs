/*
 * Holds pet collection goals; each row gives a pet type number, how many pets are needed, a skill
 * requirement, and a list of skill id and count pairs.
 */
using System.Collections.Generic;

/// <summary>
/// 宠物收集集导表 
/// </summary>

public class PetCollectRefTable : AssetTable {

	public List<PetCollectRef> infoList = new List<PetCollectRef>();
}

[System.Serializable]
public class PetCollectRef
{

	public int id;			//ID			
	public string des;			//说明			
	public int type;			//类型（宠物种族编号）			
	public int petNum;			//需求宠物数量			
	public int skillNum;			//技能需求（课选择技能>=num=1）			
	public List<skillbookprop> PropList = new List<skillbookprop>();			//技能格式			

}

[System.Serializable]
public class skillbookprop 
{

	public int skillId;			//技能id			
	public int skillNum;			//技能数量			
};
