/*
 * Serializable row of three ints: level, itemNum and skillLev.
 */
using UnityEngine;



[System.Serializable]
public class RelicExpRef
{
	public int level;
	public int itemNum;
	public int skillLev;

}
