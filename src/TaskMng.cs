/*
 * Keeps the client-side record of the player's quests and turns server task messages into state
 * changes, UI events and automatic pathing. Init registers the S2C_ handlers, which fill three
 * stores: active tasks by type and id, ended tasks by type and id, and per-NPC lists of step-1
 * tasks the player could start, which are rebuilt from config. After each change the handlers
 * reselect the current task of the round-based kinds (post, guild daily, camp, country fight) and
 * raise Actions for UI listeners. The C2S_ methods send requests, and many are gated on diamond
 * plus bound diamond with a confirm or recharge prompt. CreateNew is the entry point; reusing an
 * instance runs UnRegist before Init so handlers are not registered twice.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using st.net.NetBase;

/// <summary>
/// Holds no reference to its owner other than mainPlayerMng set in Init; everything else is reached
/// through GameCenter, so handlers assume the game singletons exist when server messages arrive.
/// </summary>
public class TaskMng
{
    /// <summary>
    /// Raised with TaskDataType Started, Ended or UnStart plus the affected TaskType, or
    /// TaskType.UnKnow when a whole list was rebuilt or a give-up could not be matched to config.
    /// </summary>
    public Action<TaskDataType, TaskType> OnTaskListUpdate;
    /// <summary>
    /// Active tasks: TaskType bucket, then task id. Each task id has one TaskInfo that is updated
    /// in place as steps advance, so references held elsewhere, such as curFocusTask, stay current.
    /// Entries can be in UnTake state, which GetCanTakeSteppingTaskList and GetNPCTaskList rely on.
    /// </summary>
    protected Dictionary<TaskType, Dictionary<int, TaskInfo>> taskInfoDic = new Dictionary<TaskType, Dictionary<int, TaskInfo>>();
    /// <summary>
    /// NPC id to task id to an UnTake placeholder TaskInfo at step 1, built by
    /// CalculateNPCStartTask. S2C_OnAddTask moves an entry into taskInfoDic when the player accepts
    /// it, and S2C_OnGiveUpTask puts abandoned step-1 tasks back.
    /// </summary>
    protected Dictionary<int, Dictionary<int, TaskInfo>> npcStartTaskInfoDic = new Dictionary<int, Dictionary<int, TaskInfo>>();
    /// <summary>
    /// Tasks the server reported with state 3, moved out of taskInfoDic. Handlers index this by
    /// type without checking, so every TaskType bucket created in Init must exist before any
    /// message is processed.
    /// </summary>
    protected Dictionary<TaskType, Dictionary<int, TaskInfo>> endedTaskInfoDic = new Dictionary<TaskType, Dictionary<int,TaskInfo>>();

    /// <summary>
    /// Cleared by C2S_ReqCommitTask when the committed id and step match it, and by UnRegist.
    /// </summary>
    protected TaskInfo curWndTargetTaskInfo;//窗口目标任务信息

    protected bool commonTaskCanFinish;//主线，支线是否完成
    protected bool dailyTaskCanFinish;//日常是否完成
    protected bool isOpenDialog;

    /// <summary>
    /// Fires only through the CurfocusTask setter; code that writes curFocusTask directly, as the
    /// give-up handler does, raises no change event.
    /// </summary>
    public Action CurFocusTaskChange;
    protected TaskInfo curFocusTask;


    //--后续维护的任务相关逻辑，不满足上述代码结构
    public Action<TaskType> OnFinshPostTaskEvent;
    public Action CurFocusPostTaskChange;
    /// <summary>
    /// Its subscribers also control whether S2C_OnAddTask asks for the new task's reward list,
    /// because that request sits inside the same null check.
    /// </summary>
    public Action<TaskInfo> AddNewTask;
    // 任务更新数据
    public Action<TaskInfo> updateSingleTask;
    public Action<bool> OnNpcDialogEvent;
    public Action<int> DiamondEvent;

    /// <summary>
    /// Price of finishing all ten rounds at once. The fee methods charge costDiamondFinishAll / 10
    /// per remaining round with integer division, so 200 gives 20 diamonds per round.
    /// </summary>
    public int costDiamondFinishAll = 200;
    /// <summary>
    /// Compared against diamond plus bound diamond in C2S_AskMaxSatr; at 10 a player holding 6 + 4
    /// may send the request.
    /// </summary>
    public int costDiamondMaxStar = 10;     //够10星
    /// <summary>
    /// Base reset count; RelaodTimes adds the VIP extra to it and RelaodGuildeTimes uses it alone.
    /// </summary>
    public int reloadNum = 1;
    public int percentEveryStar = 10;

    /// <summary>
    /// Level row picked by RefreshAlongPlayerLv; C2S_AskReLoad and C2S_AskGuildeReLoad read
    /// resetDailyCost from it, so it must be set before either is called.
    /// </summary>
    public PlayerExpRef curPlayerExpRef;
    public MainPlayerMng mainPlayerMng;
   
    /// <summary>
    /// Built from curPlayerExpRef.dailyReward for the player's profession, and shown as the reward
    /// box for success actions 3, 4 and 9.
    /// </summary>
    public List<EquipmentInfo> rewardList = new List<EquipmentInfo>();
    public Action PostTaskRewardChangeEvent;

    /// <summary>
    /// Reset to true in UnRegist together with firstAskCamp and firstAskGuildDaily.
    /// </summary>
    public bool firstAskPost = true; //用来第一次请求数据

    /// <summary>
    /// Post round counter from the server. Values above 10 raise OnFinshPostTaskEvent, and 0 or
    /// above 10 stops automatic pathing after a new post task arrives.
    /// </summary>
    public int curPostCount;
    public int curStar;

    //玩家族群任务
    public int getTenCountReward;
    public Action PostTaskChangeEvent;
    public TaskInfo curPostInfo;
    /// <summary>
    /// Resets already used; RelaodTimes subtracts it from the total allowed.
    /// </summary>
    public int curResetNum;

    //是否已打开过玩家族群红点
    public int postWeekCount;
    //领取玩家族群红点 id  记录已领取过的奖励
    public Dictionary<int, bool> postWeekRewardIsGotDic = new Dictionary<int, bool>();
    //可领取玩家族群  记录能领却未领取的奖励
    public List<int> weekRewardRedPointList = new List<int>();
    /// <summary>
    /// Remembers the id sent by C2S_AskPostWeekReward, so the success handler for action 9999 can
    /// look up which reward's drops to show. Only the last requested id is kept.
    /// </summary>
    protected int curWeekRewrdID;

    public Action GetStarAndCountEvent;
    public Action GetTenCountRewardSuccessEvent;
    public Action GetPostWeekRewardStateEvent;
    public Action<PostWeekRewardRef> ShowPostRewardEvent;

    //阵营任务
    public int curCampCount;
    public int campCurStar;
    /// <summary>
    /// Set to 1 locally when success action 4 arrives.
    /// </summary>
    public int campGetTenCountReward;

    public bool firstAskCamp = true;

    public Action CampTaskChangeEvent;
    public TaskInfo curCampInfo;
    public TaskInfo nextCampInfo;
    public Action GetCampStarAndCountEvent;

    //家族日常任务
    public int curguildeCount;
    public int curguildeStar;
    public int getguildeTenCountReward;
    public Action GuildeTaskChangeEvent;
    public TaskInfo curGuildeInfo;
    /// <summary>
    /// Guild daily resets used, shown as the first number in RelaodGuildeTimes.
    /// </summary>
    public int curGuildeResetNum;
    public Action GetGuildeStarAndCountEvent;
    public bool firstAskGuildDaily = true;

    //国战
    public int curCountryFightStar;
    public int curCountryCount;
    public Action CountryFightTaskChangeEvent;
    public TaskInfo curCountryFightInfo;
    public Action GetCountryFightStarAndCountEvent;

    public Action UpdateTaskListEvent;

    #region 公用方法处理部分
    /// <summary>
    /// Returns null when there is no owner. A fresh manager is not stored on _father here, so the
    /// caller must assign the result. When _father already has a manager, the same object is reset
    /// with UnRegist and re-registered with Init, keeping one set of message handlers per instance.
    /// </summary>
    public static TaskMng CreateNew(MainPlayerMng _father)
    {
        if (_father == null)
        {
            return null;
        }

        if (_father.taskMng == null)
        {
            TaskMng tm = new TaskMng();
            tm.Init(_father);
            return tm;
        }
        else
        {
            _father.taskMng.UnRegist(_father);
            _father.taskMng.Init(_father);
            return _father.taskMng;
        }        
    }

    /// <summary>
    /// Must run after UnRegist on reuse, because UnRegist clears the dictionaries, including their
    /// type buckets, and this method recreates them. mainPlayerMng is set before
    /// RefreshAlongPlayerLv is called, since that method reads it.
    /// </summary>
    protected void Init(MainPlayerMng _father)
    {
        #region 消息注册
        // Each registration pairs a message id with a handler; UnRegist removes the same pairs
        // with the same delegates, so ids added here must be added there too.
        MsgHander.Regist(53267, S2C_OnGotTaskList);
        MsgHander.Regist(53272, S2C_OnAddTask);
        MsgHander.Regist(53268, S2C_OnTaskUpdate);
        MsgHander.Regist(53271, S2C_OnGiveUpTask);

        //新需求
        MsgHander.Regist(53554, S2C_GetStarAndCount);
        MsgHander.Regist(53555, S2C_GetTenCountRewardSuccess);

        //阵营任务
        MsgHander.Regist(53557, S2C_GetCampStarAndCount);

        //家族日常任务
        MsgHander.Regist(53605, S2C_UpdateTaskList);
        MsgHander.Regist(53606, S2C_GetGuildeStarAndCount);

        //领取玩家族群红点
        MsgHander.Regist(53613, S2C_GetPostWeekRewardState);

        //国战任务
        MsgHander.Regist(53618, S2C_GetCountryFightStarAndCount);
        #endregion

        #region 各任务列表初始化
        // Creates an empty bucket for every enum value in both dictionaries so handlers can index
        // endedTaskInfoDic[type] and taskInfoDic[type] without a missing-key exception.
        foreach (TaskType TT in Enum.GetValues(typeof(TaskType))) //预做清空工作
        {
            taskInfoDic[TT] = new Dictionary<int, TaskInfo>();
            endedTaskInfoDic[TT] = new Dictionary<int, TaskInfo>();
        }
        #endregion

        #region 自有数据初始化
        if (_father != null)
        {
            // Both handlers react only to ActorBaseTag.Level: one rebuilds the NPC start lists and
            // the other refreshes the level reward row.
            _father.MainPlayerInfo.OnBaseUpdate += OnMainPlayerLevelChange;
            _father.MainPlayerInfo.OnBaseUpdate += RefreshAlongPlayerLv;
            mainPlayerMng = _father;
            // The value argument is not read by RefreshAlongPlayerLv; the Level tag alone makes it
            // load the row for the player's current level.
            RefreshAlongPlayerLv(ActorBaseTag.Level, 1, false);
        }
        #endregion

        //上线主动请求玩家族群，阵营任务星级和轮次数据
        C2S_AskStarAndCount(TaskType.PostReward);
        C2S_AskStarAndCount(TaskType.CampReward);
        C2S_AskStarAndCount(TaskType.GuildeDaily);
    }

    /// <summary>
    /// Reverses Init: removes handlers and level subscriptions and empties task state.
    /// npcStartTaskInfoDic is left as is and is rebuilt by the next full task list or level change.
    /// </summary>
    protected void UnRegist(MainPlayerMng _father)
    {
        #region  消息注销
        MsgHander.UnRegist(53267, S2C_OnGotTaskList);
        MsgHander.UnRegist(53272, S2C_OnAddTask);
        MsgHander.UnRegist(53268, S2C_OnTaskUpdate);
        MsgHander.UnRegist(53271, S2C_OnGiveUpTask);

        //新需求
        MsgHander.UnRegist(53554, S2C_GetStarAndCount);
        MsgHander.UnRegist(53555, S2C_GetTenCountRewardSuccess);

        //阵营任务
        MsgHander.UnRegist(53557, S2C_GetCampStarAndCount);

        //家族日常任务
        MsgHander.UnRegist(53605, S2C_UpdateTaskList);
        MsgHander.UnRegist(53606, S2C_GetGuildeStarAndCount);

        //领取玩家族群红点
        MsgHander.UnRegist(53613, S2C_GetPostWeekRewardState);

        //国战任务
        MsgHander.UnRegist(53618, S2C_GetCountryFightStarAndCount);
        #endregion

        #region 清空数据
        curFocusTask = null;
        // Clear drops the type buckets themselves, so no handler may index these dictionaries
        // until Init has recreated them.
        taskInfoDic.Clear();
        endedTaskInfoDic.Clear();

        firstAskPost = true;
        firstAskCamp = true;
        firstAskGuildDaily = true;
        #endregion

        if (_father != null)
        {
            _father.MainPlayerInfo.OnBaseUpdate -= OnMainPlayerLevelChange;
            _father.MainPlayerInfo.OnBaseUpdate -= RefreshAlongPlayerLv;
        }

        curWndTargetTaskInfo = null;

        #region 玩家族群任务
        // Only the collected-reward record and postWeekCount are reset; weekRewardRedPointList is
        // rebuilt when the next weekly state message arrives.
        InitWeekPostTask();
        #endregion
    }

    #region Property
    public TaskInfo CurWndTargetTaskInfo
    {
        get { return curWndTargetTaskInfo; }
    }

    public void SetWndCurTargetTaskInfo(TaskInfo _info)
    {
        curWndTargetTaskInfo = _info;
    }

    public bool CommonTaskCanFinish
    {
        get { return commonTaskCanFinish; }        
    }

    public bool DailyTaskCanFinish
    {
        get { return dailyTaskCanFinish; }
    }

    public bool IsOpenDialog
    {
        get { return isOpenDialog; }
        set { isOpenDialog = value; }
    }

    /// <summary>
    /// The setter compares references and notifies only on a real change, so assigning the same
    /// TaskInfo again raises nothing.
    /// </summary>
    public TaskInfo CurfocusTask
    {
        get { return curFocusTask; }
        set
        {
            if (curFocusTask != value)
            {
                curFocusTask = value;
                if (CurFocusTaskChange != null)
                {
                    CurFocusTaskChange();
                }
            }
        }
    }
    #endregion

    /// <summary>
    /// Full-list handler. Each entry becomes a TaskInfo: state 3 goes to the ended store and leaves
    /// the active one, and any other state updates the existing active object in place or inserts
    /// the new one, then asks for its reward list. Active entries missing from the message are
    /// kept. The NPC start lists are recomputed only after both stores are filled, because
    /// InitNPCStartTaskDic excludes tasks found in either. The current round tasks, listeners,
    /// scene NPCs and function unlocks are refreshed after that.
    /// </summary>
    protected void S2C_OnGotTaskList(Pt _pt)
    {
        pt_task_list_d013 pt = _pt as pt_task_list_d013;
        if (pt != null)
        {
            npcStartTaskInfoDic.Clear();
            for (int i = 0; i < pt.tasks.Count; i++)
            {
                TaskInfo ti = new TaskInfo(pt.tasks[i]);
                int taskstate = pt.tasks[i].state;
                if (!taskInfoDic.ContainsKey(ti.TaskType))
                {
                    taskInfoDic[ti.TaskType] = new Dictionary<int, TaskInfo>();
                }
                // State 3 means ended everywhere in this class; the update and camp paths use the
                // same value.
                if (taskstate != 3)
                {
                    if (taskInfoDic[ti.TaskType].ContainsKey(ti.ID) && taskInfoDic[ti.TaskType][ti.ID] != null)
                    {
                        taskInfoDic[ti.TaskType][ti.ID].Update(pt.tasks[i]);
                    }
                    else
                    {
                        taskInfoDic[ti.TaskType][ti.ID] = ti;
                    }

                    C2S_AskTaskRewardList(ti);
                }
                else
                {
                    // Both branches store the task as ended; the check only decides whether a
                    // stale active copy must also be removed.
                    if (taskInfoDic[ti.TaskType].ContainsKey(ti.ID))
                    {
                        endedTaskInfoDic[ti.TaskType][ti.ID] = ti;
                        taskInfoDic[ti.TaskType].Remove(ti.ID);
                    }
                    else
                    {
                        endedTaskInfoDic[ti.TaskType][ti.ID] = ti;
                    }
                }
            }

            // Must come after the loop: a task just moved to ended or active must no longer be
            // offered as startable by an NPC.
            CalculateNPCStartTask();

            SetCurPostInfo();
            SetCurGuildeInfo();
            UpdataCampInfoAndStar();

            // Count here counts type buckets, not tasks, so with the buckets from Init this
            // notifies for each full list.
            if (taskInfoDic.Count > 0 && OnTaskListUpdate != null)
            {
                OnTaskListUpdate(TaskDataType.Started, TaskType.UnKnow);
            }

            if (endedTaskInfoDic.Count > 0 && OnTaskListUpdate != null)
            {
                OnTaskListUpdate(TaskDataType.Ended, TaskType.UnKnow);
            }

            GameCenter.sceneMng.InitSceneNPCInstances(GameCenter.mainPlayerMng.MainPlayerInfo.SceneID);


            GameCenter.mainPlayerMng.UpdateNewFun();
        }
    }

    /// <summary>
    /// Accept handler; only the first task in the message is used. A step of 0 in the message is
    /// looked up as step 1 in config, and that step's sort picks the bucket. A task already present
    /// gets client message 33 and an in-place update; otherwise a new TaskInfo is stored. Every
    /// branch assigns taskInfo, so it is non-null for the calls below.
    /// </summary>
    protected void S2C_OnAddTask(Pt _pt)
    {
        pt_accept_task_response_d018 pt = _pt as pt_accept_task_response_d018;
        if (pt != null && pt.tasks.Count > 0)
        {
            task_list_info task = pt.tasks[0];
            TaskInfo taskInfo = null;

            TaskStepRef TTR = ConfigMng.Instance.GetTaskStepRef(task.taskid, task.taskstep > 0 ? task.taskstep : 1);
            if (TTR == null)
            {
                Debug.Log("找不到任务线" + task.taskid + "的任何步骤配置数据!");
                return;
            }

            TaskInfo existTaskInfo = null;
            Dictionary<int, TaskInfo> sameTypeDict = null;
            if (taskInfoDic.TryGetValue(TTR.sort, out sameTypeDict)) //如果存在相同类型任务，直接更新
            {
                if (sameTypeDict.TryGetValue(task.taskid, out existTaskInfo))//如果相同步骤任务消息已经存在了，那么直接更新
                {
                    GameCenter.messageMng.AddClientMsg(33);
                    existTaskInfo.Update(task);
                    taskInfo = existTaskInfo;
                }
                else //如果不存在对应步骤的任务，直接添加
                {
                    sameTypeDict[task.taskid] = new TaskInfo(task);
                    taskInfo = sameTypeDict[task.taskid];
                }
            }   
            else //不存在同种类型，需要重新构建一次！
            {
                taskInfoDic[TTR.sort] = new Dictionary<int, TaskInfo>();
                taskInfoDic[TTR.sort][task.taskid] = new TaskInfo(task);
                taskInfo = taskInfoDic[TTR.sort][task.taskid];
            }

            //引导接到任务，弹出充值钻石大礼包界面
            if (taskInfo != null && taskInfo.Step == 25 
                && taskInfo.TaskState == TaskStateType.Process && GameCenter.rechargeRewardMng.ChargeTimes == 0)
            {
                GameCenter.uIMng.SwitchToUI(GUIType.CHARGESMALLPAPER);
            }
            //完成任务同时进入轮回，弹出充值钻石大礼包界面
            if (taskInfo != null && taskInfo.Step == 35
                && taskInfo.TaskState == TaskStateType.Process && GameCenter.rechargeRewardMng.ChargeTimes == 0)
            {
                GameCenter.uIMng.SwitchToUI(GUIType.CHARGEREWARD);
            }

            // When the task is accepted at step 1 from an NPC that offered it, the NPC placeholder
            // object is updated and stored as the active entry, replacing the instance created
            // above, so anything holding the placeholder sees the accepted state. The NPC's inner
            // dictionary is dropped once empty, so GetNPCStartTaskDic returns null for that NPC.
            if (taskInfo != null && taskInfo.TaskState != TaskStateType.UnTake)
            {
                int npcID = TTR.takeFromNpc.npcID;
                if (task.taskstep == 1 && npcStartTaskInfoDic.ContainsKey(npcID))
                {
                    if (npcStartTaskInfoDic[npcID].ContainsKey(task.taskid))
                    {
                        TaskInfo ti = npcStartTaskInfoDic[npcID][task.taskid];
                        npcStartTaskInfoDic[npcID].Remove(task.taskid);
                        ti.Update(task);
                        taskInfoDic[ti.TaskType][ti.ID] = ti;
                        taskInfo = ti;
                    }

                    if (npcStartTaskInfoDic[npcID].Count == 0)
                    {
                        npcStartTaskInfoDic.Remove(npcID);
                    }
                }

                if (OnTaskListUpdate != null && taskInfo != null)
                {
                    OnTaskListUpdate(TaskDataType.Started, taskInfo.TaskType);
                }
            }

            if (AddNewTask != null)
            {
                C2S_AskTaskRewardList(taskInfo);
                AddNewTask(taskInfo);
            }

            // Runs for every accepted task, including ones in UnTake state;
            // FindPathAfterGetNewTask decides itself whether to move the player.
            FindPathAfterGetNewTask(taskInfo);

            SetCurPostInfo();
            SetCurGuildeInfo();
            SetCurCountryFightInfo();
            UpdataCampInfoAndStar();
        }
    }

    /// <summary>
    /// Progress handler; only the first task is used. The bucket comes from the task's first config
    /// step (stepList[0].sort), not its current step. Message 32 is shown when the stored state was
    /// already Finished, because the check reads the state before UpdateSingle. A task not found in
    /// its bucket is passed to GetCampTask and stored there.
    /// </summary>
    protected void S2C_OnTaskUpdate(Pt _pt)
    {
        pt_update_task_d014 pt = _pt as pt_update_task_d014;
        if (pt != null && pt.tasks.Count > 0)
        {
            TaskInfo existTaskInfo = null;
            Dictionary<int, TaskInfo> taskDic = null;

            task_list_info taskinf = pt.tasks[0];

            TaskConfigRef cr = ConfigMng.Instance.GetTaskConfigRef(taskinf.taskid);
            if (cr == null || cr.stepList.Count == 0)
            {
                Debug.LogError("任务更新失败，找不到任务" + taskinf.taskid + "的静态配置！");
                return;
            }
            TaskType farherTaskType = cr.stepList[0].sort;

            if (taskInfoDic.TryGetValue(cr.stepList[0].sort, out taskDic))
            {
                if (taskDic.TryGetValue(taskinf.taskid, out existTaskInfo))
                {
                    if (existTaskInfo.TaskState == TaskStateType.Finished) //提示获得任务经验
                    {
                        GameCenter.messageMng.AddClientMsg(32);
                    }
                    existTaskInfo.UpdateSingle(taskinf);

                    // Runs before an ended task is removed below, so these selectors still see it
                    // in its bucket.
                    SetCurPostInfo();
                    SetCurGuildeInfo();
                    UpdataCampInfoAndStar();
                    SetCurCountryFightInfo();
                    // On state 3 the task moves to the ended store. Dart and MoveSand also close
                    // the UI and may prompt for another run, and RunCircle closes the NPC window.
                    if (taskinf.state == 3) //如果这个任务已经结束了
                    {
                        if (farherTaskType == TaskType.Dart || farherTaskType == TaskType.MoveSand)
                        {
                            GameCenter.uIMng.SwitchToUI(GUIType.NONE);
                            ContinueTask(farherTaskType, taskinf.taskid);
                        }

                        CloseNpcTaskWnd(farherTaskType);
                        taskDic.Remove(existTaskInfo.ID);
                        endedTaskInfoDic[existTaskInfo.TaskType][existTaskInfo.ID] = existTaskInfo;

                        if (OnTaskListUpdate != null)
                        {
                            OnTaskListUpdate(TaskDataType.Ended, existTaskInfo.TaskType);
                        }
                    }
                    if (updateSingleTask != null)
                    {
                        updateSingleTask(existTaskInfo);
                    }

                    // Receives the already-updated TaskInfo, so pathing decisions use the new step
                    // and state.
                    FindPathAfterTaskFinish(existTaskInfo);
                }
                else
                {
                    GetCampTask(taskinf);
                }
            }
        }
    }

    /// <summary>
    /// Only MoveSand looks up a run count and NPC; for any other type times stays 0 and no prompt
    /// appears. With times above 0, message 291 shows the count, and confirming walks the player to
    /// that NPC while cancelling does nothing.
    /// </summary>
    public void ContinueTask(TaskType _type, int _taskID)
    {
        int times = 0;
        int npcID = 0;

        if (_type == TaskType.MoveSand)
        {
            times = GameCenter.moveSandMng.SearchMoveSandInfoTimesByTaskID(_taskID);
            npcID = GameCenter.moveSandMng.SearchMoveSandNpcIDByTaskID(_taskID);
        }
        //搬沙任务和镖师任务才有再次跑，RunCircle环任务只交任务即可
        if (times > 0)
        {
            GameCenter.messageMng.AddClientMsg(291, new string[] { times.ToString() },
                (object[] args) =>
                {
                    GameCenter.curMainPlayer.GoTraceNPC(npcID);
                },
                (object[] args) =>
                {

                });
        }
    }

    protected void CloseNpcTaskWnd(TaskType _type)
    {
        if (_type == TaskType.RunCircle)
        {
            GameCenter.uIMng.SwitchToUI(GUIType.NONE);
        }
    }

    /// <summary>
    /// 接取任务：播放剧情，界面切换
    /// 任务切换目标界面时的例子：镖师任务，在接取时，如果当前有npc窗口打开，是会先关掉的
    /// 而当成功还镖后，会寻找下一个领取npc，并打开npc对话窗口
    /// 战力不够无法接取任务，服务器会报错，因为在服务器电机开始任务的按钮时，已经检查过战力了，因此发送接取任务的协议
    /// 如果战力验证过不去，服务端只能报错
    /// </summary>
    private void FindPathAfterGetNewTask(TaskInfo _info)
    {
        // A cut scene takes precedence: when the task has a scene animation and is in the state
        // that plays it, the animation starts (only in a PlayGameStage) and no pathing or line
        // transfer happens.
        if (_info.SceneAnimName != string.Empty && _info.TaskState == _info.PlaySceneAnimNeedState)
        {
            PlayGameStage playGameStage = GameCenter.curGameStage as PlayGameStage;

            if (playGameStage != null)
            {
                playGameStage.StartCutScene(_info.SceneAnimName);
            }

            return;
        }
        else if (_info.TaskType == TaskType.PostReward && (curPostCount == 0 || curPostCount > 10) 
            || (_info.TaskType == TaskType.GuildeDaily && (curguildeCount == 0 || curguildeCount > 10) 
                || (_info.TaskType == TaskType.CampReward && (curCampCount == 0 || curCampCount > 10))))
        {
            return;
        }
        else if ( _info.TaskType == TaskType.KillMonster || _info.TaskType == TaskType.Branch )
        {
            return;
        }
        
        // No automatic pathing during the newbie guide or while a new-function opening is showing.
        if (GameCenter.newbieGuideMng.IsInGuide || GameCenter.mainPlayerMng.IsInSysFunOpen)
        {
            return;
        }

        MainPlayer mainPlayer = GameCenter.curMainPlayer;
        // Avoids restarting a path search that is already running.
        if(mainPlayer != null && mainPlayer.CurFSMState != MainPlayer.EventType.TASK_PATH_FIND)
        {
            PathFindUtility.TraceToActionWithoutWndAction(_info);
        }
        
        // Config is keyed by task id, step and state. When it names a parallel line that differs
        // from the current scene id, a transfer to that line is requested.
        ParallelTriggerRef parallelTrigerRef = ConfigMng.Instance.GetParallelTrigerRef(_info.ID, _info.Step, (int)_info.TaskState);
        if(parallelTrigerRef != null)
        {
            ParallelRef parallelRef = ConfigMng.Instance.GetLimboRef(parallelTrigerRef.parallel);
            if(parallelRef != null && GameCenter.curGameStage.SceneID != parallelRef.parallel)
            {
                GameCenter.limboMng.C2S_ApplyTransLimbo(parallelTrigerRef.parallel);
            }
        }
    }

    /// <summary>
    /// 完成任务：剧情，界面切换, 寻找下一个NPC，根据到达的scene从配置读取parallel ID后，发协议切换线路会处罚剧情动画
    /// </summary>
    /// <param name="_info"></param>
    private void FindPathAfterTaskFinish(TaskInfo _info)
    {
        if (_info.SceneAnimName != string.Empty && _info.TaskState == _info.PlaySceneAnimNeedState)
        {
            PlayGameStage playGameStage = GameCenter.curGameStage as PlayGameStage;
            
            if(playGameStage != null)
            {
                playGameStage.StartCutScene(_info.SceneAnimName);
            }

            return;
        }

        ParallelTriggerRef parallelTrigerRef = ConfigMng.Instance.GetParallelTrigerRef(_info.ID, _info.Step, (int)_info.TaskState);
        if (parallelTrigerRef != null)
        {
            ParallelRef parallelRef = ConfigMng.Instance.GetLimboRef(parallelTrigerRef.parallel);
            if (parallelRef != null && GameCenter.curGameStage.SceneID != parallelRef.parallel)
            {
                GameCenter.limboMng.C2S_ApplyTransLimbo(parallelTrigerRef.parallel);
            }
        }
        if (_info.TaskState == TaskStateType.UnTake && _info.TaskType == TaskType.Branch)
        {
            C2S_ReqAcceptTask(_info.ID, _info.Step);
        }
        else if (_info.TaskState == TaskStateType.Finished)
        {
            if (_info.TaskType == TaskType.PostReward //玩家族群任务
                    || _info.TaskType == TaskType.GuildeDaily //家族日常任务
                        || _info.TaskType == TaskType.CampReward)//阵营任务
            {
                C2S_ReqCommitTask(_info.ID, _info.Step);
            }
            else if (_info.TaskType == TaskType.Branch)
            {
                return;
            }
            else
            {
                if (GameCenter.curGameStage.SceneType == SceneType.DUNGEONS //副本和战场内不做寻路处理，新手引导中
                    || GameCenter.curGameStage.SceneType == SceneType.BATTLEFIELD)
                {
                    return;
                }

                // Runs before the guide check, so the automatic action is stopped even when
                // pathing is then skipped.
                GameCenter.curMainPlayer.StopCurAction(); //停止玩家的自动化行为：主要是搬沙的自动前往NPC后，自动喝buff的行为（不限于跑骰子的状态行为，目的是不要让buff干扰到交搬沙任务。）

                if (GameCenter.newbieGuideMng.IsInGuide || GameCenter.mainPlayerMng.IsInSysFunOpen)
                {
                    return;
                }
                MainPlayer mainPlayer = GameCenter.curMainPlayer;
                if( mainPlayer != null )
                {
                    bool isMoverCanTrance = false;
                    // MoveSand paths only when the current better id equals the MoveSand buff id.
                    // Other types path unless a path search is running, and KillMonster never
                    // paths from here.
                    if(_info.TaskType == TaskType.MoveSand)
                    {
                        if (GameCenter.moveSandMng.CurMoveSandBetterID == GameCenter.moveSandMng.MoveSandBuffID)
                        {
                            isMoverCanTrance = true;
                        }
                        
                    }
                    else if(_info.TaskType != TaskType.MoveSand && _info.TaskType != TaskType.KillMonster)
                    {
                        isMoverCanTrance = GameCenter.curMainPlayer.CurFSMState != MainPlayer.EventType.TASK_PATH_FIND;
                    }
                    
                    if (isMoverCanTrance)
                        PathFindUtility.TraceToActionWithoutWndAction(_info);
                }
            }
        }
    }

    //默认是请求一个任务，还有就是星星变化时可能会用  48级阵营任务
    private void GetCampTask(task_list_info _data = null)
    {
        TaskInfo task = null;
        if (_data != null)
        {
            task = new TaskInfo(_data);
        }
        else
        {
            task = curCampInfo;
        }

        if (task == null)
        {
            return;
        }

        // A newly created bucket skips the finished-camp cleanup, since there was nothing of this
        // type to clear.
        if (!taskInfoDic.ContainsKey(task.TaskType))
        {
            taskInfoDic[task.TaskType] = new Dictionary<int, TaskInfo>();
        }
        else if (curCampInfo != null && curCampInfo.TaskState == TaskStateType.Finished && task.TaskType == curCampInfo.TaskType)
        {
            GameCenter.messageMng.AddClientMsg(32);
            taskInfoDic[task.TaskType].Clear(); //阵营是只有一个任务状态只会是进行中，然后完成
            // Keyed by the id of the previous camp task, which is the stored value.
            endedTaskInfoDic[curCampInfo.TaskType][curCampInfo.ID] = curCampInfo;
            if (OnTaskListUpdate != null)
            {
                OnTaskListUpdate(TaskDataType.Ended, curCampInfo.TaskType);
            }
        }

        if (_data != null)
        {
            taskInfoDic[task.TaskType][task.ID] = task;
        }

        // The NPC lists are rebuilt before the camp selection is refreshed, but GetNPCTaskList
        // reads curCampInfo when it runs, so the camp filter there uses the refreshed value.
        CalculateNPCStartTask();
        UpdataCampInfoAndStar();

        if (updateSingleTask != null)
        {
            updateSingleTask(task);
        }
    }

    /// <summary>
    /// Give-up handler. The focus task is cleared by field, so CurFocusTaskChange does not fire.
    /// Without config for the id, listeners still get UnStart with UnKnow. Otherwise the task is
    /// updated from the message and removed from active. Dart shows message 201, and non-Daily
    /// tasks abandoned at step 1 are put back on their giver NPC so it offers them again; an
    /// existing NPC entry is kept.
    /// </summary>
    protected void S2C_OnGiveUpTask(Pt _pt)
    {
        pt_del_task_d017 pt = _pt as pt_del_task_d017;
        if (pt != null)
        {
            if (curFocusTask != null && curFocusTask.ID == (int)pt.taskid)
            {
                curFocusTask = null;
            }
            TaskInfo existTaskInfo = null;
            Dictionary<int, TaskInfo> sameTypeDict = null;

            TaskConfigRef cr = ConfigMng.Instance.GetTaskConfigRef((int)pt.taskid);
            if (cr == null || cr.stepList.Count == 0)
            {
                Debug.LogError("放弃任务失败，找不到任务" + pt.taskid + "的静态配置！");
                if (OnTaskListUpdate != null)
                {
                    OnTaskListUpdate(TaskDataType.UnStart, TaskType.UnKnow);
                }
                return;
            }

            if (taskInfoDic.TryGetValue(cr.stepList[0].sort, out sameTypeDict) && sameTypeDict.TryGetValue((int)pt.taskid, out existTaskInfo))
            {
                existTaskInfo.Update(pt);
                sameTypeDict.Remove((int)pt.taskid);

                if (existTaskInfo.TaskType == TaskType.Dart) 
                {
                    GameCenter.messageMng.AddClientMsg(201);
                }

                if (existTaskInfo.TaskType != TaskType.Daily && existTaskInfo.Step == 1)
                {
                    if(!npcStartTaskInfoDic.ContainsKey(existTaskInfo.TakeFromNPCID))
                    {
                        npcStartTaskInfoDic[existTaskInfo.TakeFromNPCID] = new Dictionary<int, TaskInfo>();
                    }

                    if(!npcStartTaskInfoDic[existTaskInfo.TakeFromNPCID].ContainsKey(existTaskInfo.ID))
                    {
                        npcStartTaskInfoDic[existTaskInfo.TakeFromNPCID][existTaskInfo.ID] = existTaskInfo;
                    }
                }

                if (OnTaskListUpdate != null)
                {
                    OnTaskListUpdate(TaskDataType.UnStart, existTaskInfo.TaskType);
                }
            }
        }
    }
    #endregion

    public void C2S_ReqTaskList()
    {
        pt_req_task_list_d01c pt = new pt_req_task_list_d01c();
        NetMsgMng.SendMsg(pt);       
    }

    /// <summary>
    /// Id and step are cast to uint for the message, so negative values wrap to large numbers.
    /// </summary>
    public void C2S_ReqAcceptTask(int _taskID, int _step)
    {
        NetMsgMng.SendMsg(new pt_accept_task_d015() { taskid = (uint)_taskID, taskstep = (uint)_step });
    }
    
    /// <summary>
    /// The step is narrowed to ushort, so steps above 65535 lose their high bits. The window target
    /// is cleared only when both id and step match. Task ids 5000 to 5009 inclusive also show
    /// message 461: 5009 does, 5010 does not.
    /// </summary>
    public void C2S_ReqCommitTask(int _taskID, int _step)
    {
        NetMsgMng.SendMsg(new pt_finish_task_d016() { taskid = (uint)_taskID, taskstep = (ushort)_step });
        if (curWndTargetTaskInfo != null && (_taskID == curWndTargetTaskInfo.ID && _step == curWndTargetTaskInfo.Step))
        {
            curWndTargetTaskInfo = null;
        }

        if (5000 <= _taskID && 5009 >= _taskID) //这是办公室的跑环任务！
        {
            GameCenter.messageMng.AddClientMsg(461);
        }
    }

    /// <summary>
    /// Uses the generic two-int action message with action 1217, carrying id and step.
    /// </summary>
    public void C2S_ReqGiveUpTask(int _taskID, int _step)
    {
        NetMsgMng.SendMsg(new pt_action_two_int_d012() { action = 1217, data_One = (ulong)_taskID, data_Two = (ulong)_step });
    }

    #region 通用方法继续
    /// <summary>
    /// Returns the live bucket, so changes to it change manager state. For a missing type it
    /// returns a new empty dictionary that is not stored, so additions to it are lost. Never
    /// returns null.
    /// </summary>
    public Dictionary<int, TaskInfo> GetTaskDic(TaskType _type)
    {
        if (taskInfoDic.ContainsKey(_type))
        {
            return taskInfoDic[_type];
        }

        return (new Dictionary<int, TaskInfo>());
    }

    /// <summary>
    /// Returns the match from the first bucket that holds the id; the lookup assumes task ids are
    /// unique across types.
    /// </summary>
    public TaskInfo GetTaskInfo(int _taskID)
    {
        foreach (var dict in taskInfoDic.Values)
        {
            if (dict.ContainsKey(_taskID))
            {
                return dict[_taskID];
            }
        }

        return null;
    }

    /// <summary>
    /// Looks for task id 1 in every active bucket and returns the first match.
    /// </summary>
    public TaskInfo GetMailTaskInfo()
    {
        foreach (var dict in taskInfoDic.Values)
        {
            if (dict.ContainsKey(1))
            {
                return dict[1];
            }
        }

        return null;
    }

    /// <summary>
    /// Returns whichever Dart task the dictionary enumerates first, or null when the bucket is
    /// missing or empty.
    /// </summary>
    public TaskInfo GetDartTaskInfo()
    {
        if (taskInfoDic.ContainsKey(TaskType.Dart))
        {
            foreach (TaskInfo ti in taskInfoDic[TaskType.Dart].Values)
            {
                return ti;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the step of the first main task that is not UnTake. If every main task is UnTake,
    /// returns the highest step among them, and 0 for an empty bucket. Needs the Main bucket
    /// created by Init, since it indexes it directly.
    /// </summary>
    public int GetMainTaskStep()
    {
        int maxStep = 0;
        bool hasActiveTask = false;
        Dictionary<int, TaskInfo> mainTask = taskInfoDic[TaskType.Main];
        foreach (int TaskID in mainTask.Keys)
        {
            TaskInfo ti = mainTask[TaskID];
            if (ti.TaskState != TaskStateType.UnTake)
            {
                hasActiveTask = true;
                maxStep = ti.Step;
                break;
            }
        }

        if (!hasActiveTask)
        {
            foreach (int TaskID in mainTask.Keys)
            {
                TaskInfo ti = mainTask[TaskID];
                if (ti.Step > maxStep)
                {
                    maxStep = ti.Step;
                }
            }
        }
        return maxStep;
    }

    /// <summary>
    /// UnKnow searches every ended bucket; a given type checks only that bucket.
    /// </summary>
    public bool IsTaskEnded(int _taskID, TaskType _type = TaskType.UnKnow)
    {
        if (_type == TaskType.UnKnow)
        {
            foreach (var dict in endedTaskInfoDic.Values)
            {
                if (dict.ContainsKey(_taskID))
                {
                    return true;
                }
            }

            return false;
        }
        else
        {
            return (endedTaskInfoDic.ContainsKey(_type) && endedTaskInfoDic[_type].ContainsKey(_taskID));
        }
    }

    /// <summary>
    /// Same lookup as IsTaskEnded but over active tasks, which include UnTake entries.
    /// </summary>
    public bool IsTaskStepping(int _taskID, TaskType _type = TaskType.UnKnow)
    {
        if (_type == TaskType.UnKnow)
        {
            foreach (var dict in taskInfoDic.Values)
            {
                if (dict.ContainsKey(_taskID))
                {
                    return true;
                }
            }

            return false;
        }
        else
        {
            return (taskInfoDic.ContainsKey(_type) && taskInfoDic[_type].ContainsKey(_taskID));
        }
    }

    /// <summary>
    /// 除镖师任务外的其他任务是否已完成 为了显示断线重连消息
    /// </summary>
    /// <param name="_taskID"></param>
    /// <param name="_taskStep"></param>
    /// <param name="_type"></param>
    /// <returns></returns>
    public bool IsTaskState(int _taskID, int _taskStep, TaskType _type = TaskType.UnKnow)
    {
        int taskState = 0;
        Dictionary<int, TaskInfo> taskInfo = GetTaskDic(TaskType.Main);
        if (taskInfo != null)
        {
            foreach (TaskInfo ti in taskInfo.Values)
            {
                taskState = ti.TaskRow;
            }

            TaskStepRef stepTask = ConfigMng.Instance.GetTaskStepRef(1, _taskStep);
            if (stepTask != null)
            {
                if (stepTask.taskRow < taskState)
                {
                    return true;
                }
                else if (stepTask.taskRow >= taskState)
                {
                    return false;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// No prerequisite (need_task 0) means takeable. Otherwise the prerequisite must be an active
    /// task whose step is 0 or beyond need_task_step. Example: need_task_step 3, prerequisite at
    /// step 4 gives true and at step 3 gives false. Ended tasks are not in taskInfoDic, so they do
    /// not satisfy this check.
    /// </summary>
    public bool IsStartTaskCanTake(TaskStepRef _startTask)
    {
        if (_startTask == null)
        {
            return false;
        }

        if (_startTask.need_task == 0)
        {
            return true;
        }

        foreach (var dict in taskInfoDic.Values)
        {
            TaskInfo info = null;
            if (dict.TryGetValue(_startTask.need_task, out info))
            {
                if (info.Step == 0 || info.Step > _startTask.need_task_step)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// The local taskInfoDic shadows the field and holds only the requested bucket; tasks qualify
    /// when UnTake and at or below the player's level.
    /// </summary>
    public List<TaskInfo> GetCanTakeSteppingTaskList(TaskType _type)
    {
        List<TaskInfo> taskList = new List<TaskInfo>();
        Dictionary<int, TaskInfo> taskInfoDic = GetTaskDic(_type);
        if (taskInfoDic != null && taskInfoDic.Count > 0)
        {
            foreach (TaskInfo task in taskInfoDic.Values)
            {
                if (task.TaskState == TaskStateType.UnTake && task.ReqLevel <= GameCenter.mainPlayerMng.MainPlayerInfo.Level)
                {
                    taskList.Add(task);
                }
            }
        }

        return taskList;
    }

    //当前任务是否是合成任务  并且在任意场景中   true:显示合成按钮
    public bool JugeCanDoCollectAction()
    {
        TaskInfo ti = CurfocusTask;
        if (ti != null && (ti.ConditionRefList.Count > 0 && ti.ConditionRefList[0].sort == TaskConditionType.CollectSceneItem) && GameCenter.curGameStage.SceneType != SceneType.BATTLEFIELD 
                && GameCenter.curGameStage.SceneType != SceneType.ARENA && GameCenter.curGameStage.SceneType!=SceneType.SCUFFLEFIELD 
                  && GameCenter.curGameStage.SceneType != SceneType.SKYLADDER)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Sorts by TaskState value, highest first, then by TaskType value, lowest first. Example:
    /// states 2 and 1 put the state-2 task first; equal states put the smaller TaskType first.
    /// </summary>
    protected int SortForNPC(TaskInfo _a, TaskInfo _b)
    {
        if (_b.TaskState - _a.TaskState != 0)
        {
            return (_b.TaskState - _a.TaskState);
        }
        else
        {
            return (_a.TaskType - _b.TaskType);
        }
    }

    /// <summary>
    /// 家族任务特殊处理 没有奖励提示
    /// </summary>
    /// <param name="_task"></param>
    protected void TaskRewardTip(TaskInfo _task)
    {
        if (_task == null)
        {
            return;
        }

        if (_task.TaskType == TaskType.Guild)
        {
            return;
        }

        GameCenter.messageMng.AddClientMsg(32);
        if (_task.RewardList.Count > 0)
        {
            List<EquipmentInfo> eiList = new List<EquipmentInfo>();
            foreach (ItemValue rewardItem in _task.RewardList)
            {
                eiList.Add(new EquipmentInfo((int)(rewardItem.eid), (int)(rewardItem.count), EquipmentBelongTo.PREVIEW));
            }
            GameCenter.messageMng.AddClientMsg(eiList, 34);
        }
    }

    /// <summary>
    /// The value argument is ignored; the level is read from MainPlayerInfo. When no config row
    /// exists for that level, the previous row and reward list are kept, but
    /// PostTaskRewardChangeEvent still fires.
    /// </summary>
    protected void RefreshAlongPlayerLv(ActorBaseTag tag, int value, bool _fromAbility)
    {
        if (tag == ActorBaseTag.Level)
        {
            int level = mainPlayerMng.MainPlayerInfo.Level;

            PlayerExpRef exp = ConfigMng.Instance.GetPlayerExpRef(level);
            if (exp != null)
            {
                curPlayerExpRef = exp;
                rewardList = mainPlayerMng.MainPlayerInfo.GetRewardListAlongProf(exp.dailyReward);
            }

            if (PostTaskRewardChangeEvent != null)
                PostTaskRewardChangeEvent();
        }
    }

    //请求后全局发送协议，用来刷新任务面板信息，cs使用 _type选择玩家族群OR阵营OR日常任务
    public void C2S_AskStarAndCount(TaskType _type)
    {
        pt_action_d002 pt = new pt_action_d002();
        if (_type == TaskType.PostReward)
        {
            pt.action = 1090;
        }
        else if(_type == TaskType.CampReward)
        {
            pt.action = 1096;
        }
        else if (_type == TaskType.GuildeDaily)
        {
            pt.action = 1243;
        }
        else if (_type == TaskType.CountryDaily || _type == TaskType.CountryDailyProtect)
        {
            pt.action = 1260;
        }
        NetMsgMng.SendMsg(pt);
    }

    //cs玩家族群任务：一键满星
    public void C2S_AskMaxSatr(TaskType _type)
    {
        int diamond = GameCenter.curMainPlayer.actorInfo.DiamondCount;
        int bindDiamond = GameCenter.curMainPlayer.actorInfo.BindDiamondCount;
        pt_action_d002 pt = new pt_action_d002();
        if (_type == TaskType.PostReward)
        {
            InventoryUtility.SetNextWndType(GUIType.POSTCRUSADE);
            pt.action = 1087;
        }
        else if(_type == TaskType.CampReward)
        {
            pt.action = 1093;
        }
        else if (_type == TaskType.GuildeDaily)
        {
            InventoryUtility.SetNextWndType(GUIType.GUILDMAIN);
            pt.action = 1241;
        }
        if (diamond + bindDiamond >= costDiamondMaxStar)
        {
            NetMsgMng.SendMsg(pt);
        }
        else //如果提示在非任务界面使用，那么提示关掉自动打开任意界面
        {
            GameCenter.messageMng.AddClientMsg(137, (object[] args) =>
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.NEWRECHARGEWND, SubGUIType.RECHARGE);
                },
                (object[] args) =>
                {

                });
        }
    }

    //玩家族群任务：已完成10次领取额外奖励
    public void C2S_AskTenCountReward(TaskType _type)
    {
        pt_action_d002 pt = new pt_action_d002();
        if (_type == TaskType.PostReward)
        {
            pt.action = 1092;
        }
        else if (_type == TaskType.CampReward)
        {
            if (curCampCount <= 10)
            {
                GameCenter.messageMng.AddClientMsg("请先完成全部阵营任务", true);
            }
            else
            {
                pt.action = 1095;
            }
        }
        else if (_type == TaskType.GuildeDaily)
        {
            pt.action = 1242;
        }
        NetMsgMng.SendMsg(pt);
    }

    //一键完成轮回中所有任务,stype等于1表示玩家族群任务，pt等于2表示阵营任务
    public void C2S_AskFinishAllTask(int _needMoney,int _action)
    {
        int diamond = GameCenter.curMainPlayer.actorInfo.DiamondCount;
        int bindDiamond = GameCenter.curMainPlayer.actorInfo.BindDiamondCount;
        string [] str=new string[]{ _needMoney.ToString() };
        if (diamond + bindDiamond >= _needMoney)
        {
            GameCenter.messageMng.AddClientMsg(121,str,
                (object[] args) =>
                {
                    NetMsgMng.SendMsg(new pt_action_d002(){action = _action });
                });
        }
        else
        {
            DiamondIsNotEnough(_action);
        }
    }

    /// <summary>
    /// 点击费用不足的情况下切换界面
    /// </summary>
    /// <param name="_action"></param>
    protected void DiamondIsNotEnough(int _action)
    {
        switch (_action)
        {
            case 1088:
                InventoryUtility.SetNextWndType(GUIType.POSTCRUSADE);
                break;
            case 1094:
                break;
            case 1240:
                InventoryUtility.SetNextWndType(GUIType.GUILDMAIN);
                break;
        }

        GameCenter.messageMng.AddClientMsg(137, (object[] args) =>
            {
                GameCenter.uIMng.SwitchToUI(GUIType.NEWRECHARGEWND, SubGUIType.RECHARGE);
            },
        (object[] args) =>
            {

            });
    }
    #endregion


    #region 处理玩家族群相关
    //cs,type=3玩家族群
    public void C2S_RequestThreePostTaskData(TaskType _type)
    {    
        // The task type enum is sent as its numeric value under action 148.
        pt_action_int_d003 pt = new pt_action_int_d003();
        pt.action = 148;
        pt.data = ((uint)_type);
        NetMsgMng.SendMsg(pt);
    }

    /// <summary>
    /// Picks the last task enumerated in the PostReward bucket, which with one post task at a time
    /// is that task. It is null when the bucket is empty, and PostTaskChangeEvent fires either way.
    /// </summary>
    protected void SetCurPostInfo()
    {
        Dictionary<int, TaskInfo> taskDic = GetTaskDic(TaskType.PostReward);
        if(taskDic.Count == 0)
        {
            curPostInfo = null;
        }
        foreach (TaskInfo ti in taskDic.Values)
        {
            curPostInfo = ti;
        }
        if (PostTaskChangeEvent != null)
            PostTaskChangeEvent();
    }

    /// <summary>
    /// cs数据星重置玩家族群任务
    /// </summary>
    public void C2S_AskReLoad()
    {
        int diamond = GameCenter.curMainPlayer.actorInfo.DiamondCount;
        int bindDiamond = GameCenter.curMainPlayer.actorInfo.BindDiamondCount;
        string[] str = new string[] {curPlayerExpRef.resetDailyCost.ToString()};
        if (diamond + bindDiamond >= curPlayerExpRef.resetDailyCost)
        {
            GameCenter.messageMng.AddClientMsg(122,str,
            (object[] args) =>
            {
                NetMsgMng.SendMsg(new pt_action_d002(){action = 1089});
            });
        }
        else
        {
            GameCenter.messageMng.AddClientMsg(137, (object[] args) =>
            {
                InventoryUtility.SetNextWndType(GUIType.POSTCRUSADE);
                GameCenter.uIMng.SwitchToUI(GUIType.NEWRECHARGEWND, SubGUIType.RECHARGE);
            },
            (object[] args) =>
            {

            });
        }
    }

    //一键完成所有玩家族群任务
    public void AskFinishAllPostTask()
    {
        // Reads curPostInfo without a null check; JugeCanFinishAllPostTask does that check and can
        // be used first.
        if (curPostInfo.TaskState != TaskStateType.Finished)
        {
            C2S_AskFinishAllTask(FinishAllTaskFee(), 1088);
        }
    }

    //玩家族群任务是否能一键完成
    public bool JugeCanFinishAllPostTask()
    {
        bool canFinish = false;
        if (curPostInfo != null)
        {
            canFinish = curPostInfo.TaskState != TaskStateType.Finished;
        }
        return canFinish;
    }

    /// <summary>
    /// Shows remaining over total resets, with the VIP extra counted only while VIP is active.
    /// Example: reloadNum 1, VIP extra 2, one reset used gives "(2/3)".
    /// </summary>
    public string RelaodTimes()
    {
        int vipLevel = GameCenter.mainPlayerMng.MainPlayerInfo.CurVipLevel;
        int exWantedTimes = 0;
        if (GameCenter.mainPlayerMng.MainPlayerInfo.VipIsActive)
        {
            exWantedTimes = ConfigMng.Instance.GetVipRef(vipLevel).exWantedTimes;
        }
        
        string RelaodString = string.Empty;
        RelaodString += "(" + (reloadNum + exWantedTimes - curResetNum) + "/" + (reloadNum + exWantedTimes) + ")";

        return RelaodString;
    }

    //玩家族群任务一键完成所需
    public int FinishAllTaskFee()
    {        
        // Fee = (10 - curPostCount) * (costDiamondFinishAll / 10). Example: curPostCount 4 gives 6
        // * 20 = 120.
        int star = 10 - curPostCount;//人物当前星数
        return star * (costDiamondFinishAll / 10);
    }


    public void C2S_AskFinishCurPostTask()
    {
        C2S_ReqCommitTask(curPostInfo.ID, curPostInfo.Step);
    }

    public void C2S_AskPostWeekReward(int _id)
    {
        pt_action_int_d003 pt = new pt_action_int_d003();
        pt.action = 1252;
        pt.data = ((uint)_id);
        // Stored before sending so that the success reply with action 9999 can find this reward's
        // config.
        curWeekRewrdID = _id;
        NetMsgMng.SendMsg(pt);
    }

    public void C2S_AskPostWeekRewardData()
    {
        NetMsgMng.SendMsg(new pt_action_d002(){action = 1253});

    }

    //刷新 星 环 单倍御灵石是否已领取
    protected void S2C_GetStarAndCount(Pt _pt)
    {
        // Overwrites all four post-round fields from the message, then reports progress as
        // curPostCount out of 10 for the function tip.
        pt_wanted_task_d132 pt = _pt as pt_wanted_task_d132;
        
        curResetNum = (int)pt.wanted_reset_num;
        curPostCount = (int)pt.wanted_task_loop;
        curStar = (int)pt.wanted_task_star;
        getTenCountReward = (int)pt.wanted_rewards_state;

        if (curPostCount > 10 && OnFinshPostTaskEvent != null)
        {
            OnFinshPostTaskEvent(TaskType.PostReward);
        }

        GameCenter.mainPlayerMng.UpdateFunProcess(FunctionTipTag.PostReward, curPostCount, 10);

        if (GetStarAndCountEvent != null)
            GetStarAndCountEvent();
    }

    //玩家族群任务领取 已完成10份单倍御灵石  玩家族群任务领取
    protected void S2C_GetTenCountRewardSuccess(Pt _pt)
    {
        // Picks the reward box contents by the first success action: 4 sets the camp reward state
        // and 3 the post reward state, and both show the level reward list. 9 shows the level list
        // only. 9999 shows drops for the weekly reward last requested and asks for the weekly
        // state again so red points refresh. An empty list or another action shows an empty box.
        // Both the ten-round and camp events fire afterwards.
        pt_task_rewards_succeed_d133 pt = _pt as pt_task_rewards_succeed_d133;
        List<EquipmentInfo> rewardList = new List<EquipmentInfo>();
        if( pt.get_success_list.Count > 0 )
        {
            int success_action = (int)pt.get_success_list[0].success_action;
            
            if (success_action == 4)
            {
                // Uses the same list object as the field, not a copy.
                rewardList = this.rewardList;
                campGetTenCountReward = 1;
            }
            else if (success_action == 3)
            {
                rewardList = this.rewardList;
                getTenCountReward = 1;
            }
            else if (success_action == 9999) //玩家族群领取已完成天数的额外奖励
            {
                PostWeekRewardRef curRef = ConfigMng.Instance.GetPostWeekRewardRef(curWeekRewrdID);
                if (curRef != null)
                {
                    List<EquipmentInfo> curRandomPostList = GameCenter.mainPlayerMng.MainPlayerInfo.GetRewardListAlongProf(curRef.dropid);
                    if (curRandomPostList != null)
                    {
                        rewardList = curRandomPostList;
                    }
                    else
                    {
                        Debug.LogError("list=null");
                    }
                }
                else
                {
                    Debug.LogError("curRef=null");
                }
                C2S_AskPostWeekRewardData();
            }
            else if (success_action == 9)
            {
                rewardList = this.rewardList;
            }
        }

        GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;
        PlayGameStage playGameStage = GameCenter.curGameStage as PlayGameStage;
        if (playGameStage != null)
        {
            playGameStage.RandomBoxReward(rewardList);
        }

        if (GetTenCountRewardSuccessEvent != null)
            GetTenCountRewardSuccessEvent();

        if (GetCampStarAndCountEvent != null)
            GetCampStarAndCountEvent();
    }

    //领取玩家族群已完成天数的额外奖励红点
    protected void S2C_GetPostWeekRewardState(Pt _pt)
    {
        // Marks every listed reward id as collected and records the completed-day count, then
        // recomputes which rewards can still be collected.
        pt_week_rewards_info_d16d pt = _pt as pt_week_rewards_info_d16d;
        postWeekCount = (int)pt.week_rewards_time;
        for (int i = 0; i < pt.week_rewards_list.Count; i++)
        {
            int rewardId = (int)pt.week_rewards_list[i].week_rewards_id;
            if(!postWeekRewardIsGotDic.ContainsKey(rewardId))
            {
                postWeekRewardIsGotDic.Add(rewardId, true);
            }
            postWeekRewardIsGotDic[rewardId] = true;
        }
        RefreshWeekRewardRedPoint();

        if (GetPostWeekRewardStateEvent != null)
            GetPostWeekRewardStateEvent();
    }

    //登录时清空玩家族群每日领奖红点信息
    protected void InitWeekPostTask()
    {
        postWeekRewardIsGotDic.Clear();
        postWeekCount = 0;
    }

    //拿到数据刷新当前经验等级对应的玩家族群领奖红点
    private void RefreshWeekRewardRedPoint()
    {
        weekRewardRedPointList.Clear();
        for (int i = 1 ; i <= ConfigMng.Instance.GetPostWeekCount() ; i++)
        {
            PostWeekRewardRef curRef = ConfigMng.Instance.GetPostWeekRewardRef(i);
            if(curRef !=null && GameCenter.taskMng.postWeekCount >= curRef.condition && !postWeekRewardIsGotDic.ContainsKey(i) )
            {
                weekRewardRedPointList.Add(i);
            }
        }
    }
    #endregion

    #region 处理阵营任务相关
    //cs  轮换完成10个阵营任务
    public void C2S_AskFinishCurCampTask()
    {
        // Needs curCampInfo; commits it at its current step.
        C2S_ReqCommitTask(curCampInfo.ID, curCampInfo.Step);
    }

    /// <summary>
    /// 拉取成功阵营任务数据之后调用
    /// </summary>
    protected void SetCurCampInfo()
    {
        // Same selection as SetCurPostInfo over the CampReward bucket, raising
        // CampTaskChangeEvent.
        Dictionary<int, TaskInfo> taskDic = GetTaskDic(TaskType.CampReward);
        if (taskDic.Count == 0)
        {
            curCampInfo = null;
        }
        foreach (TaskInfo ti in taskDic.Values)
        {
            curCampInfo = ti;
        }
        if (CampTaskChangeEvent != null)
            CampTaskChangeEvent();
    }

    /// <summary>
    /// 轮换一键完成阵营任务
    /// </summary>
    public void AskFinishAllCampTask()
    {
        // A Finished camp task shows a message and sends nothing; otherwise the fee is confirmed
        // under action 1094. Reads curCampInfo without a null check.
        if (curCampInfo.TaskState == TaskStateType.Finished)
        {
            GameCenter.messageMng.AddClientMsg("有奖励未领取", true);
            return;
        }
        else
        {
            C2S_AskFinishAllTask(FinishAllCampTaskFee(), 1094);
        }
    }

    public int FinishAllCampTaskFee()
    {
        // Fee = (10 - curCampCount + 1) * 20 with the default cost. Example: count 1 gives 10 * 20
        // = 200, and count 10 gives 1 * 20 = 20.
        int star = 10 - curCampCount +1;//人物当前星数
        return star * (costDiamondFinishAll / 10);
    }

    /// <summary>
    /// 请求阵营轮回环数和星数
    /// </summary>
    /// <param name="_pt"></param>
    protected void S2C_GetCampStarAndCount(Pt _pt)
    {
        // Stores the camp counter, star and reward state. Above 10 rounds GetCampTask runs without
        // data, which moves a finished current camp task to ended before the finish event fires.
        pt_camp_task_d135 pt = _pt as pt_camp_task_d135;
        curCampCount = pt.camp_task_loop;
        campCurStar = pt.camp_task_star;
        campGetTenCountReward = (int)pt.camp_rewards_state;

        if (curCampCount > 10)
        {
            GetCampTask();
            if (OnFinshPostTaskEvent != null)
                OnFinshPostTaskEvent(TaskType.CampReward);
        }

        if (GetCampStarAndCountEvent != null)
            GetCampStarAndCountEvent();
    }

    //1092和1095返回时调用
    public void UpdataCampInfoAndStar()
    {
        // Reselects the current camp task and pushes campCurStar onto it; the star is whatever the
        // last camp message stored.
        SetCurCampInfo();
        if (curCampInfo != null)
        {
            curCampInfo.UpdateStar(campCurStar);
        }
    }
    //轮换显示
    public string CampTaskProcess
    {
        get
        {
            string CampTaskProcess = string.Empty;
            // Remaining rounds = clamp(10 - (curCampCount - 1), 0, 10). Example: count 1 gives
            // "10/10", count 4 gives "7/10" and count 11 gives "0/10".
            CampTaskProcess = Mathf.Clamp(10 - (curCampCount - 1), 0, 10) + "/" + 10;
            return CampTaskProcess;
        }
    }
    #endregion

    #region 家族日常任务
    protected void SetCurGuildeInfo()
    {
        // Same selection as SetCurPostInfo over the GuildeDaily bucket, raising
        // GuildeTaskChangeEvent.
        Dictionary<int, TaskInfo> taskDic = GetTaskDic(TaskType.GuildeDaily);
        if (taskDic.Count == 0)
        {
            curGuildeInfo = null;
        }
        foreach (TaskInfo ti in taskDic.Values)
        {
            curGuildeInfo = ti;
        }
        if (GuildeTaskChangeEvent != null)
            GuildeTaskChangeEvent();
    }

    /// <summary>
    /// cs数据星重置玩家族群任务
    /// </summary>
    public void C2S_AskGuildeReLoad()
    {
        // Same flow as C2S_AskReLoad with the same resetDailyCost, but sends action 1239 and
        // reopens the guild window after recharge.
        int diamond = GameCenter.curMainPlayer.actorInfo.DiamondCount;
        int bindDiamond = GameCenter.curMainPlayer.actorInfo.BindDiamondCount;
        string[] str = new string[] { curPlayerExpRef.resetDailyCost.ToString() };
        if (diamond + bindDiamond >= curPlayerExpRef.resetDailyCost)
        {
            GameCenter.messageMng.AddClientMsg(122, str,
            (object[] args) =>
            {
                NetMsgMng.SendMsg(new pt_action_d002() { action = 1239 });
            });
        }
        else
        {
            GameCenter.messageMng.AddClientMsg(137, (object[] args) =>
            {
                InventoryUtility.SetNextWndType(GUIType.GUILDMAIN);
                GameCenter.uIMng.SwitchToUI(GUIType.NEWRECHARGEWND, SubGUIType.RECHARGE);
            },
            (object[] args) =>
            {

            });
        }
    }

    //一键完成所有家族日常任务
    public void AskFinishAllGuildeTask(int cost)
    {
        // The fee comes from the caller, such as FinishAllGuildeTaskFee; reads curGuildeInfo
        // without a null check.
        if (curGuildeInfo.TaskState != TaskStateType.Finished)
        {            
            C2S_AskFinishAllTask(cost, 1240);
        }
    }

    public bool JugeCanFinishAllGuildeTask()
    {
        bool canFinish = false;
        if (curGuildeInfo != null)
        {
            canFinish = curGuildeInfo.TaskState != TaskStateType.Finished;
        }
        return canFinish;
    }

    public string RelaodGuildeTimes()
    {
        string RelaodString = "重置";
        // Unlike RelaodTimes, shows resets used over reloadNum with no VIP extra. Example: none
        // used gives "(0/1)" after the label.
        RelaodString += "(" + curGuildeResetNum + "/" + reloadNum + ")";

        return RelaodString;
    }

    //家族日常任务一键完成所需
    public int FinishAllGuildeTaskFee()
    {
        // Fee = (10 - curguildeCount + 1) * 20 with the default cost. Example: count 3 gives 8 *
        // 20 = 160.
        int star = 10 - curguildeCount + 1;//人物当前星数
        return star * (costDiamondFinishAll / 10);
    }


    public void C2S_AskFinishCurGuildeTask()
    {
        C2S_ReqCommitTask(curGuildeInfo.ID, curGuildeInfo.Step);
    }

    protected void S2C_GetGuildeStarAndCount(Pt _pt)
    {
        // Stores the guild reset count, round counter, star and reward state; above 10 rounds
        // raises OnFinshPostTaskEvent with GuildeDaily.
        pt_guild_task_d166 pt = _pt as pt_guild_task_d166;
        curGuildeResetNum = (int)pt.guild_task_reset_num;
        curguildeCount = (int)pt.guild_task_loop;
        curguildeStar = (int)pt.guild_task_star;
        getguildeTenCountReward = (int)pt.guild_task_rewards_state;

        if (curguildeCount > 10 && OnFinshPostTaskEvent != null)
        {
            OnFinshPostTaskEvent(TaskType.GuildeDaily);
        }

        if (GetGuildeStarAndCountEvent != null)
            GetGuildeStarAndCountEvent();
    }
    #endregion

    #region 国战任务
    public void SetCurCountryFightInfo()
    {
        // The bucket depends on CurCountryTaskType, so the selected task changes when
        // IsCountryAttack flips.
        Dictionary<int, TaskInfo> taskDic = GetTaskDic(CurCountryTaskType);
        if (taskDic.Count == 0)
        {
            curCountryFightInfo = null;
        }
        foreach (TaskInfo ti in taskDic.Values)
        {
            curCountryFightInfo = ti;
        }
        if (CountryFightTaskChangeEvent != null)
            CountryFightTaskChangeEvent();
    }

    //cs  轮换完成10个阵营任务
    public void C2S_AskFinishCurCountryFightTask()
    {
        C2S_ReqCommitTask(curCountryFightInfo.ID, curCountryFightInfo.Step);
    }

    public bool IsCountryAttack
    {
        get
        {
            // Defaults to true without camp info; otherwise true when the camp info's DefCamp
            // equals the player's camp.
            bool IsCountryAttack = true;
            if (GameCenter.campMng.MyCampInfo != null)
            {
                int defCamp = GameCenter.campMng.MyCampInfo.DefCamp;
                int curCamp= GameCenter.mainPlayerMng.MainPlayerInfo.Camp ;
                IsCountryAttack = defCamp == curCamp;
            }

            return IsCountryAttack;
        }
    }
    /// <summary>
    /// 是否能接取国战任务
    /// </summary>
    public bool IsCanTaskCounryTask
    {
        get
        {
            // 是否可以接该任务
            bool IsCanTaskCounryTask = false;
            // False without camp info; otherwise true while the fight state is neither UnFight nor
            // TimeOut.
            if (GameCenter.campMng.MyCampInfo != null)
            {
                IsCanTaskCounryTask = GameCenter.campMng.MyCampInfo.FightState != CampPvpState.UnFight 
                    && GameCenter.campMng.MyCampInfo.FightState != CampPvpState.TimeOut;
            }
            return IsCanTaskCounryTask;
        }
    }

    /// <summary>
    /// 是否能接取国战日常
    /// </summary>
    public bool IsCanTakeTaskCountry
    {
        get
        {
            return true;
        }
    }

    public bool MainPlayLevelIsEnough
    {
        get
        {
            int mainPlayLevel = GameCenter.mainPlayerMng.MainPlayerInfo.Level;
            return mainPlayLevel >= 48;
        }
    }
    /// <summary>
    /// 获取国战任务起始NPCID
    /// </summary>
    public int StartNpcID
    {
        get
        {
            // When IsCountryAttack is true this returns the CountryDailyProtect NPC, while
            // CurCountryTaskType returns CountryDaily.
            if (IsCountryAttack)
            {
                return ConfigMng.Instance.TaskNpcID(TaskType.CountryDailyProtect);
            }
            else
            {
                return ConfigMng.Instance.TaskNpcID(TaskType.CountryDaily);
            }
        }
    }
    /// <summary>
    /// 国战状态改变 任务类型也改变
    /// </summary>
    public TaskType CurCountryTaskType
    {
        get
        {
            // Always the opposite of OtherCountryTaskType; GetNPCTaskList hides active tasks of
            // the other type.
            return IsCountryAttack?TaskType.CountryDaily:TaskType.CountryDailyProtect;
        }
    }
    /// <summary>
    /// 抢领任务Type
    /// </summary>
    public TaskType OtherCountryTaskType
    {
        get
        {
            return IsCountryAttack ? TaskType.CountryDailyProtect : TaskType.CountryDaily;
        }
    }

    protected void S2C_GetCountryFightStarAndCount(Pt _pt)
    {
        // Stores the star and round counter, then notifies listeners.
        pt_fortress_task_info_d172 pt = _pt as pt_fortress_task_info_d172;
        int curFightStar = pt.task_star;
        curCountryCount = pt.task_loop;

        curCountryFightStar = curFightStar;

        if (GetCountryFightStarAndCountEvent != null)
            GetCountryFightStarAndCountEvent();
    }
    #endregion

    /// <summary>
    /// Sends task id and step under action 1236; S2C_UpdateTaskList applies reward data that
    /// carries a task id and step.
    /// </summary>
    public void C2S_AskTaskRewardList(TaskInfo _info)
    {
       NetMsgMng.SendMsg(new pt_action_two_int_d012 { action = 1236, data_One = (ulong)_info.ID,data_Two = (ulong)_info.Step});
    }

    protected void S2C_UpdateTaskList(Pt _pt)
    {
        // The bucket comes from the config sort of that exact step. Data for a task not active in
        // that bucket is dropped, but UpdateTaskListEvent still fires.
        pt_task_rewards_info_d165 pt = _pt as pt_task_rewards_info_d165;
        int task_id = (int)pt.task_id;
        int task_step = (int)pt.task_step;

        TaskStepRef cur = ConfigMng.Instance.GetTaskStepRef(task_id, task_step);
        
        if (cur != null && taskInfoDic.ContainsKey(cur.sort) && taskInfoDic[cur.sort].ContainsKey(task_id))
        {
            taskInfoDic[cur.sort][task_id].UpdateServerDataRewardDic(pt);
        }

        if (UpdateTaskListEvent != null)
            UpdateTaskListEvent();
    }

    #region NPC头顶任务处理
    /// <summary>
    /// 可见、可接任务列表
    /// 可见性要过滤性别和职业、战力、主线等级
    /// </summary>
    /// <param name="_npcID"></param>
    /// <returns></returns>
    public List<TaskInfo> GetNPCTaskList(int _npcID)
    {
        List<TaskInfo> taskList = new List<TaskInfo>();

        CampType campType = GameCenter.mainPlayerMng.MainPlayerInfo.PlayerCamp;

        if (npcStartTaskInfoDic.ContainsKey(_npcID))
        {
            PlayerConfig curConfig = ConfigMng.Instance.GetPlayerConfig(GameCenter.mainPlayerMng.MainPlayerInfo.Prof);
            foreach (TaskInfo ti in npcStartTaskInfoDic[_npcID].Values)
            {
                bool isProfRight = false;
                if (ti.ReqProf != 0)
                {
                    PlayerConfig taskProf = ConfigMng.Instance.GetPlayerConfig(ti.ReqProf);
                    if (curConfig != null && taskProf != null)
                    {
                        int taskSubFlag = curConfig.proFlag;
                        int reqSubFlag = taskProf.proFlag;
                        // The player's profession flags must contain every bit of the required
                        // flags. Example: player 0b0110 and required 0b0010 match; required 0b1000
                        // does not.
                        isProfRight = (taskSubFlag & reqSubFlag) == reqSubFlag;
                    }
                }
                else
                {
                    isProfRight = true;
                }
                // Deliberately empty branch: these two types are never offered from an NPC's start
                // list.
                if (ti.TaskType == TaskType.KillMonster || ti.TaskType == TaskType.GuildeDaily)//避免类型等于杀怪，一些杀怪会出现在buff任务中
                {
                }
                else if (ti.ReqLevel <= GameCenter.mainPlayerMng.MainPlayerInfo.Level && isProfRight)
                {
                    if (ti.TaskCamp == CampType.CampType_Normal)
                    {
                        if (ti.TaskType == TaskType.CountryDaily || ti.TaskType == TaskType.CountryDailyProtect)
                        {
                            if (ti.TaskType == CurCountryTaskType && IsCanTaskCounryTask)
                            {
                                taskList.Add(ti);
                            }
                        }
                        else
                        {
                            taskList.Add(ti);
                        }
                    }
                    else if (curCampInfo != null && ti.EID == curCampInfo.EID && ti.TaskCamp == campType 
                                 && curCampInfo.TaskState != TaskStateType.Finished)
                    {
                        taskList.Add(ti);
                    }
                }
            }
        }

        foreach (var dict in taskInfoDic.Values)
        {
            foreach (TaskInfo ti in dict.Values)
            {
                // Giver and committer checks need opposite states, so one task is added at most
                // once per NPC.
                if (ti.TakeFromNPCID == _npcID && ti.TaskState == TaskStateType.UnTake)
                {
                    if (ti.TaskType != TaskType.Offer && ti.TaskType != OtherCountryTaskType
                                 && ti.TaskType != TaskType.KillMonster)
                    {
                        taskList.Add(ti);
                        continue;
                    }
                }

                if (ti.CommitNPCID == _npcID && ti.TaskState != TaskStateType.UnTake)
                {
                    if (ti.TaskType != TaskType.Offer && ti.TaskType != OtherCountryTaskType && ti.TaskType != TaskType.KillMonster)
                    {
                        taskList.Add(ti);
                    }
                }
            }
        }

        taskList.Sort(SortForNPC);

        return taskList;
    }

    /// <summary>
    /// Level changes can unlock start tasks through need_lev, so the NPC lists are rebuilt.
    /// </summary>
    protected void OnMainPlayerLevelChange(ActorBaseTag _tag, int _value, bool _fromAbility)
    {
        if (_tag == ActorBaseTag.Level)
        {
            CalculateNPCStartTask();
        }
    }

    /// <summary>
    /// 重算NPC起始任务
    /// </summary>
    protected void CalculateNPCStartTask()
    {
        // Rebuilt from every NPC key in the config table. Each rebuild creates new placeholder
        // TaskInfo objects, so earlier references into this dictionary do not see later changes.
        // NPCs without a configured start list get no entry.
        npcStartTaskInfoDic.Clear();
        FDictionary dict = ConfigMng.Instance.GetNpcRefTable();
        foreach (int NPCID in dict.Keys)
        {
            Dictionary<int, TaskInfo> temp = InitNPCStartTaskDic(NPCID);
            if (temp != null)
            {
                npcStartTaskInfoDic[NPCID] = temp;
            }
        }
    }
    /// <summary>
    /// 根据主角等级生成NPC的任务列表
    /// </summary>
    /// <param name="_npcID"></param>
    /// <returns></returns>
    protected Dictionary<int, TaskInfo> InitNPCStartTaskDic(int _npcID)
    {
        // Returns null without player info or without a start list for the NPC; otherwise returns
        // a dictionary, possibly empty. A task qualifies when not Daily, its need_lev is at or
        // below the player's level, it is neither ended nor active in its own type, and its
        // prerequisite passes IsStartTaskCanTake. Each becomes an UnTake placeholder at step 1,
        // and later config rows for the same task id overwrite earlier ones.
        MainPlayerInfo mpInfo = GameCenter.mainPlayerMng.MainPlayerInfo;
        if (mpInfo == null)
        {
            return null;
        }
        int level = mpInfo.Level;
        List<TaskStepRef> startTaskList = ConfigMng.Instance.GetStartTaskListFromNPC(_npcID);
        if (startTaskList != null)
        {
            Dictionary<int, TaskInfo> startTaskDic = new Dictionary<int, TaskInfo>();
            foreach (TaskStepRef tr in startTaskList)
            {
                if (tr.sort != TaskType.Daily && tr.need_lev <= level && !IsTaskEnded(tr.task, tr.sort) && !IsTaskStepping(tr.task, tr.sort) && IsStartTaskCanTake(tr))
                {
                    startTaskDic[tr.task] = new TaskInfo(tr.task, 1, TaskStateType.UnTake);
                }
            }

            return startTaskDic;
        }
        return null;
    }

    /// <summary>
    /// 根据NPC获得该NPC的身上的可接任务列表
    /// </summary>
    /// <param name="_npcID"></param>
    /// <returns></returns>
    public Dictionary<int, TaskInfo> GetNPCStartTaskDic(int _npcID)
    {
        // Returns the live inner dictionary, so callers must not change it unless they mean to
        // change NPC offers; null when the NPC offers nothing.
        if (npcStartTaskInfoDic.ContainsKey(_npcID))
        {
            return npcStartTaskInfoDic[_npcID];
        }

        return null;
    }

    /// <summary>
    /// 打开NPC对话框时，关掉地图小窗口，同时关掉技能释放窗口
    /// </summary>
    /// <param name="_state"></param>
    public void SetNPCDialogActive(bool _state)
    {
        // True calls SwitchToUI for the small map and skill release windows. False hides both plus
        // the menu, and dismounts the player if riding.
        if (_state)
        {
            GameCenter.uIMng.SwitchToUI(GUIType.LITTLEMAP);
            GameCenter.uIMng.SwitchToUI(GUIType.SKILLRELEASE);
        }
        else
        {
            GameCenter.uIMng.HideGUI(GUIType.LITTLEMAP);
            GameCenter.uIMng.HideGUI(GUIType.SKILLRELEASE);
            GameCenter.uIMng.HideGUI(GUIType.MENU);
            if (GameCenter.mainPlayerMng.MainPlayerInfo.CurMountInfo != null && GameCenter.mainPlayerMng.MainPlayerInfo.CurMountInfo.IsRiding)
            {
                GameCenter.mountMng.C2S_UpdateRideState(false);
            }
        }
    }

   

    #endregion
}
