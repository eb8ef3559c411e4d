using System.Collections.Generic;

/// <summary>
/// 西山砦活动 
/// </summary>

public class NewdartRefTable : AssetTable {

	public List<NewdartRef> infoList = new List<NewdartRef>();
}

[System.Serializable]
public class NewdartRef
{

	public int id;			//ID			
	public string name;			//名字			
	public int camp;			//阵营			
	public string opentime;			//开始时间			
	public string endtime;			//结束时间			
	public int bornScene;			//出生场景			
	public UnityEngine.Vector3 bornPoint;			//出生点			
	/// <summary>
	/// Waypoints are kept in list order. bornPoint is a separate field in bornScene.
	/// </summary>
	public List<UnityEngine.Vector3> roadPoint = new List<UnityEngine.Vector3>();			//路径点			

}
