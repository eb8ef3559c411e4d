using System;
using System.Collections.Generic;

//任务步骤
[Serializable]
public class TaskStepRef
{
    public int task;
    public int step;
    public TaskType sort;
    public string name;
    public string detail_talk;
    public int exp;
    public int need_lev;
    public int need_task;
    public int need_task_step;
    public int taskRow;
    public TaskNpcQuestRef takeFromNpc = new TaskNpcQuestRef();
    public List<TaskConditionRef> condtionRefList = new List<TaskConditionRef>();
    public List<string> tasknumDetails = new List<string>();
}
