/*
 * Serializable row of four ints: level, exp, propGrow and gsGrow.
 */
using UnityEngine;



[System.Serializable]
public class RingLevelRef
{
	public int level;
	public int exp;
	public int propGrow;
	public int gsGrow;

}
