/*
 * Serializable row of four ints: level, exp, rate and ringLv.
 */
using UnityEngine;



[System.Serializable]
public class RingGhostRef
{
	public int level;
	public int exp;
	public int rate;
	public int ringLv;

}
