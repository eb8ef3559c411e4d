/*
 * Serializable row of an int buffId with float buffPara and buffTime.
 */
using UnityEngine;



[System.Serializable]
public class SkillLvBuff
{
	public int buffId;
	public float buffPara;
	public float buffTime;

}
