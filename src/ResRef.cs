/*
 * Serializable row with id, level, four int amounts and four icon strings.
 */
using UnityEngine;



[System.Serializable]
public class ResRef
{
	public int id;
	public int resOne;
	public int ressThree;
	public int ressSix;
	public int ressNine;
	public int level;
	public string iconOne;
	public string iconThree;
	public string iconSix;
	public string iconNine;

}
