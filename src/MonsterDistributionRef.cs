using System.Collections.Generic;

/// <summary>
/// 怪物副本 
/// </summary>

public class MonsterDistributionRefTable : AssetTable {

	public List<MonsterDistributionRef> infoList = new List<MonsterDistributionRef>();
}

/// <summary>
/// One monster placement. position is a coordinate inside sceneId, and refreshTime lists its weekly
/// refresh times.
/// </summary>
[System.Serializable]
public class MonsterDistributionRef
{

	public int id;			//ID			
	public string monsterName;			//怪物名字			
	public string desName;			//怪物说明			
	public string mapmark;			//小地图怪物标记			
	public int monsterId;			//怪物ID			
	public int monsterNum;			//怪物数量			
	public int sceneId;			//副本id			
	public UnityEngine.Vector3 position;			//怪物所在场景的坐标			
	public List<int> refreshTime = new List<int>();			//怪物周刷新时间			

}
