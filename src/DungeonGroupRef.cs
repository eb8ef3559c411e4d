/*
 * Table asset of dungeon groups, each with a name, icon, separate normal, hard and hero level
 * values, free times and light.
 */
using UnityEngine;
using System.Collections.Generic;
public class DungeonGroupRefTable : AssetTable
{
	public List<DungeonGroupRef> infoList = new List<DungeonGroupRef>();
}

[System.Serializable]
public class DungeonGroupRef
{
	public int id;
	public string name;
	public string icon;
	public int normalLev;
	public int hardLev;
	public int heroLev;
	public int freeTimes;
    public int light;
}
