/// <summary>
/// 任务状态的比较节点
/// </summary>
public static class TaskState
{
    public const TaskStateType ACCEPTABLE = TaskStateType.UnTake;
}
