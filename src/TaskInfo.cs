/*
 * Holds one task for the client. The ID, step, state and condition progress come from server
 * messages or the NPC constructor. Every other property is read from the matching TaskStepRef
 * config row, falling back to 0, an empty value or a default enum when no row is found. Each
 * update reloads stepRef, so the config view follows the current ID and step. TaskGoalText joins
 * the config's goal lines with the live progress for display.
 */
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

/// <summary>
/// 一个任务：任务id、步骤、状态与条件进度（服务器），其余来自任务步骤配置
/// </summary>
public class TaskInfo
{
    protected int id;
    protected int step;
    protected TaskStateType taskState;
    /// <summary>
    /// Filled with exactly three entries (c1 to c3) by the server update, emptied by the delete
    /// update and left empty by the NPC constructor, so progress only shows for server-sent tasks.
    /// </summary>
    protected List<int> progressConditionList = new List<int>();
    /// <summary>
    /// Filled by UpdateServerDataRewardDic and replaced wholesale each time.
    /// </summary>
    protected List<uint> rewardIdList = new List<uint>();
    protected int star;
    protected TaskStepRef stepRef;

    public TaskInfo(task_list_info _data)
    {
        Update(_data);
    }

    /// <summary>
    /// 可在 NPC 处接的任务（未接）
    /// </summary>
    public TaskInfo(int _taskId, int _step, TaskStateType _state)
    {
        id = _taskId;
        step = _step;
        taskState = _state;
        // Config is looked up with the step as given, and no progress is set.
        stepRef = ConfigMng.Instance.GetTaskStepRef(id, step);
    }

    /// <summary>
    /// 服务器任务数据（步骤为 0 时按第 1 步取配置）
    /// </summary>
    public void Update(task_list_info _data)
    {
        id = _data.taskid;
        step = _data.taskstep;
        taskState = (TaskStateType)_data.state;
        progressConditionList.Clear();
        progressConditionList.Add(_data.c1_num);
        progressConditionList.Add(_data.c2_num);
        progressConditionList.Add(_data.c3_num);
        // The step field keeps 0 but config is taken from step 1, so a step-0 task still shows its
        // name and goals.
        stepRef = ConfigMng.Instance.GetTaskStepRef(id, step > 0 ? step : 1);
    }

    /// <summary>
    /// 任务被删除：回到第 1 步未接，可再在 NPC 处接
    /// </summary>
    public void Update(pt_del_task_d017 _pt)
    {
        id = (int)_pt.taskid;
        // The state resets to step 1 UnTake so the task reappears as takeable at its NPC.
        step = 1;
        taskState = TaskStateType.UnTake;
        progressConditionList.Clear();
        stepRef = ConfigMng.Instance.GetTaskStepRef(id, step);
    }

    public void UpdateSingle(task_list_info _data)
    {
        Update(_data);
    }

    /// <summary>
    /// 服务器给的本步骤奖励id
    /// </summary>
    public void UpdateServerDataRewardDic(pt_task_rewards_info_d165 _pt)
    {
        rewardIdList.Clear();
        // The list is cleared first, so an empty server list leaves no rewards.
        for (int i = 0; i < _pt.task_rewards_list.Count; i++)
        {
            rewardIdList.Add(_pt.task_rewards_list[i].task_rewards_id);
        }
    }

    /// <summary>
    /// 阵营任务星级
    /// </summary>
    public void UpdateStar(int _star)
    {
        star = _star;
    }

    public int ID { get { return id; } }
    public int Step { get { return step; } }
    /// <summary>
    /// 主线的顺序号（按步骤）
    /// </summary>
    public int SerializeID { get { return step; } }
    public TaskStateType TaskState { get { return taskState; } }
    public TaskType TaskType { get { return stepRef == null ? TaskType.UnKnow : stepRef.sort; } }
    public string TaskName { get { return stepRef == null ? string.Empty : stepRef.name; } }
    public string TaskDescription { get { return stepRef == null ? string.Empty : stepRef.detail_talk; } }
    public int TaskNeedLv { get { return stepRef == null ? 0 : stepRef.need_lev; } }
    public int ReqLevel { get { return TaskNeedLv; } }
    public int TaskRow { get { return stepRef == null ? 0 : stepRef.taskRow; } }
    public int RewardExp { get { return stepRef == null ? 0 : stepRef.exp; } }

    /// <summary>
    /// When no config row exists a fresh empty list is returned, so ConditionCount is 0 and callers
    /// can iterate without null checks.
    /// </summary>
    public List<TaskConditionRef> ConditionRefList { get { return stepRef == null ? new List<TaskConditionRef>() : stepRef.condtionRefList; } }
    public int ConditionCount { get { return ConditionRefList.Count; } }
    /// <summary>
    /// 各条件的当前进度
    /// </summary>
    public List<int> ProgressConditionList { get { return progressConditionList; } }
    /// <summary>
    /// The first condition's progress, or 0 when no progress is held.
    /// </summary>
    public int CurGoalNum { get { return progressConditionList.Count > 0 ? progressConditionList[0] : 0; } }

    /// <summary>
    /// 目标文字：配置行里的 #1 换成该条件的进度，如 "击杀野狼#1" => "击杀野狼3/10"（没有 #1 的行后面带 " (3/10)"）
    /// </summary>
    public string TaskGoalText
    {
        get
        {
            if (stepRef == null) return string.Empty;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (int i = 0; i < stepRef.tasknumDetails.Count; i++)
            {
                if (i > 0) sb.Append("\n");
                string line = stepRef.tasknumDetails[i];
                // Progress is added only for lines that have both a config condition and a
                // progress entry at that index; other lines show as written.
                if (i < ConditionCount && i < progressConditionList.Count)
                {
                    // Progress is capped at the target, so 12 kills out of 10 shows as 10/10.
                    string progress = Mathf.Min(progressConditionList[i], ConditionRefList[i].number) + "/" + ConditionRefList[i].number;
                    line = line.Contains("#1") ? line.Replace("#1", progress) : line + " (" + progress + ")";
                }
                // Any #1 left on a line without progress is stripped so the placeholder never
                // shows.
                sb.Append(line.Replace("#1", string.Empty));
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// Both the step row and its NPC entry may be missing, and either case gives 0 or an empty
    /// string.
    /// </summary>
    public int TakeFromNPCID { get { return stepRef == null || stepRef.takeFromNpc == null ? 0 : stepRef.takeFromNpc.npcID; } }
    public string TakeFromNPCHeadIcon { get { return stepRef == null || stepRef.takeFromNpc == null ? string.Empty : stepRef.takeFromNpc.npcHeadIconName; } }
    public string TakeFromNPCDialogText { get { return stepRef == null || stepRef.takeFromNpc == null ? string.Empty : stepRef.takeFromNpc.text; } }
    public int CommitNPCID { get { return stepRef == null || stepRef.commitToNpc == null ? 0 : stepRef.commitToNpc.npcID; } }
    public string CommitNPCHeadIcon { get { return stepRef == null || stepRef.commitToNpc == null ? string.Empty : stepRef.commitToNpc.npcHeadIconName; } }
    public string CommitToNPCDialogText { get { return stepRef == null || stepRef.commitToNpc == null ? string.Empty : stepRef.commitToNpc.text; } }

    /// <summary>
    /// 任务内容：找NPC、去场景或做事（条件）
    /// </summary>
    public TaskContentType ContentType { get { return stepRef == null ? TaskContentType.NONE : stepRef.content_type; } }
    /// <summary>
    /// 目标场景
    /// </summary>
    public int ContentValue { get { return stepRef == null ? 0 : stepRef.content_value; } }
    public Vector3 TargetPos { get { return stepRef == null ? Vector3.zero : stepRef.target_pos; } }
    public int TargetMosterID { get { return stepRef == null ? 0 : stepRef.target_monster; } }

    public int ReqProf { get { return stepRef == null ? 0 : stepRef.need_prof; } }
    public CampType TaskCamp { get { return stepRef == null ? CampType.CampType_Normal : stepRef.camp; } }
    /// <summary>
    /// 阵营任务组
    /// </summary>
    public int EID { get { return stepRef == null ? 0 : stepRef.eid; } }
    public int SortFlag { get { return stepRef == null ? 0 : stepRef.sort_flag; } }
    /// <summary>
    /// 到达 PlaySceneAnimNeedState 时播放的剧情动画，空表示没有
    /// </summary>
    public string SceneAnimName { get { return stepRef == null || stepRef.scene_anim == null ? string.Empty : stepRef.scene_anim; } }
    /// <summary>
    /// With no config row this returns UnTake, and SceneAnimName is empty.
    /// </summary>
    public TaskStateType PlaySceneAnimNeedState { get { return stepRef == null ? TaskStateType.UnTake : stepRef.scene_anim_state; } }

    public int RewardCoin { get { return stepRef == null ? 0 : stepRef.coin; } }
    public List<ItemValue> RewardList { get { return stepRef == null ? new List<ItemValue>() : stepRef.reward_items; } }
}
