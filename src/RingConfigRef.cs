/*
 * Serializable row with names, icons, pictures, experience and task ints, maxlv, passive, gs,
 * dungeons and type, plus a PropertyProp list that starts empty.
 */
using UnityEngine;
using System.Collections.Generic;



[System.Serializable]
public class RingConfigRef
{
	public int id;
	public string name;
	public int ringexp;
	public string wraiths;
	public int ghostexp;
	public int acttask;
	public int task;
	public int actitem;
	public string pic;
	public int maxlv;
	public List<PropertyProp> propertyList = new List<PropertyProp>();
	public int passive;
	public int gs;
	public int dungeons;
	public string icon;
	public string ghosticon;
	public int type;

}
