/*
 * Holds monster table rows, each a serializable record of a monster's name, resource, level, camp
 * and combat stats, plus a separate record of an effect name and duration.
 */
using System.Collections.Generic;

/// <summary>
/// 怪物表 
/// </summary>

public class MonsterRefTable : AssetTable {

	public List<MonsterRef> infoList = new List<MonsterRef>();
}

[System.Serializable]
public class HurtEffecf
{
	public string effectName;
	public float effectTimes;
};

//怪物
[System.Serializable]
public class MonsterRef
{
	public int id;
	public string name;
	public string des;
	public string res;
	public int lv;
	public int camp;
	public int gs;
	public int hpMax;
	public int atk;
	public int def;
	public int hit;
	public int dod;
	public int cri;
	public int tough;
	public int monsterBoxId;
}
