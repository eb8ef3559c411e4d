/*
 * Serializable step row whose level field is the key RelicLevelSkillRef.InitData indexes by.
 */
using UnityEngine;



[System.Serializable]
public class RelicLevelSkillStepRef
{
	public int relicId;
	public int level;
	public int skillId;
	public int id;

}
