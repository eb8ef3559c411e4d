/*
 * Config rows that tie a level band, levelMin to levelMax, to a reward id.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class DevilRef
{
	public int id;
	public int levelMin;
	public int levelMax;
    public int reward;
}


public class DevilRefTable : AssetTable
{
	public List<DevilRef> infoList = new List<DevilRef>();
}
