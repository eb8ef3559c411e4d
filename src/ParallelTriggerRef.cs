using System.Collections.Generic;

/// <summary>
/// 分线触发表 
/// </summary>

public class ParallelTriggerRefTable : AssetTable {

	public List<ParallelTriggerRef> infoList = new List<ParallelTriggerRef>();
}

[System.Serializable]
public class ParallelTriggerRef
{

	/// <summary>
	/// A task and step pair, with a state, decides which parallel line triggers.
	/// </summary>
	public int id;			//id			
	public int task;			//任务id			
	public int step;			//任务步数			
	public int state;			//触发分线状态			
	public int parallel;			//分线id			

}
