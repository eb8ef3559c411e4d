using System.Collections.Generic;

/// <summary>
/// 怪物表 
/// </summary>

public class MonsterRefTable : AssetTable {

	public List<MonsterRef> infoList = new List<MonsterRef>();
}

/// <summary>
/// A hurt effect entry: a resource name paired with a float timing value.
/// </summary>
[System.Serializable]
public class HurtEffecf
{
	public string effectName;
	public float effectTimes;
};
