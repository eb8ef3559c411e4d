/*
 * Serializable row of four int fields, among them preId, plus a des string.
 */
using UnityEngine;



[System.Serializable]
public class RechargeDaysRewardRef
{
	public int id;
	public int rechargeDays;
	public int reward;
	public int preId;
	public string des;

}
