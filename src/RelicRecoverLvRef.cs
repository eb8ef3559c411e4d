/*
 * Serializable row of six ints, from level and itemNum to proup and price.
 */
using UnityEngine;



[System.Serializable]
public class RelicRecoverLvRef
{
	public int level;
	public int itemNum;
	public int recoverId;
	public int recoverNum;
	public int proup;
	public int price;

}
