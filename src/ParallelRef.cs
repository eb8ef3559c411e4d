using System.Collections.Generic;

/// <summary>
/// 分线表 
/// </summary>

public class ParallelRefTable : AssetTable {

	public List<ParallelRef> infoList = new List<ParallelRef>();
}

[System.Serializable]
public class ParallelRef
{

	/// <summary>
	/// Keyed by task id. inPoint and outPoint are the entry and return positions for this parallel
	/// line.
	/// </summary>
	public int id;			//任务id			
	public int scene;			//场景			
	public int parallel;			//进入分线id			
	public UnityEngine.Vector3 inPoint;			//进入分线点			
	public UnityEngine.Vector3 outPoint;			//返回分线点			
	public ParType paral;			//分線類型			
	public PerformanceType performance;			//分線步驟			

}
