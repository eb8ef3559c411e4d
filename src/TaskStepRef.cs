/*
 * One step row of the task config, read by TaskInfo. TaskInfo.TaskGoalText pairs tasknumDetails
 * lines with condtionRefList by index, so line i shows the progress of condition i. The list and
 * NPC fields start as empty instances, so a newly built row has empty lists rather than null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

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
    public TaskNpcQuestRef commitToNpc = new TaskNpcQuestRef();
    public TaskContentType content_type;
    public int content_value;
    public Vector3 target_pos;
    public int target_monster;
    public int need_prof;
    public CampType camp;
    public int eid;
    public int sort_flag;
    public string scene_anim;
    public TaskStateType scene_anim_state;
    public int coin;
    public List<ItemValue> reward_items = new List<ItemValue>();
}
