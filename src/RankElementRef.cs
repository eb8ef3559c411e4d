/*
 * Serializable row with an int id and five string fields, so rank, fighting and level are held as
 * text.
 */
using UnityEngine;



[System.Serializable]
public class RankElementRef
{
	public int id;
	public string rank;
	public string name;
	public string fighting;
	public string level;
	public string profession;

}
