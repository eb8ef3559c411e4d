/// <summary>
/// npc对象任务状态
/// </summary>
public enum NPCTaskState
{
	/// <summary>
	/// None is 0, meaning the NPC has no task state.
	/// </summary>
	None = 0,
	CanTake = 1,	// 可接
	CanCommit = 2,	// 可交
	HasTake = 3,	// 已接
}
