/*
 * A player actor driven by a four-state machine: manual, following a trace path, auto-fighting,
 * and following the escort cart. Every state can switch to every other state through one event
 * each. Each frame, Update advances the active state's action, which may push move and interaction
 * commands into commandMng, then ticks those commands and the move sender. The Go methods build
 * paths through PathFindUtility, cancel queued commands and send the state event. Movement start
 * and end are reported to mainPlayerMng, and death records the position and opens the death UI.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using fsm;

/// <summary>
/// 主角：接受玩家的操作和自动行为（寻路追踪、自动战斗、跟随镖车），用指令队列执行移动和交互，
/// 移动时把路径发给服务器。
/// </summary>
public class MainPlayer : PlayerBase
{
    public enum EventType
    {
        NORMAL = 1001,          //正常（手动操作）
        TASK_PATH_FIND = 1002,  //按追踪路径寻路
        AI_FIGHT = 1003,        //自动战斗
        ALONGDARK = 1004,       //跟随镖车
    }

    /// <summary>
    /// Created in Awake and ticked every frame in Update; the state actions check it before pushing
    /// new steps.
    /// </summary>
    [NonSerialized]
    public CommandMng commandMng = null;
    /// <summary>正在尝试释放的技能</summary>
    [NonSerialized]
    public AbilityInstance curTryUseAbility = null;
    /// <summary>当前目标改变</summary>
    public Action OnTargetChange;
    /// <summary>跟随镖车时离镖车多远开始跟上</summary>
    public float dartFollowDistance = 3f;
    /// <summary>能开始跟随镖车的最远距离</summary>
    public float dartStartDistance = 15f;

    protected InteractiveObject curTarget;
    /// <summary>
    /// Mirrors the active state; each state's onEnter sets it, and the Go methods compare against
    /// it to avoid resending events.
    /// </summary>
    protected EventType curFSMState = EventType.NORMAL;
    protected State taskPathFind;
    protected State aiFight;
    protected State alongDart;

    public new MainPlayerInfo actorInfo
    {
        get { return base.actorInfo as MainPlayerInfo; }
        set { base.actorInfo = value; }
    }

    public EventType CurFSMState { get { return curFSMState; } }

    public InteractiveObject CurTarget
    {
        get { return curTarget; }
        set
        {
            // Assigning the same target again does not raise OnTargetChange.
            if (curTarget == value) return;
            curTarget = value;
            if (OnTargetChange != null) OnTargetChange();
        }
    }

    /// <summary>
    /// 建主角的物体（没有模型加载，占位物体直接 Init）并设为当前主角
    /// </summary>
    public static MainPlayer CreateDummy(MainPlayerInfo _info)
    {
        // The "Player" tag and the GameCenter reference are set before returning, so other code
        // can find this actor right away.
        MainPlayer player = CreateDummy<MainPlayer>(_info);
        player.gameObject.tag = "Player";
        GameCenter.curMainPlayer = player;
        return player;
    }

    protected new void Awake()
    {
        base.Awake();
        typeID = ObjectType.Player;
        // Built in Awake so it exists before the first Update ticks it.
        commandMng = new CommandMng(this);
    }

    protected override void Init()
    {
        base.Init();
        // The state machine is started only after base initialisation, entering normal.
        stateMachine.Start();
    }

    protected void Update()
    {
        // The state action runs before the command tick, so a command pushed this frame starts at
        // once, and the move tick sends the result.
        stateMachine.Update();
        commandMng.Tick();
        if (GameCenter.mainPlayerMng != null) GameCenter.mainPlayerMng.C2S_TickMove();
    }

    protected override void InitStateMachine()
    {
        normal = new State("normal", stateMachine);
        normal.onEnter += (f, t, e) => { curFSMState = EventType.NORMAL; };
        taskPathFind = new State("taskPathFind", stateMachine);
        taskPathFind.onEnter += (f, t, e) => { curFSMState = EventType.TASK_PATH_FIND; };
        taskPathFind.onAction += UpdateTaskPathFind;
        aiFight = new State("aiFight", stateMachine);
        aiFight.onEnter += (f, t, e) => { curFSMState = EventType.AI_FIGHT; if (bjv != null) bjv.SetInCombat(true); };
        aiFight.onExit += (f, t, e) => { if (bjv != null) bjv.SetInCombat(false); };
        aiFight.onAction += UpdateAiFight;
        alongDart = new State("alongDart", stateMachine);
        alongDart.onEnter += (f, t, e) => { curFSMState = EventType.ALONGDARK; };
        alongDart.onAction += UpdateAlongDart;

        // The two arrays must stay index-aligned: states[i] is reached by events[i].
        State[] all = { normal, taskPathFind, aiFight, alongDart };
        EventType[] events = { EventType.NORMAL, EventType.TASK_PATH_FIND, EventType.AI_FIGHT, EventType.ALONGDARK };
        for (int i = 0; i < all.Length; i++)
        {
            for (int j = 0; j < all.Length; j++)
            {
                // Every state gets a transition to every state, itself included, for 4 × 4 = 16
                // transitions, so any of the four event ids switches from anywhere.
                all[i].Add<EventTransition>(all[j], (int)events[j]);
            }
        }
        stateMachine.initState = normal;
    }

    #region 行为切换
    public void GoNormal()
    {
        if (curFSMState != EventType.NORMAL) stateMachine.Send((int)EventType.NORMAL);
    }

    /// <summary>
    /// 沿 PathFindUtility 里的追踪路径寻路
    /// </summary>
    public void GoTrace()
    {
        // Queued commands are dropped first, so steps from an earlier path or fight do not run
        // inside the new trace.
        CancelCommands();
        if (PathFindUtility.RestPathCount == 0)
        {
            GoNormal();
            return;
        }
        // While already tracing, no event is sent; UpdateTaskPathFind simply pops the new path on
        // its next step.
        if (curFSMState == EventType.TASK_PATH_FIND) return;
        stateMachine.Send((int)EventType.TASK_PATH_FIND);
    }

    /// <summary>
    /// 追踪任务：生成任务路径并开始寻路，没有路径时返回false
    /// </summary>
    public bool GoTraceTask(TaskInfo _info)
    {
        if (_info == null) return false;
        PathFindUtility.BuildCurFocusTaskPath(_info);
        // With no path to follow, returns false and leaves the state unchanged.
        if (PathFindUtility.RestPathCount == 0) return false;
        GoTrace();
        return true;
    }

    public void GoTraceNPC(int _npcType)
    {
        PathFindUtility.TraceToNpc(_npcType);
        GoTrace();
    }

    public void GoTraceWildBoss(int _bossID)
    {
        PathFindUtility.TraceWildBoss(_bossID);
        GoTrace();
    }

    /// <summary>
    /// 走到某场景的某位置（跨场景时先经传送点）
    /// </summary>
    public void GoToScene(int _sceneID, Vector3 _pos)
    {
        TraceToScenePos(_sceneID, _pos, ActionTypeAfterReach.None);
    }

    public void TraceToScenePos(int _sceneID, Vector3 _pos, ActionTypeAfterReach _action)
    {
        // If the task-path builder fails, the scene-only fallback is used, and it does not carry
        // _action.
        if (PathFindUtility.BuildCurFocusTaskPath(_sceneID, _pos, _action))
        {
            GoTrace();
        }
        else
        {
            PathFindUtility.TraceToScene(_sceneID, _pos);
            GoTrace();
        }
    }

    public void TraceToArchaeologyPos(int _sceneID, Vector3 _pos, ActionTypeAfterReach _action)
    {
        TraceToScenePos(_sceneID, _pos, _action);
    }

    public void TraceToScene(int _sceneID)
    {
        PathFindUtility.TraceToScene(_sceneID);
        GoTrace();
    }

    public void TraceToAbyssBox()
    {
        // Does nothing without a current stage or box manager.
        if (GameCenter.curGameStage == null || GameCenter.abyssBoxMng == null) return;
        GoToScene(GameCenter.curGameStage.SceneID, GameCenter.abyssBoxMng.BoxPosition);
    }

    /// <summary>
    /// 请求跨场景传送（打开传送读条）
    /// </summary>
    public void C2C_ReadTheArticle(int _sceneID)
    {
        if (GameCenter.crossMapDeliverMng != null) GameCenter.crossMapDeliverMng.C2C_ReadTheArticle(_sceneID);
    }

    public void GoAutoFight()
    {
        CancelCommands();
        if (curFSMState != EventType.AI_FIGHT) stateMachine.Send((int)EventType.AI_FIGHT);
    }

    /// <summary>
    /// 在副本里完成任务：自动战斗
    /// </summary>
    public void GoCompleteTask()
    {
        GoAutoFight();
    }

    /// <summary>
    /// 镖车在附近时开始跟随镖车，返回是否开始
    /// </summary>
    public bool GoDarkALong()
    {
        if (GameCenter.dartMng == null) return false;
        Vector3 delta = GameCenter.dartMng.newDartPos - transform.position;
        delta.y = 0;
        // Height is ignored. With dartStartDistance 15, the cart must be within a squared distance
        // of 225 to start following.
        if (delta.sqrMagnitude > dartStartDistance * dartStartDistance) return false;
        CancelCommands();
        stateMachine.Send((int)EventType.ALONGDARK);
        return true;
    }

    /// <summary>
    /// 停止当前的自动行为，回到手动
    /// </summary>
    public void StopCurAction()
    {
        // Commands are cleared and the current move stopped before switching state, so nothing
        // resumes after the switch.
        CancelCommands();
        StopMovingTo();
        GoNormal();
    }

    public void StopForCheckMsg()
    {
        StopCurAction();
    }

    public void StopMovingTowards()
    {
        StopMovingTo();
    }

    public void CancelCommands()
    {
        commandMng.CancelCommands();
    }
    #endregion

    #region 状态更新
    protected void UpdateTaskPathFind(State _state)
    {
        // The next step is taken only once the previous step's commands are done and the player
        // has stopped.
        if (commandMng.HasCommand() || IsMoving) return;
        TaskSinglePath step = PathFindUtility.PopTaskPath();
        if (step == null)
        {
            GoNormal();
            return;
        }
        if (!step.TryGenTarget())
        {
            // The target is not in this scene yet (scene change pending); wait for it.
            PathFindUtility.RePushCurTaskPath();
            return;
        }
        if (step.target != null)
        {
            Command_MoveTo move = new Command_MoveTo();
            move.destPos = step.target.transform.position;
            // Fly points need exact arrival (0) to trigger, while other targets accept being
            // within 0.9.
            move.maxDistance = step.targetType == ObjectType.FlyPoint ? 0f : 0.9f;
            commandMng.PushCommand(move);
            // Pushed after the move so the interaction runs on arrival.
            CommandTriggerTaskTarget trigger = new CommandTriggerTaskTarget();
            trigger.target = step.target;
            commandMng.PushCommand(trigger);
        }
        else
        {
            Command_MoveTo move = new Command_MoveTo();
            move.destPos = step.targetPos;
            move.maxDistance = 0.5f;
            commandMng.PushCommand(move);
            // A position step with no follow-up action only walks there.
            if (step.actionTypeAfterReach != ActionTypeAfterReach.None)
            {
                CommandNoBodyTarget reach = new CommandNoBodyTarget();
                reach.curAction = step.actionTypeAfterReach;
                reach.reachPosition = step.targetPos;
                commandMng.PushCommand(reach);
            }
        }
    }

    /// <summary>
    /// 自动战斗：目标死了或没有时找最近的怪，走过去
    /// </summary>
    protected void UpdateAiFight(State _state)
    {
        if (isDead || GameCenter.curGameStage == null) return;
        Actor target = curTarget as Actor;
        // A target is picked again only when the current one is missing, dead or not an Actor, so
        // a live target is kept even if another mob is closer.
        if (target == null || target.isDead)
        {
            Monster nearest = null;
            float best = float.MaxValue;
            foreach (Monster mob in GameStageUtility.GetMobs(GameCenter.curGameStage))
            {
                if (mob == null || mob.isDead) continue;
                // Squared distances rank mobs the same as real distances without a square root.
                float d = (mob.transform.position - transform.position).sqrMagnitude;
                if (d < best)
                {
                    best = d;
                    nearest = mob;
                }
            }
            // Going through the property raises OnTargetChange, including when it is set to null
            // because no mob is left.
            CurTarget = nearest;
            if (nearest == null) return;
        }
        if (!commandMng.HasCommand() && !IsMoving)
        {
            // Attack range is capped at 100 and defaults to 2 without info. For example,
            // AttackDistance 5 moves the player when the horizontal squared distance exceeds 25
            // and stops within 5.
            float dis = actorInfo == null ? 2f : Mathf.Min(actorInfo.AttackDistance, 100f);
            Vector3 delta = curTarget.transform.position - transform.position;
            delta.y = 0;
            if (delta.sqrMagnitude > dis * dis)
            {
                Command_MoveTo move = new Command_MoveTo();
                move.destPos = curTarget.transform.position;
                move.maxDistance = dis;
                commandMng.PushCommand(move);
            }
            else
            {
                // In range, it only turns to face the target; no ability is triggered here.
                FaceTo(curTarget.transform.position);
            }
        }
    }

    protected void UpdateAlongDart(State _state)
    {
        if (GameCenter.dartMng == null) return;
        Vector3 dest = GameCenter.dartMng.newDartPos;
        Vector3 delta = dest - transform.position;
        delta.y = 0;
        // With dartFollowDistance 3, following starts beyond 3 horizontal units and stops within
        // 1.5.
        if (delta.sqrMagnitude > dartFollowDistance * dartFollowDistance && !IsMoving)
        {
            MoveTo(dest, dartFollowDistance * 0.5f);
        }
    }
    #endregion

    /// <summary>
    /// 开始移动时把路径发给服务器
    /// </summary>
    protected override void MoveStarted()
    {
        base.MoveStarted();
        if (GameCenter.mainPlayerMng != null && moveFSM != null && moveFSM.path != null)
        {
            // The full path is sent with the moving flag true, along with the current yaw in whole
            // degrees.
            GameCenter.mainPlayerMng.C2S_Move(ObjectType.Player, id, transform.position, moveFSM.path.ToArray(), true, (int)transform.localEulerAngles.y);
        }
    }

    protected override void MoveEnded()
    {
        base.MoveEnded();
        if (GameCenter.mainPlayerMng != null)
        {
            // The stop message carries no path and the moving flag false, so the server gets the
            // final position.
            GameCenter.mainPlayerMng.C2S_Move(ObjectType.Player, id, transform.position, null, false, (int)transform.localEulerAngles.y);
        }
    }

    /// <summary>
    /// 主角死去(_notify，不是建出来就已死)：记下死亡位置(自动复活后寻路回去)，打开死亡界面；这里不等死亡动画，界面随即显示
    /// </summary>
    public override void Dead(bool _playAnim, bool _notify)
    {
        base.Dead(_playAnim, _notify);
        // When _notify is false, no position is recorded and no UI opens.
        if (!_notify) return;
        GameCenter.rebornMng.CurPlayerPos = transform.position;
        GameCenter.uIMng.GenGUI(GUIType.DEADWND, true);
        // Called right away rather than after the animation, so listeners run in the same frame as
        // the death.
        if (GameCenter.rebornMng.OnPlayDeadAniOver != null) GameCenter.rebornMng.OnPlayDeadAniOver();
    }
}
