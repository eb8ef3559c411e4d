/*
 * One serializable row of seven int fields, from id to quality.
 */
using UnityEngine;



[System.Serializable]
public class RandPropRef
{
	public int id;
	public int propLv;
	public int propType;
	public int propVal;
	public int gs;
	public int propRank;
	public int quality;

}
