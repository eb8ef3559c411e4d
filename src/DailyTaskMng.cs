/*
 * Tracks the player's crusade tasks from the server. Init clears the cache, registers the task
 * handler and sends a request at once, so every CreateNew triggers a fresh request. Each reply
 * rebuilds a dictionary keyed by task id and a list in packet order, then fires
 * OnCrusadeTaskInfoUpdate. CrusadeTotalNum and HasCrusade compare the used count from the last
 * reply against a configured limit.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

public class DailyTaskMng
{
	protected int crusadeTaskTime;
	public int CrusadeTaskTime
	{
		get { return crusadeTaskTime; }
	}

    protected FDictionary crusadeTaskInfoDic = new FDictionary();
    protected List<CrusadeTaskInfo> crusadeTaskInfoList = new List<CrusadeTaskInfo>();
    public List<CrusadeTaskInfo> CrusadeTaskInfoList
    {
        get { return crusadeTaskInfoList; }
    }

    public System.Action OnCrusadeTaskInfoUpdate;

	/// <summary>
	/// Reuses GameCenter.dailyTaskMng when present. Its data is cleared and re-requested through
	/// Init.
	/// </summary>
	public static DailyTaskMng CreateNew()
	{
		if (GameCenter.dailyTaskMng == null)
		{
			DailyTaskMng mng = new DailyTaskMng();
			mng.Init();
			return mng;
		}
		else
		{
			GameCenter.dailyTaskMng.UnRegist();
			GameCenter.dailyTaskMng.Init();
			return GameCenter.dailyTaskMng;
		}
	}
	protected void Init()
    {
        crusadeTaskInfoDic.Clear();
        crusadeTaskInfoList.Clear();
        MsgHander.Regist(54308, S2C_GotCrusadeTask);

        C2S_RequestCrusadeData();
    }
    protected void UnRegist()
	{
        crusadeTaskInfoDic.Clear();
        crusadeTaskInfoList.Clear();
        MsgHander.UnRegist(54308, S2C_GotCrusadeTask);
	}
    /// <summary>
    /// 收到讨伐任务数据
    /// </summary>
    protected void S2C_GotCrusadeTask(Pt _info)
    {
        pt_crusade_task_d424 pt = _info as pt_crusade_task_d424;
        // Both collections are emptied before the type check, so each reply replaces the whole set
        // rather than merging into it.
        crusadeTaskInfoDic.Clear();
        crusadeTaskInfoList.Clear();
        if (pt != null)
        {
            // crusadeTaskTime is the used count that HasCrusade compares against the limit.
            crusadeTaskTime = (int)pt.crusade_task_time;
            if (pt.crusade_task_info.Count > 0)
            {
                for (int i = 0; i < pt.crusade_task_info.Count; i++)
                {
                    crusade_task_list taskData = pt.crusade_task_info[i];
                    // A repeated task id replaces the dictionary entry but adds another list item,
                    // so the list can hold both.
                    crusadeTaskInfoDic[(int)taskData.crusade_task_id] = new CrusadeTaskInfo(taskData);
                    crusadeTaskInfoList.Add(crusadeTaskInfoDic[(int)taskData.crusade_task_id] as CrusadeTaskInfo);
                }
            }

            if (OnCrusadeTaskInfoUpdate != null)
            {
                OnCrusadeTaskInfoUpdate();
            }
        }
    }

    /// <summary>
    /// 请求讨伐任务数据
    /// </summary>
    public void C2S_RequestCrusadeData()
    {
        pt_action_d002 pt = new pt_action_d002();
        pt.action = 1411;
        NetMsgMng.SendMsg(pt);
    }
    /// <summary>
    /// 请求完成讨伐任务
    /// </summary>
    public void C2S_RequestUseCrusadeItem(int _id)
    {
        pt_action_int_d003 pt = new pt_action_int_d003();
        pt.action = 1410; 
        pt.data = (ulong)_id;
        NetMsgMng.SendMsg(pt);
    }

    /// <summary>
    /// 讨伐任务总数
    /// </summary>
    public int CrusadeTotalNum
    {
        get
        {
            // Falls back to 1 when parameter row 1014 is missing. val is cast to int, so 2.9
            // becomes 2.
            int num = 1;
            ParaConfigRef taskNum = ConfigMng.Instance.GetParaRef(1014);
            if (taskNum != null)
            {
                num = (int)taskNum.val;
            }
            return num;
        }
    }

    /// <summary>
    /// 是否可以做讨伐任务
    /// </summary>
    public bool HasCrusade
    {
        get
        {
            int useTaskNum = GameCenter.dailyTaskMng.CrusadeTaskTime;
            // True while the used count is below the limit; for example, 2 of 3 gives true and 3
            // of 3 gives false.
            if (useTaskNum < CrusadeTotalNum)
            {
                return true;
            }
            return false;
        }
    }
}

/// <summary>
/// Wraps one server task entry and exposes its id, step and state, cast to int and CrusadeTaskType.
/// </summary>
public class CrusadeTaskInfo
{
    protected crusade_task_list serverData;
    public CrusadeTaskInfo(crusade_task_list _serverData)
    {
        serverData = _serverData;
    }

    public int TaskID
    {
        get { return (int)serverData.crusade_task_id; }
    }

    public int TaskStep
    {
        get { return serverData.crusade_task_taskstep; }
    }

    public CrusadeTaskType State
    {
        get { return (CrusadeTaskType)serverData.crusade_task_state; }
    }
}
