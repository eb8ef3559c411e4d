/*
 * Holds rows of a config table that map a monster id to one list of entrance ids and one list of
 * exit ids.
 */
using System.Collections.Generic;

/// <summary>
/// 怪物出场配置表 
/// </summary>

public class MonsterPopRefTable : AssetTable {

	public List<MonsterPopRef> infoList = new List<MonsterPopRef>();
}

[System.Serializable]
public class MonsterPopRef
{

	public int monsterId;			//怪物ID			
	public List<int> popIdList = new List<int>();			//入场			
	public List<int> stepIdList = new List<int>();			//出场			

}
