/*
 * Serializable row with id, reward, a needItem int list and dailyCharge.
 */
using UnityEngine;
using System.Collections.Generic;



[System.Serializable]
public class SetsWordRef
{
	public int id;
	public int reward;
	public List<int> needItem = new List<int>();
	public int dailyCharge;

}
