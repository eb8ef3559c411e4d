/*
 * Holds pet skill rates; each row pairs an id with its appearance chance in percent.
 */
using System.Collections.Generic;

/// <summary>
/// 宠物技能概率库 
/// </summary>

public class PetSkillRateRefTabe : AssetTable {

	public List<PetSkillRateRef> infoList = new List<PetSkillRateRef>();
}

[System.Serializable]
public class PetSkillRateRef
{

	public int id;			//ID			
	public int rate;			//出现概率百分比			

}
