/*
 * One row of the task tracker. Assigning MyTaskInfo immediately refreshes the name label, goal
 * label and finished flag, and CreateNew clones this row under a parent to build the list.
 */
using UnityEngine;

/// <summary>
/// 任务追踪列表的一行：设置 MyTaskInfo 时显示任务名和目标，已完成的显示完成标记。
/// </summary>
public class TaskListSingle : MonoBehaviour
{
    public UILabel taskNameLab;
    public UILabel taskGoalLab;
    public GameObject finishFlag;
    protected TaskInfo myTaskInfo;

    public TaskInfo MyTaskInfo
    {
        get { return myTaskInfo; }
        set
        {
            myTaskInfo = value;
            // Setting null clears both labels and hides the finished flag.
            Refresh();
        }
    }

    /// <summary> 以本物体为模板在 _parent 下复制一行 </summary>
    public TaskListSingle CreateNew(Transform _parent)
    {
        // After parenting, the clone is reset to zero local position and unit scale so the
        // parent's layout places it.
        GameObject go = Instantiate(gameObject) as GameObject;
        go.transform.parent = _parent;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        return go.GetComponent<TaskListSingle>();
    }

    protected void Refresh()
    {
        bool empty = myTaskInfo == null;
        if (taskNameLab != null)
        {
            // [b] is NGUI bold markup.
            taskNameLab.text = empty ? string.Empty : "[b]" + myTaskInfo.TaskName;
        }
        if (taskGoalLab != null)
        {
            taskGoalLab.text = empty ? string.Empty : "[b]" + myTaskInfo.TaskGoalText;
        }
        if (finishFlag != null)
        {
            finishFlag.SetActive(!empty && myTaskInfo.TaskState == TaskStateType.Finished);
        }
    }
}
