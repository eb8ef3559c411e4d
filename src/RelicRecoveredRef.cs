/*
 * Serializable row of five ints, including relicId and openLv, plus a text string.
 */
using UnityEngine;



[System.Serializable]
public class RelicRecoveredRef
{
	public int id;
	public int relicId;
	public int openLv;
	public int remaxLv;
	public int itemId;
	public string text;

}
