/*
 * Serializable row of six ints, from signItemID and signItemNum to vipLev and month.
 */
using UnityEngine;



[System.Serializable]
public class SignsRef
{
	public int id;
	public int signItemID;
	public int signItemNum;
	public int vipLev;
	public int timesNum;
	public int month;

}
