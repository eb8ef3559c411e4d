/*
 * Drives a window that lists the player's tasks, the current team or devil-match roster, an
 * adventure entry, an angel sword progress widget and a chapter item. Awake loads row templates
 * and wires buttons, OnOpen rebuilds every section, and HandEvent subscribes refresh methods to
 * manager events so later changes rebuild only the affected section. Task and team rows are
 * pooled: each refresh hides every existing row, creates rows only when the pool is short, then
 * reactivates and fills one row per entry. Task-row clicks are handled after a short Invoke delay
 * and lead to commit, accept, transfer or path-finding depending on the task's type and state.
 * RefreshAngelSword compares god power with the current level's cost and writes the CanUp,
 * IsNeedBreak and CanBreak flags back into the angel sword manager, and OnClickAngelSword reads
 * those flags.
 */
using System.Collections.Generic;
using UnityEngine;

public class TaskTeamWnd : GUIBase
{
    public UIGrid teamParent;
    public UIGrid taskParent;
    public GameObject  teamBtn;  
    public GameObject  releaseTeamBtn;  
    public GameObject taskBtn;
    public GameObject  joinTeamBtn;  

    /// <summary>
    /// Pool of team row widgets, reused across refreshes. Index i always shows roster entry i, and
    /// the list only grows, so rows past the current roster size stay hidden.
    /// </summary>
    public  List<TeamMemberListSingle> teamMemberList=new List<TeamMemberListSingle>();
    /// <summary>
    /// Template taken from the team row prefab loaded in Awake; CreateNew clones it whenever the
    /// pool is shorter than the roster.
    /// </summary>
    public  TeamMemberListSingle teamMemberInstance;
    protected AdventureSingleUI adventureSingleUI;
    /// <summary>
    /// The one adventure entry placed in the task grid. It is created lazily by RefreshAdventure
    /// and reused afterwards.
    /// </summary>
    protected AdventureSingleUI curSingleUI;
    /// <summary>
    /// Pool of task row objects, reused the same way as teamMemberList. SetPanelOffset searches
    /// this list for the focused task, so it must be rebuilt before that search runs.
    /// </summary>
    public List<GameObject> taskList = new List<GameObject>();
    public TaskListSingle taskListSingleInstance;
    /// <summary>
    /// Indexed by ToggleType: toggles[0] is the Task tab and toggles[1] is the Team tab.
    /// </summary>
    public UIToggle[] toggles;
    public UIButton startPlayer;
	public ChapterIem chapterItem;

    public GameObject wholeAngelSword;
    public GameObject angelSwordBtn;
    public UISprite angelSwordSlider;
    public UILabel angelSwordSliderLab;
    public GameObject gotGodPower;
    public GameObject upAngel;
    public GameObject newAngel;
    /// <summary>
    /// Nine effect slots. ProduceRandIndex draws indices 0 to 8, so all of them fall inside this
    /// array.
    /// </summary>
    public GameObject[] angelEffect = new GameObject[9];
    public GameObject effectParent;
    public GameObject getGodPowerParent;
    public GameObject getGodPowerEffect;

    public GameObject needItemObj;
    public ItemUI breakItem;

    public CardTaskUI cardTaskUI;

    public UIPanel panel;
    public UIScrollView scrollView;
    /// <summary>
    /// Panel position captured once in Awake. SetPanelOffset always measures from this base, so
    /// repeated scrolling never accumulates.
    /// </summary>
    protected Vector3 panelLocalPosition;
    protected MainPlayerInfo actorInfo;
    protected int curVipLevel;
    protected bool firstOpen = true;
    protected List<TaskInfo> allTaskList = new List<TaskInfo>();

    protected TaskListSingle taskUI;
    protected GameObject fortBattleCountObj;
    protected GameObject fortBattleResultObj;
    /// <summary>
    /// Guard against restarting the head-icon animation while it is running. StartPlayAnimation
    /// sets it and only OnFinishAnimation clears it.
    /// </summary>
    protected bool isPlayingAnimation;

    /// <summary>
    /// Scratch buckets for SortTaskList, cleared on every call. The list SortTaskList returns is
    /// this field itself, so its contents are only valid until the next sort.
    /// </summary>
    protected List<TaskInfo> one = new List<TaskInfo>();
    protected List<TaskInfo> two = new List<TaskInfo>();
    protected List<TaskInfo> three = new List<TaskInfo>();

    /// <summary>
    /// The underlying values are used as indices into toggles.
    /// </summary>
    public enum ToggleType
    {
        Task,
        Team
    }

    void Awake()
    {
        // A GUIBase setting that keeps this window from being destroyed.
        uiDontDestroy = true;
        //初始化
        actorInfo = GameCenter.mainPlayerMng.MainPlayerInfo;
        curVipLevel = actorInfo.CurVipLevel;

        //按钮事件
        if (teamBtn != null)
        {
            UIEventListener.Get(teamBtn.gameObject).onClick = OnClickTeamOpenBtn;
        }
        if (taskBtn != null)
        {
            UIEventListener.Get(taskBtn.gameObject).onClick = OnClickTaskOpenBtn;
        }
        if (joinTeamBtn != null)
        {
            UIEventListener.Get(joinTeamBtn.gameObject).onClick = OnClickQuickTeamBtn;
        }
        if (releaseTeamBtn != null)
        {
            UIEventListener.Get(releaseTeamBtn.gameObject).onClick = ReleaseTeamBtn;
        }
        if (angelSwordBtn != null)
        {
            UIEventListener.Get(angelSwordBtn).onClick = OnClickAngelSword;
        }
        //加载资源
        GameObject aUiObject = exResources.GetResource(ResourceType.GUI, "Team_ui/TeamInstance_p11") as GameObject;
        // Only the component is kept as a template for cloning; the local GameObject reference is
        // dropped right after.
        this.teamMemberInstance = aUiObject.GetComponent <TeamMemberListSingle>() ;
        aUiObject = null;

        GameObject treasureObject = exResources.GetResource(ResourceType.GUI, "mainUI/SearchInstance") as GameObject;
        // Same pattern for the adventure entry. RefreshAdventure clones this template the first
        // time it runs.
        adventureSingleUI = treasureObject.GetComponent<AdventureSingleUI>();
        treasureObject = null;

        if (panel != null)
        {
            // Recorded before any scrolling so SetPanelOffset has a fixed origin.
            panelLocalPosition = panel.transform.localPosition;
        }

        if (chapterItem != null)
        {
            UIEventListener.Get(chapterItem.gameObject).onClick = OnClickChapterBtn;
        }
    }

    /// <summary>
    /// The order matters. RefreshTask must fill taskList before SetPanelOffset looks up the focused
    /// task in it, and SetSysOpenFun decides whether the angel sword section is shown before it is
    /// refreshed.
    /// </summary>
    protected override void OnOpen()
    {
        base.OnOpen();
        firstOpen = true;
        RefreshTask();
        RefreshTeam();
        SetSysOpenFun();
        SetStartPlayerAnimation();
        SetPanelOffset();
		RefreshChapter ();
    }

    /// <summary>
    /// Called by the newbie guide manager. When the current guide step targets widget 1, it
    /// switches the window to the Task tab.
    /// </summary>
    protected void SetCurToggleByOther()
    {
        NewGuideRef guideRef = GameCenter.newbieGuideMng.CurGuide;
        if (guideRef != null && guideRef.widgetID == 1 && toggles[0] != null)
        {
            toggles[0].value = true;
        }
    }

    protected override void OnClose()
    {
        actorInfo = null;
        base.OnClose();
    }

    /// <summary>
    /// Binds or unbinds every refresh handler, with each += matched by a -= in the else branch. The
    /// search treasure update event has two handlers: one that may play the head-icon animation and
    /// one that rebuilds the task list.
    /// </summary>
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate += RefreshBaseDate;
            GameCenter.teamMng.onTeammateUpdateEvent += OnTeammateUpdateEvent;
            GameCenter.devilTeamMng.OnGetDevilPlayerList += OnTeammateUpdateEvent;
            GameCenter.devilTeamMng.OnGetDevilPlayerHp += RefreshTeam;
            GameCenter.teamMng.OnTeamSuccessEvent += OnNeedClickTeamBtn;
            GameCenter.taskMng.OnTaskListUpdate += RefreshTask;
            GameCenter.taskMng.CampTaskChangeEvent += RefreshCampTask;
            GameCenter.taskMng.AddNewTask += SetAnimation;
            GameCenter.searchTreasureMng.UpdataSearchTreasureInfoEvent += SetAnimationAlongTreatrue;
            GameCenter.searchTreasureMng.UpdataSearchTreasureInfoEvent += RefreshTask;
            GameCenter.newbieGuideMng.SetTaskTeamToggle += SetCurToggleByOther;
            GameCenter.taskMng.CountryFightTaskChangeEvent += RefreshTask;
            GameCenter.campMng.OnGetCountryEvent += UpdataCountryFightTask;
            GameCenter.guildMng.GuildeOperatorEvent += RefreshTask;
            GameCenter.mainPlayerMng.UpdateOpenFun += SysOpenFunction;
            GameCenter.mainPlayerMng.campMng.OnStartFortBattleCountDown += OnFortBattleCountDown;
            GameCenter.angelSwordMng.OnAngelSwordLevUpdate += RefreshAngelSword;
            GameCenter.inventoryMng.OnBackpackUpdate += RefreshAngelSword;
            GameCenter.chapterMng.OnUpdateChapter += RefreshChapter;
        }
        else
        {
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate -= RefreshBaseDate;
            GameCenter.teamMng.onTeammateUpdateEvent -= OnTeammateUpdateEvent;
            GameCenter.devilTeamMng.OnGetDevilPlayerList -= OnTeammateUpdateEvent;
            GameCenter.devilTeamMng.OnGetDevilPlayerHp -= RefreshTeam;
            GameCenter.teamMng.OnTeamSuccessEvent -= OnNeedClickTeamBtn;
            GameCenter.taskMng.OnTaskListUpdate -= RefreshTask;
            GameCenter.taskMng.CampTaskChangeEvent -= RefreshCampTask;
            GameCenter.taskMng.AddNewTask -= SetAnimation;
            GameCenter.searchTreasureMng.UpdataSearchTreasureInfoEvent -= SetAnimationAlongTreatrue;
            GameCenter.newbieGuideMng.SetTaskTeamToggle -= SetCurToggleByOther;
            GameCenter.taskMng.CountryFightTaskChangeEvent -= RefreshTask;
            GameCenter.campMng.OnGetCountryEvent -= UpdataCountryFightTask;
            GameCenter.guildMng.GuildeOperatorEvent -= RefreshTask;
            GameCenter.mainPlayerMng.UpdateOpenFun -= SysOpenFunction;
            GameCenter.searchTreasureMng.UpdataSearchTreasureInfoEvent -= RefreshTask;            
            GameCenter.mainPlayerMng.campMng.OnStartFortBattleCountDown -= OnFortBattleCountDown;
            GameCenter.angelSwordMng.OnAngelSwordLevUpdate -= RefreshAngelSword;
            GameCenter.inventoryMng.OnBackpackUpdate -= RefreshAngelSword;
            GameCenter.chapterMng.OnUpdateChapter -= RefreshChapter;
        }
    }

    /// <summary>
    /// Removes the handlers again when the component is disabled. Removing a delegate that is not
    /// subscribed does nothing in C#, so running this after HandEvent(false) has no effect on those
    /// events.
    /// </summary>
    void OnDisable()
    {
        GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate -= RefreshBaseDate;
        GameCenter.teamMng.onTeammateUpdateEvent -= OnTeammateUpdateEvent;
        GameCenter.devilTeamMng.OnGetDevilPlayerList -= OnTeammateUpdateEvent;
        GameCenter.devilTeamMng.OnGetDevilPlayerHp -= RefreshTeam;
        GameCenter.teamMng.OnTeamSuccessEvent -= OnNeedClickTeamBtn;
        GameCenter.taskMng.OnTaskListUpdate -= RefreshTask;
        GameCenter.taskMng.GetCampStarAndCountEvent -= RefreshCampTask;
        GameCenter.taskMng.AddNewTask -= SetAnimation;
        GameCenter.searchTreasureMng.UpdataSearchTreasureInfoEvent -= SetAnimationAlongTreatrue;
        GameCenter.newbieGuideMng.SetTaskTeamToggle -= SetCurToggleByOther;
        GameCenter.taskMng.CountryFightTaskChangeEvent -= RefreshTask;
        GameCenter.campMng.OnGetCountryEvent -= UpdataCountryFightTask;
        GameCenter.guildMng.GuildeOperatorEvent -= RefreshTask;
        GameCenter.searchTreasureMng.UpdataSearchTreasureInfoEvent -= RefreshTask;
        GameCenter.angelSwordMng.OnAngelSwordLevUpdate -= RefreshAngelSword;
        GameCenter.inventoryMng.OnBackpackUpdate -= RefreshAngelSword;
        GameCenter.chapterMng.OnUpdateChapter -= RefreshChapter;
    }



    /// <summary>
    /// Runs when the camp manager reports the country info; the task manager then updates its
    /// country fight data.
    /// </summary>
    protected void UpdataCountryFightTask()
    {
        GameCenter.taskMng.SetCurCountryFightInfo();
    }

    /// <summary>
    /// 点击任务打开按钮
    /// </summary>
    /// <param name="_obj"></param>
    protected void OnClickTaskOpenBtn(GameObject _obj)
    {
        RefreshTask();
    }

    /// <summary>
    /// 点击队伍打开按钮
    /// </summary>
    /// <param name="_obj"></param>
    protected void OnClickTeamOpenBtn(GameObject _obj)
    {
        RefreshTeam();
    }

    /// <summary>
    /// 点击加入队伍按钮的回调函数
    /// </summary>
    /// <param name="_obj"></param>
    protected void OnClickJoinTeamBtn(GameObject _obj)
    {
        if (GameCenter.teamMng.isInTeam)
        {
            if (GameCenter.teamMng.TeamTargetID > 0)//已经组队
            {
                GameCenter.uIMng.SwitchToUI(GUIType.BIGRIFTTEAMWND);
            }
            else
            {
                //当前场景：剧情副本、竞技场不能开启面板
                int sceneId = GameCenter.mainPlayerMng.MainPlayerInfo.SceneID;
                SceneRef sceneRef = ConfigMng.Instance.GetSceneRef(sceneId);
                // A missing scene config maps to NONE, but the check below also requires sceneRef
                // to be non-null, so an unknown scene shows the message.
                SceneType sceneType = sceneRef != null ? sceneRef.sort : SceneType.NONE;
                if (sceneRef != null && 
                    sceneType != SceneType.DUNGEONS && 
                    sceneType != SceneType.ARENA&&
                    sceneType != SceneType.SKYLADDER)
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.TEAMMATEWND, SubGUIType.MYTEAM);
                }
                else
                {
                    GameCenter.messageMng.AddClientMsg(119);
                }
            }
        }
            else if (GameCenter.devilTeamMng.devilPlayerList.Count > 0)
            {
                GameCenter.uIMng.SwitchToUI(GUIType.DEVILPLAYERWND);
            }
        }

    /// <summary>
    /// 点击快速组队按钮
    /// </summary>
    /// <param name="_obj"></param>
    protected void OnClickQuickTeamBtn(GameObject _obj)
    {
        //乱入赛中不能打开面板
        if (GameCenter.devilTeamMng.devilPlayerList.Count == 0 && GameCenter.devilTeamMng.curDevilMatchState == 0)
        {
            //当前场景：副本
            int sceneId = GameCenter.mainPlayerMng.MainPlayerInfo.SceneID;
            SceneRef sceneRef = ConfigMng.Instance.GetSceneRef(sceneId);
            SceneType sceneType = sceneRef != null ? sceneRef.sort : SceneType.NONE;
            if (sceneRef != null && sceneType != SceneType.DUNGEONS)
            {
                GameCenter.teamMng.C2S_NearTeam();
                GameCenter.uIMng.SwitchToUI(GUIType.TEAMMATEWND, SubGUIType.FINDTEAM);
            }
            else
            {
                GameCenter.messageMng.AddClientMsg(119);
            }
        }
        else
        {
            GameCenter.messageMng.AddClientMsg(1036);
        }
    }

    /// <summary>
    /// Same devil-match guard as quick team. It sends a team invite carrying the player's own
    /// server instance ID, then opens My Team.
    /// </summary>
    protected void ReleaseTeamBtn(GameObject _obj)
    {
        //乱入赛中不能打开面板
        if (GameCenter.devilTeamMng.devilPlayerList.Count == 0 && GameCenter.devilTeamMng.curDevilMatchState == 0)
        {
            GameCenter.teamMng.C2S_TeamInvite(GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID);
            GameCenter.uIMng.SwitchToUI(GUIType.TEAMMATEWND, SubGUIType.MYTEAM);
        }
        else
        {
            GameCenter.messageMng.AddClientMsg(1036);
        }
    }

    /// <summary>
    /// 点击了任务按钮
    /// </summary>
    /// <param name="_obj"></param>
    protected void OnClickTaskBtn(GameObject _obj)
    {
        taskUI = _obj.GetComponent<TaskListSingle>();
        Invoke("OnClickTaskBtnDelay", 0.1f);
    }

    private void OnClickTaskBtnDelay()
    {
        if (taskUI == null)
        {
            Debug.LogError("找不到名为tasklistsingle的组件");
            return;
        }
        TaskInfo info = taskUI.MyTaskInfo;
        if (info == null)
        {
            return;
        }
        // Task ID 1 is handled as a card task when a card config exists for its step and state. It
        // toggles the card panel, fills it, and returns before the task is focused. Without a
        // config, or without cardTaskUI, it falls through to normal handling.
        if (info.ID == 1)
        {
            CardrankRef cardRef = ConfigMng.Instance.GetCardTaskRef(info.Step, (int)info.TaskState);
            if (cardRef != null && cardTaskUI != null)
            {
                cardTaskUI.gameObject.SetActive(!cardTaskUI.gameObject.activeSelf);
                cardTaskUI.CreateCardUI(cardRef);
                return;
            }
        }
        // For an unfinished task with a parallel trigger, it asks the server for a transfer, but
        // only when the player is not already in the trigger's target scene.
        if (info.TaskState != TaskStateType.Finished)
        {
            ParallelTriggerRef trigerRef = ConfigMng.Instance.GetParallelTrigerRef(info.ID, info.Step, (int)info.TaskState);
            if (trigerRef != null)
            {
                ParallelRef pRef =  ConfigMng.Instance.GetLimboRef(trigerRef.parallel);
                if (pRef != null && GameCenter.curGameStage.SceneID != pRef.parallel)
                {
                    GameCenter.limboMng.C2S_ApplyTransLimbo(trigerRef.parallel);
                }
            }
        }
        // The focus is set before any path-find or request, so SetPanelOffset can scroll to this
        // task on the next open.
        GameCenter.taskMng.CurfocusTask = info;
        // Types outside the five listed here always path-find. KillMonster commits when finished
        // and path-finds otherwise. Branch, PostReward, CampReward and GuildeDaily commit when
        // finished, accept when UnTake, and path-find in every other state.
        if (info.TaskType != TaskType.KillMonster && info.TaskType != TaskType.Branch
            && info.TaskType != TaskType.PostReward && info.TaskType != TaskType.CampReward
            && info.TaskType != TaskType.GuildeDaily)
        {
            PathFindUtility.TraceToActionWithoutWndAction(info);
        }
        else
        {
            if (info.TaskType == TaskType.KillMonster)
            {
                if (info.TaskState == TaskStateType.Finished)
                {
                    GameCenter.taskMng.C2S_ReqCommitTask(info.ID, info.Step);
                }
                else
                {
                    PathFindUtility.TraceToActionWithoutWndAction(info);
                }
            }
            else if (info.TaskType == TaskType.Branch || info.TaskType == TaskType.PostReward
                || info.TaskType == TaskType.CampReward || info.TaskType == TaskType.GuildeDaily)
            {
                if (info.TaskState == TaskStateType.Finished)
                {
                    GameCenter.taskMng.C2S_ReqCommitTask(info.ID, info.Step);
                }
                else if (info.TaskState == TaskStateType.UnTake)
                {
                    GameCenter.taskMng.C2S_ReqAcceptTask(info.ID, info.Step);
                }
                else
                {
                    PathFindUtility.TraceToActionWithoutWndAction(info);
                }
            }
        }
    }

    /// <summary>
    /// Reads the flags RefreshAngelSword last wrote. Without CanUp it opens the Choose page. With
    /// CanUp and no break needed it opens Advanced. When a break is needed and possible it also
    /// opens Advanced; when it is not possible it shows message 1096, whose confirm callback enters
    /// BreakDungeonId as a single-player dungeon and whose cancel callback does nothing.
    /// </summary>
    private void OnClickAngelSword(GameObject obj)
    {
        if (GameCenter.angelSwordMng.AngelSwordCanUp)
        {
            if (GameCenter.angelSwordMng.IsNeedBreak)
            {
                if (GameCenter.angelSwordMng.AngelSwordCanBreak)
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.ANGELSWORD, SubGUIType.Advanced );
                }
                else
                {
                    GameCenter.messageMng.AddClientMsg(1096, (a) => {
                        GameCenter.dungeonMng.C2S_RequestSingleIntoDG(GameCenter.angelSwordMng.BreakDungeonId);
                    }, (a) =>
                    {

                    });
                }
            }
            else
            {
                GameCenter.uIMng.SwitchToUI(GUIType.ANGELSWORD,SubGUIType.Advanced);
            }
        }
        else
        {
            GameCenter.uIMng.SwitchToUI(GUIType.ANGELSWORD,SubGUIType.Choose);
        }
    }

    /// <summary>
    /// The condition simplifies to "not in a team, or the Team tab is selected". In a team with the
    /// Task tab showing, updates are ignored. Otherwise it simulates a click on the team button so
    /// the roster is rebuilt through the button's own handler.
    /// </summary>
    private void OnTeammateUpdateEvent()
    {
        if ((GameCenter.teamMng.isInTeam && toggles[(int)ToggleType.Team].value) || !GameCenter.teamMng.isInTeam)
        {
            if (teamBtn != null)
            {
                teamBtn.SendMessage("OnClick", teamBtn);
            }
            SetAnimation(null);
        }        
    }

    /// <summary>
    /// Runs after team success: it simulates the team button click without any tab check and may
    /// play the head-icon animation.
    /// </summary>
    private void OnNeedClickTeamBtn()
    {
        if (teamBtn != null)
        {
            teamBtn.SendMessage("OnClick", teamBtn);
        }
        SetAnimation(null);
    }

    /// <summary>
    /// 刷新队伍信息
    /// </summary>
    protected void RefreshTeam()
    {
        for (int i = 0; i < teamMemberList.Count; i++)
        {
            if (teamMemberList[i]!=null)
            {
                teamMemberList[i].gameObject.SetActive(false);
            }
        }
        bool isHaveDevilTeamList = GameCenter.devilTeamMng.devilPlayerList.Count > 0;
        if (GameCenter.teamMng.isInTeam)
        {
            if (joinTeamBtn != null)
            {
                joinTeamBtn.SetActive(false);
            }
            if (releaseTeamBtn != null)
            {
                releaseTeamBtn.SetActive(false);
            }
            List<TeamMenberInfo> teamList = GameCenter.teamMng.GetTeamList();
            for (int i = 0; i < teamList.Count; i++)
            {
                // The pool only grows by one per missing index, so row i is created exactly when
                // the pool has i entries. New rows get their click handler removed and then added,
                // so repeated wiring never stacks it twice.
                if (teamMemberList.Count < i + 1)
                {
                    if (teamMemberInstance != null)
                    {
                        teamMemberList.Add(teamMemberInstance.CreateNew(teamParent.transform,i));
                    }
                    if (teamMemberList[i] != null)
                    {
                        teamParent.AddChild(teamMemberList[i].transform);
                        UIEventListener.Get(teamMemberList[i].gameObject).onClick -= OnClickJoinTeamBtn;
                        UIEventListener.Get(teamMemberList[i].gameObject).onClick += OnClickJoinTeamBtn;
                    }
                }
                if (teamMemberList[i] != null)
                {
                    teamMemberList[i].gameObject.SetActive(true);
                    teamMemberList[i].SetInfo(teamList[i]);
                }
            }
        }
        else if (isHaveDevilTeamList)
        {
            if (joinTeamBtn != null)
            {
                joinTeamBtn.SetActive(false);
            }
            if (releaseTeamBtn != null)
            {
                releaseTeamBtn.SetActive(false);
            }
            List<st.net.NetBase.devil_team_des> teamList = GameCenter.devilTeamMng.GetSortDevilList();
            for (int i = 0; i < teamList.Count; i++)
            {
                if (teamMemberList.Count < i + 1)
                {
                    if (teamMemberInstance != null)
                    {
                        teamMemberList.Add(teamMemberInstance.CreateNew(teamParent.transform, i));
                    }
                    if (teamMemberList[i] != null)
                    {
                        UIEventListener.Get(teamMemberList[i].gameObject).onClick -= OnClickJoinTeamBtn;
                        UIEventListener.Get(teamMemberList[i].gameObject).onClick += OnClickJoinTeamBtn;
                    }
                }
                if (teamMemberList[i] != null)
                {
                    teamMemberList[i].gameObject.SetActive(true);
                    teamMemberList[i].Refresh(teamList[i]);
                    // List.Find returns null when no HP record has this uid, and that null is
                    // passed to the row.
                    st.net.NetBase.devil_team_hp_list deviTeamHp = GameCenter.devilTeamMng.devilPlayerHpList.Find(temp => temp.uid == teamList[i].uid);
                    teamMemberList[i].RefreshDevilPlayerHp(deviTeamHp);
                }
            }
        }
        else
        {
        	if (joinTeamBtn != null)
		    {                
                joinTeamBtn.SetActive (true);
            }
            if (releaseTeamBtn != null)
            {
                releaseTeamBtn.SetActive(true);
            }
        }

        //重新刷新
        if (teamParent != null)
        {
            // Rows were activated or deactivated above, so the grid is re-laid out to close the
            // gaps.
            teamParent.Reposition();
        }
    }

    /// <summary>
    /// 设置航海的ui动画
    /// </summary>
    private void SetAnimationAlongTreatrue()
    {
		if (GameCenter.searchTreasureMng.curAdventureInfo != null
			&&GameCenter.searchTreasureMng.curAdventureInfo.isEnd == false )
        {
            StartPlayAnimation();
        }
    }

    /// <summary>
    /// Finds the index j of the focused task in taskList, or 0 if it is not found, and scrolls so
    /// it is visible. When j &lt; 4 it resets to the top. When j &gt;= 4 and j is within the last
    /// two rows it drags to the bottom. Otherwise it shifts by 60 per index. For example, with 10
    /// rows, j = 8 drags to the end, while j = 5 moves the clip offset to -300 and raises the panel
    /// by 300 from the stored origin.
    /// </summary>
    private void SetPanelOffset()
    {
        if (GameCenter.taskMng.CurfocusTask != null)
        {
            int j = 0;
            for (int i = 0; i < taskList.Count; i++)
            {
                if (taskList[i] != null)
                {
                    TaskListSingle task = taskList[i].GetComponent<TaskListSingle>();
                    if (task != null && task.MyTaskInfo == GameCenter.taskMng.CurfocusTask)
                    {
                        j = i;
                        break;
                    }
                }
            }

            if (j >= 4 && j >= taskList.Count - 2)
            {
                if (scrollView != null)
                {
                    // A vertical drag amount of 1 places the scroll view at its far end.
                    scrollView.SetDragAmount(0.01f, 1f, false);
                }
            }
            else if (j < 4)
            {
                if (scrollView != null)
                {
                    scrollView.ResetPosition();
                }
            }
            else
            {
                float offset = 60 * j;
                if (panel != null)
                {
                    // The clip offset and the panel position move by the same amount in opposite
                    // directions, so the content appears scrolled while the visible window stays
                    // put.
                    panel.clipOffset = new Vector2(0, -offset);
                    panel.transform.localPosition = new Vector3(panelLocalPosition.x, panelLocalPosition.y + offset, panelLocalPosition.z);
                }
            }
        }
    }

    /// <summary>
    /// Plays the head-icon animation only outside dungeon, arena, battlefield, country war field
    /// and sky ladder scenes. The task argument only matches the AddNewTask event signature and is
    /// not read.
    /// </summary>
    private void SetAnimation(TaskInfo _info)
    {
        SceneType sceneType = GameCenter.curGameStage.SceneType;
        if (sceneType != SceneType.DUNGEONS && sceneType != SceneType.ARENA
            && sceneType != SceneType.BATTLEFIELD && sceneType != SceneType.COUNTRYWARFIELD
            && sceneType != SceneType.SKYLADDER)
        {
            StartPlayAnimation();
        }
    }

    /// <summary>
    /// 刷新任务
    /// </summary>
    protected void RefreshTask(TaskDataType dataType, TaskType type)
    {
        RefreshTask();
    }

    /// <summary>
    /// 刷新任务
    /// </summary>
    protected void RefreshTask()
    {
        allTaskList.Clear();
        bool isJoinedGuild = GameCenter.mainPlayerMng.MainPlayerInfo.IsJoinedGuild;

        AddTaskIntoList(TaskType.Main);
        AddTaskIntoList(TaskType.MagicRing);
        if (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.DailyTask))//每日任务开启
        {
            AddTaskIntoList(TaskType.CampReward);
            AddTaskIntoList(TaskType.PostReward);
            if (isJoinedGuild)
            {
                AddTaskIntoList(TaskType.GuildeDaily);
            }
        }
        AddTaskIntoList(TaskType.Branch);
        AddTaskIntoList(TaskType.RunCircle);
        AddTaskIntoList(TaskType.KillMonster);
        AddTaskIntoList(TaskType.Grow);
        AddTaskIntoList(TaskType.Guild);
        AddTaskIntoList(TaskType.Daily);
        AddTaskIntoList(TaskType.Offer);
        AddTaskIntoList(TaskType.JuniorCrusade);
        AddTaskIntoList(TaskType.MiddleCrusade);
        AddTaskIntoList(TaskType.SeniorCrusade);
        AddTaskIntoList(GameCenter.taskMng.CurCountryTaskType);
        AddTaskIntoList(TaskType.Dart);
        AddTaskIntoList(TaskType.MoveSand);

        CreateAndRefreshTask();
    }

    /// <summary>
    /// 添加任务到总集
    /// </summary>
    /// <param name="_type"></param>
    protected void AddTaskIntoList(TaskType _type)
    {
        Dictionary<int, TaskInfo> taskDic = GameCenter.taskMng.GetTaskDic(_type);
        foreach (var item in taskDic.Values)
        {
            if (item.TaskType == TaskType.Branch && GameCenter.mainPlayerMng.MainPlayerInfo.Level<item.ReqLevel)
            {
                continue;
            }
            allTaskList.Add(item);
        }
    }

    /// <summary>
    /// 生成和刷新任务（设好信息）
    /// </summary>
    protected void CreateAndRefreshTask()
    {
        //隐藏掉所有的
        for (int i = 0; i < taskList.Count; i++)
        {
            if (taskList[i] != null)
            {
                taskList[i].gameObject.SetActive(false);
            }
        }
        //按顺序设置                
        List<TaskInfo> tasks = SortTaskList(allTaskList);
        for (int i = 0; i < tasks.Count; i++)
        {
            TaskInfo taskInfo = tasks[i];
            if(taskInfo!=null)
            {
				
                // Same growth rule as the team pool: one new row each time index i reaches the
                // pool size, with its click handler removed and then added once.
                if (taskList.Count < i + 1)//如果ui不够则生成
                {
                    TaskListSingle task = taskListSingleInstance.CreateNew(taskParent.transform);
                    if (task != null)
                    {
                        taskList.Add(task.gameObject);
                        taskParent.AddChild(task.transform);
                    }
                    if (taskList[i] != null)
                    {
                        UIEventListener.Get(taskList[i].gameObject).onClick -= OnClickTaskBtn;
                        UIEventListener.Get(taskList[i].gameObject).onClick += OnClickTaskBtn;
                    }
                }
                if (taskList[i] != null)
                {
                    taskList[i].gameObject.SetActive(true);
                    TaskListSingle task = taskList[i].GetComponent<TaskListSingle>();
                    if (task != null)
                    {
                        task.MyTaskInfo = taskInfo;
                        if (task.MyTaskInfo.TaskState == TaskStateType.Finished)
                        {
                            SetAnimation(null);
                        }
                    }
                    else
                    {
                        Debug.LogError("找不到名为TaskListSingle的预制");
                    }
                }
            }
        }

        RefreshAdventure();

        taskParent.repositionNow = true;
    }

    /// <summary>
    /// A three-way stable partition. Main and MagicRing tasks come first whatever their state, then
    /// finished tasks of other types, then the rest, each keeping the input order. For example, the
    /// input [Branch unfinished, Main, Daily finished] becomes [Main, Daily finished, Branch
    /// unfinished]. Null entries are dropped.
    /// </summary>
    private List<TaskInfo> SortTaskList(List<TaskInfo> _list)
    {
        one.Clear();
        two.Clear();
        three.Clear();
        for(int i=0;i<_list.Count;i++)
        {
            TaskInfo info = _list[i];
            if(info!=null)
            {
                if(info.TaskType == TaskType.Main || info.TaskType == TaskType.MagicRing)
                {
                    one.Add(info);
                }
                else if(info.TaskState == TaskStateType.Finished)
                {
                    two.Add(info);
                }
                else
                {
                    three.Add(info);
                }
            }
        }

        two.AddRange(three);
        one.AddRange(two);
        return one;
    }

    /// <summary>
    /// Creates the adventure entry on first use only, then on every call sets its visibility from
    /// the Search function's open state, refreshes its data and re-adds it to the grid.
    /// </summary>
    protected void RefreshAdventure()
    {
        if (curSingleUI == null)
        {
            curSingleUI = adventureSingleUI.CreateNew(taskParent.transform);
        }
        if (curSingleUI != null)
        {
            curSingleUI.gameObject.SetActive(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Search));
            curSingleUI.SetData();
            taskParent.AddChild(curSingleUI.transform);
        }
    }

    /// <summary>
    /// 刷新国战任务状态
    /// </summary>
    private void RefreshCampTask()
    {
        RefreshTask();
    }

    /// <summary>
    /// 设置小人头动画
    /// </summary>
    protected void SetStartPlayerAnimation()
    {
        SceneType sceneType = GameCenter.curGameStage.SceneType;
        BoxCollider boxCollider = startPlayer.GetComponent<BoxCollider>();

        if (sceneType == SceneType.DUNGEONS || sceneType == SceneType.ARENA
            || sceneType == SceneType.BATTLEFIELD || sceneType == SceneType.COUNTRYWARFIELD
            || sceneType == SceneType.SKYLADDER)
        {
            StartPlayAnimation(true);
            if (boxCollider != null)
            {
                boxCollider.enabled = false;
            }
        }
        else
        {
            StartPlayAnimation();
            if (boxCollider != null)
            {
                boxCollider.enabled = true;
            }
        }
    }

    /// <summary>
    /// Plays only when the tween target's Y rotation, rounded down, matches the expected start: 180
    /// for normal mode and 0 for toggle mode, and only while no animation is running. A rotation of
    /// 179.99 rounds down to 179, so it would not play.
    /// </summary>
    private void StartPlayAnimation(bool _isToggle = false)
    {
        UIPlayAnimation animation = startPlayer.GetComponent<UIPlayAnimation>();
        if (animation != null)
        {
            if (_isToggle == false)
            {
                if (Mathf.FloorToInt(startPlayer.tweenTarget.transform.localRotation.eulerAngles.y) == 180 && !isPlayingAnimation)
                {
                    isPlayingAnimation = true;
                    animation.Play(true);                  
                }
            }
            else
            {
                if (Mathf.FloorToInt(startPlayer.tweenTarget.transform.localRotation.eulerAngles.y) == 0 && !isPlayingAnimation)
                {
                    isPlayingAnimation = true;
                    animation.Play(true);
                }
            }                                                                     
        }     
    }


    /// <summary>
    /// Public so it can be called when the animation ends; it clears the guard that
    /// StartPlayAnimation set.
    /// </summary>
    public void OnFinishAnimation()
    {
      isPlayingAnimation = false;   
    }

    /// <summary>
    /// 国战倒计时
    /// </summary>
    protected void OnFortBattleCountDown()
    {
        GameObject countryFightCountDown = exResources.GetResource(ResourceType.GUI, "Force/tkAngel_guozhan") as GameObject;
        if (countryFightCountDown == null)
        {
            return;
        }
        fortBattleCountObj = Instantiate(countryFightCountDown) as GameObject;
    }

    /// <summary>
    /// Of the base attribute updates, only a god power change triggers a response: it re-checks
    /// whether the angel sword section is open and refreshes it.
    /// </summary>
    private void RefreshBaseDate(ActorBaseTag tag, int value, bool _fromAbility)
    {
        actorInfo = GameCenter.mainPlayerMng.MainPlayerInfo;
        switch (tag)
        {           
            case ActorBaseTag.GodPower:              
                SetSysOpenFun();
                break;
        }
    }

    /// <summary>
    /// Shows the angel sword section and refreshes it when the AngelSword function check with
    /// argument 1 passes; otherwise it hides the section.
    /// </summary>
    private void SetSysOpenFun()
    {
        if (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.AngelSword,1))
        {
            if (wholeAngelSword != null)
            {
                wholeAngelSword.SetActive(true);
            }
            RefreshAngelSword();
        }
        else
        {
            if (wholeAngelSword != null)
            {
                wholeAngelSword.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Maps the opened system config ID to its function type. Only AngelSword is handled; it shows
    /// and refreshes the section.
    /// </summary>
    protected void SysOpenFunction(int ID)
    {
        FunctionType sysType = (FunctionType)ConfigMng.Instance.GetSysOpenRef(ID).sysId;
        switch(sysType)
        {
            case FunctionType.AngelSword:             
                if (wholeAngelSword != null)
                {
                    wholeAngelSword.SetActive(true);
                }
                RefreshAngelSword();
                break;
        }

    }

    /// <summary>
    /// God power as of the previous refresh. RefreshAngelSword plays the gain effect only when the
    /// current value is higher.
    /// </summary>
    protected int godPower;
    /// <summary>
    /// Makes the first refresh record god power without playing the gain effect.
    /// </summary>
    protected bool firstInto = true;
    List<int> randIndexList=new List<int>();
    /// <summary>
    /// Level cap read from parameter config 1002. It is only overwritten when that config exists,
    /// so it starts at 0 and then keeps the last value read.
    /// </summary>
    int maxLev;
    /// <summary>
    /// Hidden in combat-type scenes. Otherwise it first clears both break flags, so each call
    /// derives them afresh. Below the cap it fills the slider with god power divided by the current
    /// level's consume and sets CanUp. At the level's breakLvl it checks the first required break
    /// item to set IsNeedBreak, CanBreak and BreakDungeonId. At or above the cap it hides the
    /// section and clears CanUp.
    /// </summary>
    private void RefreshAngelSword()
    {
        SceneType sceneType = GameCenter.curGameStage.SceneType;
        if (sceneType == SceneType.DUNGEONS || sceneType == SceneType.ARENA || sceneType == SceneType.SKYLADDER
            || sceneType == SceneType.COUNTRYWARFIELD || sceneType==SceneType.BATTLEFIELD)
        {
            if (wholeAngelSword != null)
            {
                wholeAngelSword.SetActive(false);
            }
            return;
        }
        else
        {
            GameCenter.angelSwordMng.AngelSwordCanBreak = false;
            GameCenter.angelSwordMng.IsNeedBreak = false;
            var paraRef = ConfigMng.Instance.GetParaRef(1002);
            if (paraRef != null)
            {
                maxLev = (int)paraRef.val;
            }
            if (GameCenter.angelSwordMng.AngelSwordLev < maxLev)
            {
                if (wholeAngelSword != null)
                {
                    wholeAngelSword.SetActive(true);
                }
                if (needItemObj!=null)
                {
                    needItemObj.SetActive(false);
                }
                AngelSwordRef angelSwordRef = ConfigMng.Instance.GetAngelSwordRef(GameCenter.angelSwordMng.AngelSwordLev);
                if (angelSwordRef != null)
                {
                    if (gotGodPower!=null)
                    {
                        gotGodPower.SetActive(false);
                    }
                    if (upAngel!=null)
                    {
                        upAngel.SetActive(false);
                    }
                    if (newAngel!=null)
                    {
                        newAngel.SetActive(false);
                    }

                    // Detects a god power gain since the previous refresh and plays the random
                    // sword effect. The first call only records the baseline.
                    if (!firstInto)
                    {
                        if (godPower<GameCenter.mainPlayerMng.MainPlayerInfo.GodPower)
                        {
                            ProduceRandIndex();
                        }
                    }
                    else
                    {
                        firstInto = false;
                    }
                    godPower = GameCenter.mainPlayerMng.MainPlayerInfo.GodPower;
                    float silderValue = 0;
                    if (angelSwordSlider != null)
                    {
                        // For example, with 1200 god power and 1000 consume the ratio is 1.2. It
                        // is capped at 1 and CanUp becomes true. With 300 god power the ratio is
                        // 0.3, CanUp becomes false and the got-god-power hint is shown.
                        silderValue = (float)godPower / (float)angelSwordRef.consume;
                        if (silderValue >= 1)
                        {
                            GameCenter.angelSwordMng.AngelSwordCanUp = true;
                            silderValue = 1;
                            // Upgrading at the break level needs the first item listed in
                            // itemProp. If enough are owned the new-angel hint shows and CanBreak
                            // is set; otherwise the item preview is shown and the challenge scene
                            // is stored for OnClickAngelSword's dialog.
                            if (GameCenter.angelSwordMng.AngelSwordLev == angelSwordRef.breakLvl)
                            {
                                GameCenter.angelSwordMng.IsNeedBreak = true;
                                int breakItemNum = GameCenter.inventoryMng.GetNumberByID(angelSwordRef.itemProp[0].itemId);
                                EquipmentInfo equipmentInfo = new EquipmentInfo(angelSwordRef.itemProp[0].itemId, EquipmentBelongTo.PREVIEW);
                                if (breakItemNum >= angelSwordRef.itemProp[0].itemNum)
                                {
                                    if (newAngel != null)
                                    {
                                        newAngel.SetActive(true);
                                    }
                                    GameCenter.angelSwordMng.AngelSwordCanBreak = true;
                                }
                                else
                                {
                                    if (breakItem != null)
                                    {
                                        breakItem.FillInfo(equipmentInfo);
                                        needItemObj.gameObject.SetActive(true);
                                    }                                 
                                    GameCenter.angelSwordMng.BreakDungeonId = angelSwordRef.challengeScene;
                                }
                            }
                            else
                            {
                                if (upAngel!=null)
                                {
                                    upAngel.SetActive(true);
                                }
                            }
                        }
                        else
                        {
                            if (gotGodPower!=null)
                            {
                                gotGodPower.SetActive(true);
                            }
                            GameCenter.angelSwordMng.AngelSwordCanUp = false;
                        }
                        angelSwordSlider.fillAmount = silderValue;
                    }
                    if (angelSwordSliderLab != null)
                    {
                        // Shows the capped ratio as a percentage in fixed-point format, such as
                        // 30.00% for 0.3 under a culture using two decimals. When the slider is
                        // missing the ratio stays 0, so the label shows zero.
                        angelSwordSliderLab.text = (silderValue * 100f).ToString("F")+"%";
                    }
                }
            }
            else
            {
                if (wholeAngelSword!=null)
                {
                    wholeAngelSword.SetActive(false);
                }
                GameCenter.angelSwordMng.AngelSwordCanUp = false;
            }
        }
    }

    /// <summary>
    /// Draws three indices from 0 to 8 with a fresh Random. When a draw is already in the list it
    /// draws once more and adds that second value without checking it. It then shows the effects at
    /// those indices.
    /// </summary>
    private void ProduceRandIndex()
    {
        System.Random ran=new System.Random();
        for (int i = 0; i < 3;i++)
        {
            int index = ran.Next(0, 9);
            if (randIndexList.Contains(index))
            {
                int index2 = ran.Next(0, 9);
                randIndexList.Add(index2);
            }
            else
            {
                randIndexList.Add(index);
            }
        }
        AngelSwordEffect();
    }

    /// <summary>
    /// Activates the chosen effect slots and their parent, then schedules HideAngelSwordEffect by
    /// name 0.8 s later.
    /// </summary>
    private void AngelSwordEffect()
    {
        for (int i = 0; i < randIndexList.Count;i++ )
        {
            if (angelEffect[randIndexList[i]]!=null)
            {
                angelEffect[randIndexList[i]].SetActive(true);
            }
        }
        if (effectParent!=null)
        {
            effectParent.SetActive(true);
        }
        Invoke("HideAngelSwordEffect", 0.8f);
    }

    /// <summary>
    /// Turns off every effect slot, not only the chosen ones, and clears the chosen indices so the
    /// next gain starts empty. It then spawns a fresh copy of the god power effect under its
    /// parent, at the template's world position and local scale.
    /// </summary>
    private void HideAngelSwordEffect()
    {
        for (int i = 0; i < angelEffect.Length;i++ )
        {
            angelEffect[i].SetActive(false);
        }
        if (effectParent!=null)
        {
            effectParent.SetActive(false);
        }
        randIndexList.Clear();
        if (getGodPowerEffect!=null)
        {
            GameObject getobj = Instantiate(getGodPowerEffect) as GameObject;
            getobj.transform.parent = getGodPowerParent.transform;
            getobj.transform.localScale = getGodPowerEffect.transform.localScale;
            getobj.transform.position = getGodPowerEffect.transform.position;
            getobj.SetActive(true);
        }
    }

	/// <summary>
	/// 章节点击
	/// </summary>
	/// <param name="_go">go.</param>
	private void OnClickChapterBtn(GameObject _go)
	{
		// A chapter ID above 0 opens the chapter window; otherwise client message 1023 is shown.
		if (GameCenter.chapterMng.curChapterId >0)
			GameCenter.uIMng.SwitchToUI (GUIType.CHAPTER);
		else
			GameCenter.messageMng.AddClientMsg (1023);
	}

	/// <summary>
	/// 刷新章节
	/// </summary>
	private void RefreshChapter()
	{
		// Passes the current chapter ID to the item, including on the chapter manager's update
		// event.
		if (chapterItem != null)
			chapterItem.RefershItem (GameCenter.chapterMng.curChapterId);
	}
}
