/*
 * Serializable row holding a relicId and its list of steps, plus a lookup built from that list;
 * InitData must run before GetRelicLevelSkillStepRef, or every lookup returns null.
 */
using UnityEngine;
using System.Collections.Generic;



[System.Serializable]
public class RelicLevelSkillRef
{
	public int relicId;
	public List<RelicLevelSkillStepRef> stepList = new List<RelicLevelSkillStepRef>();

	/// <summary>
	/// Copies stepList into stepDic keyed by each step's level; with duplicate levels the later one
	/// wins, so levels 1, 2, 2 keep the second level-2 step.
	/// </summary>
	public void InitData()
	{
		for(int i=0;i<stepList.Count;i++)
		{
			stepDic[stepList[i].level] = stepList[i];
		}
	}

	/// <summary>
	/// Protected and not serialized, so after loading it stays empty until InitData fills it.
	/// </summary>
	protected Dictionary<int,RelicLevelSkillStepRef> stepDic = new Dictionary<int, RelicLevelSkillStepRef>();
	/// <summary>
	/// Looks up by step level, the key InitData used; an unknown level yields null instead of
	/// throwing.
	/// </summary>
	public RelicLevelSkillStepRef GetRelicLevelSkillStepRef(int _step)
	{
		if(stepDic.ContainsKey(_step))
		{
			return stepDic[_step];
		}
		return null;
	}
	

}
