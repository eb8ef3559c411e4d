/*
 * Serializable row with id, signRequire, a signDay string and a list of ItemValue rewards.
 */
using UnityEngine;
using System.Collections.Generic;



[System.Serializable]
public class SignsRewardsRef
{
	public int id;
	public int signRequire;
	public string signDay;
	public List<ItemValue> signRewardItem = new List<ItemValue>();

}
