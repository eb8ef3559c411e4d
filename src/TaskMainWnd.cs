/*
 * Shows a task window: a list of task rows plus the details and rewards of the selected task.
 * Refresh gathers tasks of every TaskType into a dictionary keyed 0..n-1, sorts it by state and
 * SortFlag, and keeps it as curShowList; while events are bound, the task manager's list-update
 * event calls it. Every third frame, Update adds or hides up to five rows until showGridCount
 * reaches maxGridCount, then refills row content. Selecting a row fills the details and reports
 * the choice to the task manager, which supplies the selection to keep across refreshes.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class TaskMainWnd : GUIBase
{
    public GameObject actionTaskBtn;                //对话按钮
    public GameObject giveUpTaskBtn;                //放弃任务按钮
    public UILabel rewardTitleLab;                  //奖励图片
    public UILabel taskTitleLab;                    //任务标题
    public UILabel taskDesLab;                      //任务描述
    public UILabel taskGoalLab;                     //任务要求
    public UILabel dailyRefreshTimesLabel;          //今日免费刷新次数
    public UILabel freeRefreshTimeLabel;            //刷新时间
    public GameObject feeObj;                       //收费相关
    public GameObject freeObj;                      //免费相关
    public UILabel coinLabel;                       //奖励金币数
    public UILabel expLabel;                        //奖励经验数
    public ItemUIContainer rewardContainer;         //奖励道具
    
    public UIExGrid refreshTaskContainer;           //任务列表容器

    /// <summary>
    /// Set while rows are being added or hidden so that, once the counts match, Update refills row
    /// content one time.
    /// </summary>
    protected bool gridCountDirty = false;          //刷新标记-格子数量
    protected int maxGridCount = 0;                 //最大数量的格子
    /// <summary>
    /// Rows currently active; taskItemUIList can hold more, hidden ones that AddOneGrid
    /// reactivates.
    /// </summary>
    protected int showGridCount = 0;                //当前显示的格子数量
    protected TaskInfo curTargetTaskInfo = null;                                //当前选中的任务
    /// <summary>
    /// Keyed by row index; AddOneGrid adds entries and nothing removes them.
    /// </summary>
    protected Dictionary<int,TaskItemUI> taskItemUIList = new Dictionary<int, TaskItemUI>();   //任务列表GUI

    /// <summary>
    /// Keyed 0..Count-1 in display order; Sort and RefreshTaskList index it by those keys.
    /// </summary>
    private Dictionary<int, TaskInfo> curShowList = null;                            //当前显示任务信息列表

    void Awake()
    {
        mutualExclusion = true;

        if (actionTaskBtn != null)
        {
            UIEventListener.Get(actionTaskBtn).onClick = OnActionTask;
        }

        if (giveUpTaskBtn != null)
        {
            UIEventListener.Get(giveUpTaskBtn).onClick = OnGiveUpTask;
        }

        Layer = GUIZLayer.NORMALWINDOW;
    }

    void Update()
    {
        // Row creation is spread out at five rows per step on every third frame. E.g. 23 tasks
        // from zero rows need five steps (5, 5, 5, 5, 3), and content is refilled on the next
        // eligible frame.
        if (Time.frameCount % 3 == 0)
        {
            if (showGridCount < maxGridCount)   // 如果当前格子不够，需要新增格子
            {
                gridCountDirty = true;
                RefreshGrid(5);
            }
            else if (showGridCount > maxGridCount)    // 如果老格子太多，需要隐藏一些
            {
                gridCountDirty = true;
                RefreshGrid(-5);
            }
            else if (gridCountDirty)                // 格子位置正常，但是内容改变了，刷新内容
            {
                gridCountDirty = false;
                RefreshTaskList();
            }
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        Refresh();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);

        if (_bind)
        {
            GameCenter.taskMng.OnTaskListUpdate += Refresh;
        }
        else
        {
            GameCenter.taskMng.OnTaskListUpdate -= Refresh;
        }
    }

    /// <summary>
    /// HandEvent(false) also runs here, so the task manager's event is detached whenever the window
    /// object is deactivated.
    /// </summary>
    void OnDisable()
    {
        HandEvent(false);
    }

    #region BaseBehaviour Function 基类行为

    protected void Refresh(bool _active)
    {
        Refresh();
    }

    protected void Refresh(TaskDataType _dataType, TaskType _type)
    {
        Refresh();
    }

    // 统一刷新接口,根据当前情况采取合理更新
    protected void Refresh()
    {
        // Builds a fresh dictionary with sequential keys so that Sort and RefreshTaskList can
        // index entries 0..Count-1. E.g. two tasks of the first enum type and one of the next
        // become keys 0, 1 and 2.
        Dictionary<int, TaskInfo> mDic = new Dictionary<int, TaskInfo>();
        int mCurKey = 0;
        bool mIsJoined = GameCenter.mainPlayerMng.MainPlayerInfo.IsJoinedGuild;
        TaskType[] typeall = (TaskType[])Enum.GetValues(typeof(TaskType));
        for (int i = 0; i < typeall.Length; i++)
        {
            TaskType mType = typeall[i];
            // Guild daily tasks are listed only for players in a guild at level 30 or above;
            // PostReward tasks are never listed here.
            if (mType == TaskType.GuildeDaily && (mIsJoined == false || GameCenter.mainPlayerMng.MainPlayerInfo.Level < 30))
                continue;

            if (mType == TaskType.PostReward)
                continue;

            Dictionary<int, TaskInfo> mTaskDic = GameCenter.taskMng.GetTaskDic(mType);
            if (mTaskDic != null)
            {
                foreach (TaskInfo taskinfo in mTaskDic.Values)
                {
                    if (!mDic.ContainsKey(mCurKey))
                    {
                        mDic[mCurKey] = taskinfo;
                        mCurKey++;
                    }
                }
            }
        }

        RefreshTaskList(mDic);
    }

    protected void RefreshTime()
    {
    }

    // 刷新任务列表
    protected void RefreshTaskList(Dictionary<int, TaskInfo> _list)
    {
        if (_list == null)
        {
            curShowList.Clear();
        }

        else
        {
            List<int> mTaskFlag = new List<int>();
            List<int> mTaskLevel = new List<int>();

            // Reading _list[i] for 0..Count-1 holds because Refresh keys the dictionary
            // sequentially from 0.
            for (int i = 0; i < _list.Count; i++ )
            {
                mTaskFlag.Add(_list[i].ID);
                mTaskLevel.Add(_list[i].ReqLevel);
            }

            // 排序任务
            curShowList = Sort(_list, mTaskFlag);

            // 更新当前选中任务,用于处理特殊情况(从别的界面过来、自身刷新)
            if (curTargetTaskInfo == null || !curShowList.ContainsValue(curTargetTaskInfo))
            {
                // The previous selection is kept while it is still in the sorted list. Otherwise
                // the task manager's remembered selection is used, and failing that the first
                // sorted task is chosen and reported back.
                if (GameCenter.taskMng.CurWndTargetTaskInfo == null)
                {
                    // 如果当前没有需保留的对象，则取第一个任务，当当前列表存在任务时
                    curTargetTaskInfo = curShowList.Count > 0 ? curShowList[0] : null;
                    GameCenter.taskMng.SetWndCurTargetTaskInfo(curTargetTaskInfo);  //同时通知引导至滚轮动画
                }
                else
                {
                    curTargetTaskInfo = GameCenter.taskMng.CurWndTargetTaskInfo;
                }

                // With nothing to select, the details panel is cleared through the deselection
                // path.
                if (curTargetTaskInfo == null)
                {
                    OnSelectItemUI(null);
                }
            }
        }

        RefreshTaskList();
    }

    // 任务排序
    protected int TaskSort(TaskInfo _e1, TaskInfo _e2)
    {
        // Tasks in Process come first, then Finished, then every other state, and those other
        // states compare equal to each other. Within one state a higher SortFlag comes first: e.g.
        // flags 8 and 3 give 3 - 8 = -5, so the 8 task sorts earlier. List.Sort is not stable, so
        // tied tasks may swap between refreshes.
        if (_e1.TaskState == _e2.TaskState)     //状态相同情况下，SortFlag越大越靠前
        {
            return _e2.SortFlag - _e1.SortFlag;
        }
        else
        {
            if (_e1.TaskState == TaskStateType.Process)        //已接任务靠前
            {
                return -1;
            }
            else if (_e2.TaskState == TaskStateType.Process)
            {
                return 1;
            }
            else if (_e1.TaskState == TaskStateType.Finished)   //完成任务次前
            {
                return -1;
            }
            else if (_e2.TaskState == TaskStateType.Finished)
            {
                return 1;
            }

            return 0;    // 未接任务垫底
        }
    }

    // 排序
    protected Dictionary<int, TaskInfo> Sort(Dictionary<int, TaskInfo> _dic, List<int> _flagList)
    {
        // Copies entries by keys 0..Count-1 into a list, sorts the list with TaskSort, and rekeys
        // the entries 0..n-1 in sorted order.
        Dictionary<int, TaskInfo> _newDic = new Dictionary<int, TaskInfo>();
        List<TaskInfo> arr = new List<TaskInfo>();

        for (int i = 0; i < _dic.Count; i++)
        {
            arr.Add(_dic[i]);
        }

        arr.Sort(TaskSort);

        for (int j = 0; j < arr.Count; j++)
        {
            _newDic[j] = arr[j];
        }

        return _newDic;
    }

    protected void RefreshTaskList()
    {
        // 如果没有显示的任务信息
        if (curShowList.Count == 0)
        {
            // With an empty list every existing row is blanked, and because maxGridCount is 0,
            // Update hides them over the following frames.
            maxGridCount = 0;

            foreach (TaskItemUI itemui in taskItemUIList.Values)
            {
                itemui.FillInfo(null);
            }

            return;
        }

        // Only rows that already exist are filled here; rows that AddOneGrid creates later start
        // blank and are filled by the refill that Update runs once the counts match.
        maxGridCount = curShowList.Count;
        List<int> filledGrids = new List<int>();

        int i = 0;
        foreach (TaskInfo tmpinfo in curShowList.Values)
        {
            TaskItemUI tmpUi = null;
            filledGrids.Add(i);

            if (taskItemUIList.TryGetValue(i, out tmpUi))
            {
                tmpUi.FillInfo(tmpinfo);
            }
            ++i;
        }

        //处理其他未使用任务格子
        foreach(KeyValuePair<int,TaskItemUI> kvp in taskItemUIList)
        {
            if (!filledGrids.Contains(kvp.Key))
            {
                taskItemUIList[kvp.Key].FillInfo(null);
            }

            // 如果另一个任务目前是选中状态，则执行下选中状态.
            if (kvp.Value.GetInfo() == curTargetTaskInfo)
            {
                // Any row showing curTargetTaskInfo is selected again, which redraws the details
                // and reports the selection to the task manager.
                OnSelectItemUI(kvp.Value);
            }
        }
    }

    protected void RefreshGrid(int _addNumPerFrame)
    {
        // A positive argument adds up to that many rows and a negative one hides up to its
        // absolute value, both capped by the gap to maxGridCount. E.g. showGridCount 12,
        // maxGridCount 4 and -5 hide indices 11 down to 7, leaving 7.
        int currentCount = showGridCount;

        if (_addNumPerFrame > 0)     // 需要新增格子
        {
            int diffCount = maxGridCount - currentCount;
            _addNumPerFrame = Mathf.Min(_addNumPerFrame, diffCount);
            
            if (_addNumPerFrame > 0)
            {
                for (int i = 0; i < _addNumPerFrame; i++)
                {
                    AddOneGrid(currentCount);
                    ++currentCount;
                }
            }
        }
        else                                    // 需要隐藏格子
        {
            int diffCount = currentCount - maxGridCount;
            int hideNumCount = Mathf.Min(Mathf.Abs(_addNumPerFrame), diffCount);

            if (hideNumCount > 0)
            {
                for (int i = 0; i < hideNumCount; i++)
                {
                    // Hides the last shown row; rows are never removed from the dictionary, so
                    // Count does not drop.
                    HideOneGrid(currentCount - 1);
                    --currentCount;
                }
            }
        }

        showGridCount = currentCount;
    }

    private void AddOneGrid(int _index)
    {
        // An index below Count already has a pooled row, so that row is blanked and reactivated
        // instead of a new one being created.
        if (taskItemUIList.Count > _index)
        {
            taskItemUIList[_index].FillInfo(null);
            taskItemUIList[_index].gameObject.SetActive(true);
            return;
        }

        TaskItemUI tmpItemUI = TaskItemUI.CreatNew(refreshTaskContainer.transform, _index);

        if (tmpItemUI != null)
        {
            tmpItemUI.FillInfo(null);

            // The select event is wired once at creation and stays in place, because rows are
            // reused rather than rebuilt.
            tmpItemUI.OnSelectEvent += OnSelectItemUI;

            taskItemUIList[_index] = tmpItemUI;

            refreshTaskContainer.repositionNow = true;
        }
    }

    private void HideOneGrid(int _index)
    {
        if (!taskItemUIList.ContainsKey(_index))
        {
            Debug.LogError("试图隐藏的格子位置已经不存在！");
            return;
        }

        TaskItemUI tmpItemUI = taskItemUIList[_index];

        if (tmpItemUI != null)
        {
            tmpItemUI.gameObject.SetActive(false);
            tmpItemUI.FillInfo(null);
        }
    }

    // 初始化详情UI
    protected void RefreshDetails(TaskInfo _info)
    {
        // The task is stored first so the selection survives even when the details are cleared.
        // Each label gets the [b] bold markup prefix.
        curTargetTaskInfo = _info;

        if (_info == null)
        {
            CleanDetails();
            RefreshGiveUpBtn();
            return;
        }

        if (rewardTitleLab != null)
        {
            rewardTitleLab.gameObject.SetActive(true);
        }

        if (taskTitleLab != null)
        {
            taskTitleLab.text = "[b]" + _info.TaskName;
        }

        if (taskGoalLab != null)
        {
            taskGoalLab.text = "[b]" + _info.TaskGoalText;
        }

        if (coinLabel != null)
        {
            coinLabel.text = "[b]" + _info.RewardCoin.ToString();
        }

        if (expLabel != null)
        {
            expLabel.text = "[b]" + _info.RewardExp.ToString();
        }

        if (taskDesLab != null)
        {
            taskDesLab.text = "[b]" + _info.TaskDescription;
        }

        if(rewardContainer != null)
        {
            rewardContainer.gameObject.SetActive(true);
            rewardContainer.RefreshItems(_info.RewardList, 5, _info.RewardList.Count);
        }

        RefreshGiveUpBtn();
    }

    // 清除详情UI
    protected void CleanDetails()
    {
        if (rewardTitleLab != null)
        {
            rewardTitleLab.gameObject.SetActive(false);
        }

        if (taskTitleLab != null)
        {
            taskTitleLab.text = string.Empty;
        }

        if (taskGoalLab != null)
        {
            taskGoalLab.text = string.Empty;
        }

        if (coinLabel != null)
        {
            coinLabel.text = string.Empty;
        }

        if (expLabel != null)
        {
            expLabel.text = string.Empty;
        }

        if (taskDesLab != null)
        {
            taskDesLab.text = string.Empty;
        }

        if(rewardContainer != null)
        {
            rewardContainer.gameObject.SetActive(false);
        }
    }

    #endregion

    #region OnSelectEvent

    private void OnSelectItemUI(TaskItemUI _itemUI)
    {
        // A null row clears the selection; otherwise the row is checked and its new-task marker
        // hidden. Either way the details are redrawn and the task manager is told, which is how
        // later refreshes restore the choice.
        if (_itemUI == null)
        {
            curTargetTaskInfo = null;
        }
        else
        {
            curTargetTaskInfo = _itemUI.GetInfo();
            _itemUI.SetCheckState(true);

            if (_itemUI.newTaskObj != null)
            {
                _itemUI.newTaskObj.SetActive(false);
            }
        }

        RefreshDetails(curTargetTaskInfo);
        GameCenter.taskMng.SetWndCurTargetTaskInfo(curTargetTaskInfo);
    }

    #endregion

    #region Button Event

    // 关闭界面
    protected void OnClose(GameObject _go)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.NONE);
    }

    /// 放弃任务
    protected void OnGiveUpTask(GameObject _go)
    {
        // Main tasks are never sent to the server; replacement text 58 is shown instead when it is
        // configured.
        if (curTargetTaskInfo == null)
        {
            return;
        }

		//屏蔽主线任务放弃功能
		if (curTargetTaskInfo.TaskType != TaskType.Main)
        {
			GameCenter.taskMng.C2S_ReqGiveUpTask(curTargetTaskInfo.ID, curTargetTaskInfo.Step);
		}
        else
        {
			TextReplaceConfigRef text=ConfigMng.Instance.GetTextReplaceConfigRef(58);
			if (text!=null)
				GameCenter.messageMng.AddClientMsg(text.textReplace, true);
		}
    }

    /// 前往任务
    protected void OnActionTask(GameObject _go)
    {
        PathFindUtility.TraceToAction(curTargetTaskInfo);
    }

    #endregion

    #region Update UI

    protected void RefreshGiveUpBtn()
    {
        if (giveUpTaskBtn != null)
        {
            giveUpTaskBtn.gameObject.SetActive(false);
        }
    }

    #endregion
}
