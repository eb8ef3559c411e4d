/*
 * Runs the NPC dialogue window, a SubWnd that moves between views chosen by sortState: the
 * greeting with function buttons, the story or daily task lists, a paged task dialogue, and a task
 * reward panel. Show draws whichever view sortState names. Setting the SortState property redraws
 * at once, but only while a target is set. Code that writes the sortState field directly calls
 * Show(task) itself, so that the task reaches the view. Task-manager events bound in HandEvent
 * redraw the window or close it. The reward panel starts a countdown in Update that confirms the
 * task automatically through ConfirmTask, which asks the server to accept or commit it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


    public class NpcWnd : SubWnd
    {
        public GameObject uiFx;
        /// <summary>
        /// Function buttons; ShowFirst binds one button per collected function id and hides any
        /// button past the end of that list.
        /// </summary>
        public GameObject[] func = new GameObject[2];
        public UILabel[] func_lab = new UILabel[2];
        public GameObject gameFuction;
        public UILabel npcName;
        public UISprite npcTip;
        public GameObject gameTask;
        public UILabel npcText;
        protected TypewriterEffect npcTextTypewriterEffect;
        /// <summary>
        /// Task list slots; TaskShow fills them in order and sets the unused ones to a null task.
        /// </summary>
        public NPCTaskItemUI[] tasks = new NPCTaskItemUI[3];
        public GameObject taskNext;
        public GameObject returnBtn;
        public GameObject reciveLab;
        public GameObject sureLab;
        public GameObject finishLab;
        public GameObject finishObj;

        public UILabel goalLab;
        protected TypewriterEffect goalLabTypewriterEffect;

        public float gameFuctionSizeX = 100;
        public float gameTaskSizeY = 134;

        public UILabel timeLeftLab;
        public GameObject gameTaskReward;
        public UIExGrid taskReward;
        public UILabel coinRewardLab;
        public UILabel expRewardLab;

        /// <summary>
        /// Reward item widgets keyed by display slot 0..n-1; they are spawned the first time a slot
        /// is needed, reused on later shows, and despawned in OnDestroy.
        /// </summary>
        Dictionary<int, ItemUI> allitems = new Dictionary<int, ItemUI>();
        private UIAtlas iCon;
        /// <summary>
        /// Private and never assigned, so it stays 0; ShowFirst appends it as the id of the task
        /// entry, and OnClickFunctionGame maps 0 to the story task view.
        /// </summary>
        private int taskTip;
        public int delayFrame;
        /// <summary>
        /// Current view; change it through SortState to redraw, or write the field when Show must
        /// receive a specific task.
        /// </summary>
        SortStateType sortState = SortStateType.CONVENTIONAL;
        protected NPCInfo curTarget;
        protected int taskCountDownTime = 10;
        /// <summary>
        /// Seconds left before the reward panel confirms the task by itself; it restarts at 10 each
        /// time the countdown starts or stops.
        /// </summary>
        protected float curTaskCountDownTime = 10;
        /// <summary>
        /// Set when TaskShow opens a lone story task directly; OnReturnNormal then closes the
        /// window instead of going back to the greeting.
        /// </summary>
        protected bool isOnlyOneTask = false;

        protected bool isOnTaskCountDown = false;
        /// <summary>
        /// Index of the dialogue page currently shown; pages are the parts of the NPC text split on
        /// '|'.
        /// </summary>
        int taskTalkNext = 0;//任务对话进度
        int taskTalkTotal = 0;//任务对话总数

        /// <summary>
        /// Null assignments are ignored, so the previous target stays; HandEvent(false) clears the
        /// field directly when the window unbinds.
        /// </summary>
        public NPCInfo CurTarget
        {
            get
            {
                return curTarget;
            }
            set
            {
                if (value != null)
                {
                    this.curTarget = value;
                }
            }
        }

        /// <summary>
        /// Redraws with Show() and no task, which only suits the list and greeting views; it does
        /// nothing while no target is set, for example after the window has unbound.
        /// </summary>
        public SortStateType SortState
        {
            get
            {
                return sortState;
            }
            set
            {
                sortState = value;
                if (CurTarget != null)
                {
                    Show();
                }
            }
        }

        void Awake()
        {
            // The icon atlas is loaded once here because the NPCSprite setter swaps it onto
            // npcTip.
            this.iCon = Resources.Load("NGUI/Atlas/Icon1/Icon1", typeof(UIAtlas)) as UIAtlas;
            if (null != npcText)
            {
                this.npcTextTypewriterEffect = npcText.gameObject.GetComponent<TypewriterEffect>();
            }
            if (null != goalLab)
            {
                this.goalLabTypewriterEffect = goalLab.gameObject.GetComponent<TypewriterEffect>();
            }
        }

        /// <summary>
        /// Each open starts again from the greeting view, whatever view was left last time.
        /// </summary>
        protected override void OnOpen()
        {
            base.OnOpen();
            this.sortState = SortStateType.CONVENTIONAL;
            Show();

        }

        /// <summary>
        /// On unbind the target is cleared as well, so task events that arrive late cannot redraw
        /// the closed window through SortState.
        /// </summary>
        protected override void HandEvent(bool _bind)
        {
            base.HandEvent(_bind);
            if (_bind)
            {
                // A newly added task arrives after a commit, and CommitTask decides whether the
                // window stays open and which view it shows.
                GameCenter.taskMng.AddNewTask += this.CommitTask;
                GameCenter.taskMng.OnTaskListUpdate += OnTaskListUpdate;
                GameCenter.taskMng.updateSingleTask += this.UpdateSingleTask;
                GameCenter.newbieGuideMng.DoGuide += CloseCountDown;
            }
            else
            {
                GameCenter.taskMng.AddNewTask -= this.CommitTask;
                GameCenter.taskMng.OnTaskListUpdate -= OnTaskListUpdate;
                GameCenter.taskMng.updateSingleTask -= this.UpdateSingleTask;
                GameCenter.newbieGuideMng.DoGuide -= CloseCountDown;
                this.curTarget = null;
            }
        }

        void Update()
        {
            if (this.isOnTaskCountDown)
            {
                curTaskCountDownTime -= Time.deltaTime;
                // Time goes down every frame, but it is checked only on every 10th frame, so the
                // label refreshes about every 10 frames and the timeout can fire up to 9 frames
                // late.
                if (Time.frameCount % 10 == 0)
                {
                    // The label stays hidden above 6 seconds and then shows the whole seconds, for
                    // example 5.7 shows "5". Confirmation happens at 1 second, about 9 seconds
                    // after the countdown starts at 10.
                    if (curTaskCountDownTime > 1)
                    {
                        if (curTaskCountDownTime > 6)
                        {
                            this.timeLeftLab.gameObject.SetActive(false);
                        }
                        else
                        {
                            this.timeLeftLab.gameObject.SetActive(true);
                            this.timeLeftLab.text = "[b]" + System.Math.Floor(curTaskCountDownTime);
                        }
                    }
                    else
                    {
                        // Passing null is fine because the handler ignores its argument and reads
                        // the task from the taskNext listener.
                        OnClickTaskCallC2S(null);
                        this.timeLeftLab.gameObject.SetActive(false);
                        isOnTaskCountDown = false;
                        curTaskCountDownTime = 10;
                    }
                }
            }
        }

        void OnClickTaskCallC2S(GameObject games)
        {
            // StopAllCoroutines stops only coroutines started by this component.
            StopAllCoroutines();
            // ConfirmTask is invoked by name after 0.1 s, so renaming that method makes this call
            // silently do nothing.
            Invoke("ConfirmTask", 0.1f);
        }

        void ConfirmTask()
        {
            // TaskRewardsShow stores the task on taskNext. CommitTask, OnTaskListUpdate and
            // OnReturnNormal clear it, so clearing it before the delay ends cancels the
            // confirmation.
            TaskInfo showTask = UIEventListener.Get(taskNext).parameter as TaskInfo;
            if (null == showTask)
            {
                return;
            }
            //提交任务
            if (showTask.TaskState == TaskStateType.UnTake)
            {
                GameCenter.taskMng.C2S_ReqAcceptTask(showTask.ID, showTask.Step);
                // Daily tasks keep the window open after the accept request, and UpdateSingleTask
                // then moves to the daily list once the task is in progress.
                if (showTask.TaskType != TaskType.Daily)
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.NONE);
                }
            }
            else if (showTask.TaskState == TaskStateType.Finished)
            {
                // The window stays open after a commit request; the server reply raises
                // AddNewTask, which CommitTask handles.
                GameCenter.taskMng.C2S_ReqCommitTask(showTask.ID, showTask.Step);
            }
            else
            {
                // A task that is already in progress needs no request, so confirming it only
                // closes the window.
                GameCenter.uIMng.SwitchToUI(GUIType.NONE);
            }
        }

        /// <summary>
        /// Runs when the task manager changes one task. It reads CurTarget.Type, so it expects a
        /// target to be set.
        /// </summary>
        void UpdateSingleTask(TaskInfo task)
        {
            //更新新的每日任务列表
            if (task.TaskType == TaskType.Daily && task.TaskState == TaskStateType.Process)
            {
                // This goes through SortState, so it redraws right away and the story-task check
                // below can still redraw again.
                SortState = SortStateType.DAILYTASKS;
            }
            //是否同类型任务
            if (task.TaskType == TaskType.Main || task.TaskType == TaskType.Branch || task.TaskType == TaskType.CampReward ||
                task.TaskType == TaskType.Dart || task.TaskType == TaskType.MoveSand || task.TaskType == TaskType.RunCircle ||
                task.TaskType == TaskType.CountryDaily || task.TaskType == TaskType.CountryDailyProtect || task.TaskType == TaskType.MagicRing)
            {
                //判断是否都已经完成
                if (GameCenter.taskMng.IsTaskEnded(task.ID, task.TaskType))
                {
                    // Once a story-type task has ended, the window returns to the greeting if this
                    // NPC still has tasks, and closes if it has none.
                    List<TaskInfo> gList = GameCenter.taskMng.GetNPCTaskList(CurTarget.Type);
                    if (gList.Count != 0)
                    {
                        SortState = SortStateType.CONVENTIONAL;
                    }
                    else
                    {
                        GameCenter.uIMng.SwitchToUI(GUIType.NONE);
                    }
                }
                else
                {
                    // A story-type task that has not ended shows its dialogue again from the first
                    // page.
                    ViewTaskDescription(task);
                }
            }
        }

        void OnClickBtnRetrun(GameObject games)
        {
            SortState = SortStateType.DAILYTASKS;
        }

        /// <summary>
        /// Stops the countdown and drops the pending task so a delayed ConfirmTask does nothing. It
        /// then returns to the greeting, or closes when the window opened straight into a single
        /// task.
        /// </summary>
        void OnReturnNormal(GameObject games)
        {
            CloseCountDown(0);
            UIEventListener.Get(taskNext).parameter = null;
            if (isOnlyOneTask == false)
            {
                SortState = SortStateType.CONVENTIONAL;
                npcTextTypewriterEffect.ResetToBeginning();
            }
            else
            {
                GameCenter.uIMng.SwitchToUI(GUIType.NONE);
            }
        }

        void OnClickTaskItem(GameObject games)
        {
            TaskInfo showTask = UIEventListener.Get(games).parameter as TaskInfo;
            // The field is written directly, not through SortState, so Show receives the clicked
            // task that TaskShow stored as the parameter.
            sortState = SortStateType.TASKDESCRIPTION;
            Show(showTask);
        }

        void OnClickFunctionGame(GameObject games)
        {
            // The parameter is an int that ShowFirst stored, either a function id from the NPC
            // config or taskTip. Ids that no case lists do nothing.
            int function = (int)games.GetComponent<UIEventListener>().parameter;
            switch (function)
            {
                // 剧情
                case 0:
                    SortState = SortStateType.STORYTASKS;
                    break;
                // 商店
                case 1:
                    GameCenter.uIMng.SwitchToUI(GUIType.STORE);
                    break;
                // 强化
                case 2:
                    GameCenter.uIMng.SwitchToUI(GUIType.STRENGTHEN);
                    break;
                case 3:
                    break;
                case 4:
                    GameCenter.uIMng.SwitchToUI(GUIType.SKILL);
                    break;
                case 5:
                    GameCenter.uIMng.SwitchToUI(GUIType.AUCTION);
                    break;
                case 6:
                    GameCenter.uIMng.SwitchToUI(GUIType.ARENE);
                    break;
                case 7:
                    break;
                case 8:
                    break;
                case 9:
                    break;
                case 10:
                    break;
                case 11:
                    // A player without a guild gets message text 113, or an empty message if that
                    // text is missing, and the window stays open.
                    if (GameCenter.mainPlayerMng.MainPlayerInfo.GuildName == string.Empty)
                    {
                        TextReplaceConfigRef textRef = ConfigMng.Instance.GetTextReplaceConfigRef(113);
                        GameCenter.messageMng.AddClientMsg(textRef != null ? textRef.textReplace : string.Empty);
                        return;
                    }
                    GameCenter.uIMng.SwitchToUI(GUIType.GUILDMAIN);
                    break;
                case 12:
                    break;
                case 13:
                    GameCenter.uIMng.SwitchToUI(GUIType.PREVIEW_MAIN);
                    break;
                case 14:
                    GameCenter.uIMng.SwitchToUI(GUIType.GROWUP);
                    break;
                case 15:
                    break;
                case 16:
                    break;
                case 17:
                    break;
                case 18:
                    break;
                case 19:
                    break;
                case 20:
                    break;
                case 21:
                    break;
                case 23:
                    SortState = SortStateType.DAILYTASKS;
                    break;
                case 25:
                    break;
                case 27:
                    GameCenter.uIMng.SwitchToUI(GUIType.GUILDCREATE);
                    break;
                case 28:
                    GameCenter.uIMng.SwitchToUI(GUIType.GUILDLIST);
                    break;
                case 29:
                    break;
                case 30:
                    break;
                case 31:
                    break;
                case 32:
                    GameCenter.uIMng.GenGUI(GUIType.MOVESAND, true);
                    break;
                case 33:
                    GameCenter.uIMng.SwitchToUI(GUIType.PRIVATEBOSS);
                    break;
                case 34:
                    GameCenter.uIMng.SwitchToUI(GUIType.COUNTRYENTOURAGEWND);
                    break;
                case 40:
                    GameCenter.commonRewardMng.C2S_AskInTestReward();
                    break;
                case 41:
                    GameCenter.uIMng.SwitchToUI(GUIType.CROSSSERVERMALL);
                    break;
                // 大秘境
                case 42:
                    // If the function is not open yet, message 163 is shown; if it is open, team
                    // members with a team target go to the team window and everyone else to the
                    // activity window.
                    if (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.BigRift))
                    {
                        if(GameCenter.teamMng.isInTeam && GameCenter.teamMng.TeamTargetID > 0)
                        {
                            GameCenter.uIMng.SwitchToUI(GUIType.BIGRIFTTEAMWND);
                        }
                        else
                        {
                            GameCenter.uIMng.SwitchToUI(GUIType.RIFTACTWND);
                        }
                        break;
                    }
                    else
                    {
                        GameCenter.messageMng.AddClientMsg(163);
                    }
                    break;
                case 43:
                    GameCenter.uIMng.SwitchToUI(GUIType.HEROEXPEDITION);
                    break;
                case 44:
                    GameCenter.uIMng.SwitchToUI(GUIType.CITYEXPWND);
                    break;
            }
        }

        /// <summary>
        /// Moves to the next page, or to the reward panel after the last one. ViewTaskDescription
        /// shows page 0 and calls this at once, so "A|B|C" ends up showing "B", and a single-page
        /// text goes straight to rewards.
        /// </summary>
        void OnClickTaskTalkNext(TaskInfo task)
        {
            taskTalkNext++;
            if (taskTalkNext >= taskTalkTotal)
            {
                sortState = SortStateType.TASKREWARDS;
                Show(task);
            }
            else
            {
                //用户判断是接取任务还是提交任务
                if (task.TaskState == TaskStateType.UnTake)
                {
                    // An in-progress task matches neither branch, so its text stays on the page
                    // already shown.
                    NPCText = task.TakeFromNPCDialogText;
                }
                else if (task.TaskState == TaskStateType.Finished)
                {
                    NPCText = task.CommitToNPCDialogText;
                }
            }
        }


        /// <summary>
        /// Handles AddNewTask. Clearing the taskNext listener first stops any pending confirmation
        /// from acting on the previous task.
        /// </summary>
        void CommitTask(TaskInfo task)
        {
            // An untaken task from another NPC, or a finished task committed to another NPC,
            // closes the window because this NPC has nothing more to show.
            UIEventListener.Get(taskNext).onClick = null;
            UIEventListener.Get(taskNext).parameter = null;
            //当任务都没有接取时
            if (task.TaskState == TaskStateType.UnTake)
            {
                if (task.TakeFromNPCID != CurTarget.Type)
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.NONE);
                    return;
                }
            }
            else if (task.TaskState == TaskStateType.Finished)
            {
                //当任务有进行中但是下一类型任务不是该npc时
                if (task.CommitNPCID != CurTarget.Type)
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.NONE);
                    return;
                }
            }
            // Daily tasks always close the window here, before the type switch.
            if (task == null || task.TaskType == TaskType.Daily)
            {
                GameCenter.uIMng.SwitchToUI(GUIType.NONE);
                return;
            }
		// Offer sets FORTHETASK, which Show leaves unchanged; Guild keeps the current view; Main
		// and Branch return to the story list; every other type closes the window.
		switch(task.TaskType)
		{
			case TaskType.Offer:
					SortState = SortStateType.FORTHETASK;
					break;
            case TaskType.Guild:
					break;
			case TaskType.Branch:
					SortState = SortStateType.STORYTASKS;
					break;
			case TaskType.Main:
					SortState = SortStateType.STORYTASKS;
					break;
			case TaskType.MoveSand:
					GameCenter.uIMng.SwitchToUI(GUIType.NONE);
					break;
			case TaskType.RunCircle:
					GameCenter.uIMng.SwitchToUI(GUIType.NONE);
					break;
			case TaskType.Grow:
					GameCenter.uIMng.SwitchToUI(GUIType.NONE);
					break;
			default:
				GameCenter.uIMng.SwitchToUI(GUIType.NONE);
					break;
		}
		}
        /// <summary>
        /// The getter returns the sprite name currently set on npcTip.
        /// </summary>
        protected string NPCSprite
        {
            get
            {
                return npcTip.spriteName;
            }
            set
            {
                // Empty names are ignored. Otherwise the sprite is shown from the icon atlas at
                // its pixel-perfect size.
                if (value != string.Empty)
                {
                    npcTip.atlas = iCon;
                    npcTip.spriteName = value;
                    npcTip.MakePixelPerfect();
                    // The scale is divided by 0.9 and then by 0.8, so it grows about 1.39 times;
                    // for example, a scale of 1 becomes about 1.389.
                    float oldX = npcTip.transform.localScale.x / 0.9f / 0.8f;
                    float oldY = npcTip.transform.localScale.y / 0.9f / 0.8f;
                    npcTip.transform.localScale = new Vector3(oldX, oldY, npcTip.transform.localScale.z);
                }
            }
        }

        /// <summary>
        /// Write-only; the value must not be null because it is split into pages.
        /// </summary>
        protected string NPCText
        {
            set
            {
                if(npcText != null && !npcText.gameObject.activeSelf)
                {
                    npcText.gameObject.SetActive(true);
                }
                // The page count is stored for OnClickTaskTalkNext. An empty string gives one
                // empty page, and text with no '|' gives one page.
                string[] npcTalkText = value.Split('|');
                taskTalkTotal = npcTalkText.Length;
                // If the current page index is past the last page, the label keeps its old text.
                if (taskTalkTotal > taskTalkNext && npcText != null)
                {
                    npcText.text = "[b]" + npcTalkText[taskTalkNext];
                }
            }
        }

        /// <summary>
        /// Any list update cancels the pending task on taskNext; only daily updates redraw, and
        /// they redraw into the daily list.
        /// </summary>
        void OnTaskListUpdate(TaskDataType dataType, TaskType type)
        {

            UIEventListener.Get(taskNext).onClick = null;
            UIEventListener.Get(taskNext).parameter = null;
            if (type == TaskType.Daily)
            {
                SortState = SortStateType.DAILYTASKS;
            }
        }

        void Show(TaskInfo task = null)
        {

            // STORYTASKS and DAILYTASKS both go through TaskShow. The daily view hides the
            // function panel and the NPC text. FORTHETASK changes nothing on screen.
            switch (sortState)
            {
                case SortStateType.CONVENTIONAL:
                    gameFuction.SetActive(true);
                    gameTask.SetActive(true);
                    gameTaskReward.SetActive(false);
                    returnBtn.SetActive(false);
                    taskNext.SetActive(false);
                    ShowFirst();
                    break;
                case SortStateType.STORYTASKS:
                    gameFuction.SetActive(true);
                    gameTask.SetActive(true);
                    gameTaskReward.SetActive(false);
                    npcText.gameObject.SetActive(true);
                    taskNext.SetActive(false);
                    returnBtn.SetActive(false);
                    TaskShow(sortState);
                    break;
                case SortStateType.DAILYTASKS:
                    gameFuction.SetActive(false);
                    gameTask.SetActive(true);
                    gameTaskReward.SetActive(false);
                    npcText.gameObject.SetActive(false);
                    taskNext.SetActive(false);
                    returnBtn.SetActive(false);
                    TaskShow(sortState);
                    break;
                case SortStateType.FORTHETASK:
                    break;
                case SortStateType.TASKREWARDS:

                    if (null != gameFuction)
                    {
                        gameFuction.SetActive(false);
                    }
                    if (null != gameTask)
                    {
                        gameTask.SetActive(false);
                    }
                    if (null != gameTaskReward)
                    {
                        gameTaskReward.SetActive(true);
                    }
                    // TASKREWARDS needs a non-null task. An unfinished daily task hides the
                    // confirm and return buttons, so the player can only leave by other means.
                    if (task.TaskType == TaskType.Daily && task.TaskState != TaskStateType.Finished)
                    {
                        taskNext.SetActive(false);
                        returnBtn.SetActive(false);
                    }
                    else
                    {
                        if (null != returnBtn)
                        {
                            returnBtn.SetActive(true);
                        }
                        if (null != taskNext)
                        {
                            taskNext.SetActive(true);
                        }
                    }
                    TaskRewardsShow(task);
                    break;
                case SortStateType.TASKDESCRIPTION:
                    gameFuction.SetActive(false);
                    gameTask.SetActive(false);
                    gameTaskReward.SetActive(false);
                    npcText.gameObject.SetActive(true);
                    taskNext.SetActive(false);
                    returnBtn.SetActive(false);
                    ViewTaskDescription(task);
                    break;
            }
        }

        /// <summary>
        /// Shows the reward panel for a task and starts the auto-confirm countdown.
        /// </summary>
        void TaskRewardsShow(TaskInfo task)
        {
            //日常任务未完成时不设置接取和提交按钮
            if (task.TaskType != TaskType.Daily || task.TaskState == TaskStateType.Finished)
            {
                if (null != reciveLab)
                {
                    reciveLab.SetActive(task.TaskState == TaskStateType.UnTake);
                }
                else
                {
                    // When reciveLab is not assigned, the method stops here, so no rewards are
                    // listed and no countdown starts.
                    return;
                }
                sureLab.SetActive(task.TaskState == TaskStateType.Process);
                finishLab.SetActive(task.TaskState == TaskStateType.Finished);
                // The confirm button gets the task that ConfirmTask later reads; the return button
                // goes back through OnReturnNormal.
                UIEventListener.Get(taskNext).onClick = OnClickTaskCallC2S;
                UIEventListener.Get(taskNext).parameter = task;
                UIEventListener.Get(returnBtn).onClick = OnReturnNormal;
            }


            coinRewardLab.text = "[b]" + task.RewardCoin.ToString();
            expRewardLab.text = "[b]" + task.RewardExp.ToString();
            npcName.gameObject.SetActive(true);
            npcText.gameObject.SetActive(true);
            finishObj.SetActive(task.TaskState == TaskStateType.Finished);

            goalLab.gameObject.SetActive(true);
            goalLab.text = "[b]" + task.TaskGoalText;
            goalLabTypewriterEffect.ResetToBeginning();
            ItemValue itemVal = null;
            // Every existing slot is hidden first, so slots left over from a longer earlier reward
            // list disappear. The keys are always 0..Count-1 because slots are added in that
            // order.
            for (int i = 0; i < allitems.Count; i++)
            {
                if(allitems[i] != null)
                    allitems[i].gameObject.SetActive(false);
            }
            int j = 0;
            for (int i = 0; i < task.RewardList.Count; i++)
            {
                itemVal = task.RewardList[i];
                EquipmentInfo newEquip = new EquipmentInfo(itemVal.eid, itemVal.count, EquipmentBelongTo.PREVIEW);
                EquipmentRef baseTmp = ConfigMng.Instance.GetEquipmentRef(newEquip.EID);
                if (newEquip != null && baseTmp != null)
                {
                    // Only rewards for the player's profession, or for profession 0, are shown.
                    // Example: rewards [other-profession item, any-profession item] put the second
                    // item in slot 0, because j counts only the rewards shown.
                    if (baseTmp.req_prof == GameCenter.mainPlayerMng.MainPlayerInfo.Prof || baseTmp.req_prof == 0)
                    {
                        // A slot is spawned only the first time it is needed; after that the same
                        // widget is refilled.
                        if (!allitems.ContainsKey(j))
                        {
                            allitems[j] = GameCenter.spawner.SpawnItemUI(taskReward, j, null);
                            allitems[j].FillInfo(newEquip);
                        }
                        else
                        {
                            allitems[j].FillInfo(newEquip);
                        }
                        allitems[j].gameObject.SetActive(true);
                        j++;
                    }
                }
            }
            // The countdown starts with its label hidden; Update shows the label from 6 seconds
            // down.
            timeLeftLab.gameObject.SetActive(false);
            isOnTaskCountDown = true;
            curTaskCountDownTime = 10;
        }

        /// <summary>
        /// 收到任务提交回复自动打开一新手指引 导致被动关闭的情况下 倒计时仍然会进行
        /// </summary>
        void CloseCountDown(int _id)
        {
            // _id is ignored; the int parameter only lets this method subscribe to DoGuide, and
            // OnReturnNormal passes 0.
            isOnTaskCountDown = false;
            curTaskCountDownTime = 10;
        }


        /// <summary>
        /// Collects this NPC's tasks for the story or daily list. It reads CurTarget.Type, so a
        /// target must be set.
        /// </summary>
        void TaskShow(SortStateType sortType)
        {
            List<TaskInfo> taskList = new List<TaskInfo>();
            List<TaskInfo> npcTasks = GameCenter.taskMng.GetNPCTaskList(CurTarget.Type);
            // With no tasks the task panel is hidden, and the loop below adds nothing.
            if (npcTasks.Count == 0)
            {
                gameTask.SetActive(false);
            }
            foreach (TaskInfo item in npcTasks)
            {
                if (sortType == SortStateType.STORYTASKS)
                {
                    // The story list takes story-type tasks and finished daily tasks, so those
                    // finished daily tasks can be handed in here. Grow is not included, although
                    // ShowFirst counts it.
                    if (item.TaskType == TaskType.Main || item.TaskType == TaskType.Branch || item.TaskType == TaskType.CampReward ||
                        item.TaskType == TaskType.Dart || item.TaskType == TaskType.MoveSand || item.TaskType == TaskType.RunCircle ||
                        item.TaskType == TaskType.CountryDaily || item.TaskType == TaskType.CountryDailyProtect || item.TaskType == TaskType.MagicRing)
                    {
                        taskList.Add(item);
                    }
                    else if (item.TaskType == TaskType.Daily && item.TaskState == TaskStateType.Finished)
                    {
                        taskList.Add(item);
                    }
                }
                else if (sortType == SortStateType.DAILYTASKS)
                {
                    if (item.TaskType == TaskType.Daily && item.TaskState == TaskStateType.UnTake)
                    {
                        taskList.Add(item);
                    }
                }
                // Collection stops once a fourth task has been added; only as many as there are
                // slots are shown, three by default.
                if (taskList.Count > 3)
                {
                    break;
                }
            }

            int count = this.tasks.Length;
            // A single task, on an NPC whose two functions both equal the STORYTASKS value, skips
            // the list and opens its dialogue directly.
            if (taskList.Count == 1 && CurTarget.Function == (int)SortStateType.STORYTASKS && CurTarget.FunctionNext == (int)SortStateType.STORYTASKS)
            {
                isOnlyOneTask = true;
                sortState = SortStateType.TASKDESCRIPTION;
                Show(taskList[0]);
            }
            else
            {
                for (int i = 0; i < count; i++)
                {
                    if (taskList.Count > i)
                    {
                        tasks[i].Task = taskList[i];
                        UIEventListener.Get(tasks[i].gameObject).onClick = OnClickTaskItem;
                        UIEventListener.Get(tasks[i].gameObject).parameter = taskList[i];
                    }
                    else
                    {
                        tasks[i].Task = null;
                    }
                }
            }
        }

        /// <summary>
        /// Restarts the dialogue of a task at page 0 and then moves to the next page.
        /// </summary>
        void ViewTaskDescription(TaskInfo task)
        {
            taskTalkNext = 0;
            npcTextTypewriterEffect.ResetToBeginning();
            // Untaken and in-progress tasks use the dialogue of the NPC that gives the task;
            // finished tasks use the dialogue of the NPC that takes the task in.
            if (task.TaskState == TaskStateType.UnTake || task.TaskState == TaskStateType.Process)
            {
                NPCText = task.TakeFromNPCDialogText;
                //显示相应npc的图标和名称
                if (task.TaskType == TaskType.Daily)
                {
                    NPCSprite = task.TakeFromNPCHeadIcon;
                    npcName.text = "[b]" + ConfigMng.Instance.GetNPCTypeRef(task.TakeFromNPCID).name;
                }
            }
            //发现当任务状态为任务进行中时由未接取点击过来的情况，任务状态会显示任务进行中 注：由站前npc任务列表点击进来不会出现该情况
            else
            {
                // For daily tasks, the icon and name come from the config of the NPC that takes
                // the task in, which may not be CurTarget.
                NPCText = task.CommitToNPCDialogText;
                if (task.TaskType == TaskType.Daily)
                {
                    NPCSprite = task.CommitNPCHeadIcon;
                    npcName.text = "[b]" + ConfigMng.Instance.GetNPCTypeRef(task.CommitNPCID).name;
                }
            }
            OnClickTaskTalkNext(task);
        }


        /// <summary>
        /// Draws the greeting view: the NPC talk, tip and name, then the function buttons.
        /// </summary>
        protected void ShowFirst()
        {
            npcText.gameObject.SetActive(true);
            npcText.text = "[b]" + CurTarget.Talk;
            // Only the sprite name changes here, so the tip is looked up in whatever atlas npcTip
            // already uses.
            npcTip.spriteName = CurTarget.Tip;
            npcTip.gameObject.SetActive(true);
            npcName.gameObject.SetActive(true);
            npcName.text = "[b]" + CurTarget.Name;

            // Ids in button order: the NPC's two functions, then taskTip if a task qualifies. With
            // the default two buttons, the taskTip entry at index 2 gets no button.
            List<int> npcFuncID = new List<int>();
            npcFuncID.Add(CurTarget.Function);
            npcFuncID.Add(CurTarget.FunctionNext);


            List<TaskInfo> tasks = GameCenter.taskMng.GetNPCTaskList(CurTarget.Type);
            if (tasks.Count == 0)
            {
                gameTask.SetActive(false);
            }
            foreach (TaskInfo item in tasks)
            {
                if (item.TaskType == TaskType.Main || item.TaskType == TaskType.Branch || item.TaskType == TaskType.Grow ||
                    item.TaskType == TaskType.CampReward || item.TaskType == TaskType.Dart || item.TaskType == TaskType.MoveSand ||
                    item.TaskType == TaskType.RunCircle || item.TaskType == TaskType.CountryDaily || item.TaskType == TaskType.CountryDailyProtect ||
                    item.TaskType == TaskType.MagicRing)
                {
                    // One qualifying task is enough, so the loop stops at the first one.
                    npcFuncID.Add(taskTip);
                    break;
                }
                else if (item.TaskType == TaskType.Daily && item.TaskState == TaskStateType.Finished)
                {
                    npcFuncID.Add(taskTip);
                    break;
                }
            }

            int count = func.Length;
            for (int i = 0; i < count; i++)
            {
                if (npcFuncID.Count <= i)
                {
                    func[i].SetActive(false);
                }
                else
                {
                    UIEventListener.Get(func[i]).onClick = OnClickFunctionGame;
                    func[i].GetComponent<UIEventListener>().parameter = npcFuncID[i];
                    // Every button gets the first function's name as its label.
                    func_lab[i].text = "[b]" + CurTarget.FunctionOneName;
                    // A function id equal to the STORYTASKS value hides its button and switches to
                    // the story list through SortState, which calls Show and redraws during this
                    // greeting pass.
                    if (npcFuncID[i] == (int)SortStateType.STORYTASKS)
                    {
                        func[i].SetActive(false);
                        SortState = SortStateType.STORYTASKS;
                    }
                    else
                    {
                        int level = GameCenter.curMainPlayer.Level;
                        // Each button appears only once the player reaches the level of its own
                        // function. An id that matches neither function, such as taskTip, keeps
                        // its current active state.
                        if (npcFuncID[i] == CurTarget.Function)
                        {
                            func[i].SetActive(level >= CurTarget.FunctionOneLevel);
                        }
                        else if (npcFuncID[i] == CurTarget.FunctionNext)
                        {
                            func[i].SetActive(level >= CurTarget.FunctionTwoLevel);
                        }
                    }
                }
            }

            // Opening the window stops the player's automatic walk toward a task target.
            if (GameCenter.curMainPlayer.CurFSMState == MainPlayer.EventType.TASK_PATH_FIND)
            {
                GameCenter.curMainPlayer.GoNormal();
            }
        }

        /// <summary>
        /// Returns every spawned reward widget to the spawner, then empties the map.
        /// </summary>
        void OnDestroy()
        {
            Dictionary<int, ItemUI>.Enumerator iter = allitems.GetEnumerator();
            while (iter.MoveNext())
            {
                GameCenter.spawner.DespawnItemUI(iter.Current.Value);
            }
            iter.Dispose();
            allitems.Clear();
        }
    }
