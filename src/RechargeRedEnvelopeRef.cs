/*
 * Serializable row mixing ints (id, diamond, num, sort) with two strings.
 */
using UnityEngine;



[System.Serializable]
public class RechargeRedEnvelopeRef
{
	public int id;
	public string des;
	public int diamond;
	public string record_the_text;
	public int num;
	public int sort;

}
