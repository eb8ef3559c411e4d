/*
 * Base for actors that have a model, movement and animation. Awake builds the logic state machine
 * and calls Regist. Once the model exists, Init collects the renderer, animation, effect, move and
 * head text components, and InitAnimation hands the effect and move components to the animation
 * machine and starts it. Move events from ActorMoveFSM flow through MoveStarted and MoveEnded into
 * the animation machine and OnMoveStart. Health updates from ActorInfo drive Dead and revival.
 * CreateDummy builds an actor with no model load and runs Init at once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using fsm;

/// <summary>
/// 有模型、动画、移动和状态机的角色（玩家、怪物、NPC、随从、宠物的基类）。
/// 模型加载好后由子类调用 Init，找到模型上的渲染、动画、特效组件。
/// </summary>
public class SmartActor : Actor
{
    protected ActorInfo actorInfo_;
    protected bool inited_ = false;
    protected bool isDownloading_ = false;
    protected AssetMng.DownloadID pendingDownload;
    /// <summary>模型根节点（动画所在的物体）</summary>
    protected Transform animationRoot;
    protected SmartActorRendererCtrl rendererCtrl;
    protected FXCtrl fxCtrl;
    protected SmartActorAnimFSM bjv;
    [NonSerialized]
    public HeadTextCtrl headTextCtrl;
    [NonSerialized]
    public ActorMoveFSM moveFSM;
    protected StateMachine stateMachine = new StateMachine();
    protected State normal;

    public float curMoveSpeed = 0f;
    protected float curRealSpeed = 0f;
    public int curMp = 0;
    /// <summary>硬直中（不能放技能）</summary>
    public bool isRigidity = false;
    protected bool isProtecting = false;
    /// <summary>移动状态变化(true开始移动,false停下)</summary>
    public Action<bool> OnMoveStart;
    public Action<SmartActor> OnDeadEvent;

    public virtual ActorInfo actorInfo
    {
        get { return actorInfo_; }
        set
        {
            // Moving the handler from the old info to the new one leaves exactly one subscription
            // after each assignment.
            if (actorInfo_ != null) actorInfo_.OnBaseUpdate -= OnBaseValueUpdate;
            actorInfo_ = value;
            if (actorInfo_ != null) actorInfo_.OnBaseUpdate += OnBaseValueUpdate;
        }
    }

    /// <summary>
    /// Reads 0 while no info is set.
    /// </summary>
    public int Camp { get { return actorInfo == null ? 0 : actorInfo.Camp; } }
    /// <summary>蓄力保护中</summary>
    public bool IsProtecting { get { return isProtecting; } set { isProtecting = value; } }
    public float CurRealSpeed
    {
        get { return curRealSpeed; }
        set
        {
            curRealSpeed = value;
            if (moveFSM != null) moveFSM.speed = value;
            // Animation speed is the ratio to the model's base move speed: speed 6 with base 3
            // plays the move clip at 2x. A base of 0 or less skips this step.
            if (bjv != null && actorInfo != null && actorInfo.AnimationMoveSpeedBase > 0) bjv.SetMoveSpeed(value / actorInfo.AnimationMoveSpeedBase);
        }
    }

    protected void Awake()
    {
        InitStateMachine();
        Regist();
    }

    protected void OnDestroy()
    {
        UnRegist();
        RegistMoveEvent(false);
        // Drops the ActorInfo subscription so the info no longer calls into this destroyed actor.
        if (actorInfo_ != null) actorInfo_.OnBaseUpdate -= OnBaseValueUpdate;
    }

    /// <summary>
    /// 建场景角色的物体（没有模型加载，占位物体直接 Init）：带移动组件，站在服务器位置，登记到当前阶段
    /// </summary>
    public static T CreateDummy<T>(ActorInfo _info) where T : SmartActor
    {
        T actor = Create<T>(_info.ServerInstanceID, _info.ServerPos);
        SmartActor smart = actor;
        smart.actorInfo = _info; // nothing loads later, so the actor is no placeholder: commands on it (talking to an NPC) run
        // moveFSM is set before CurRealSpeed and RegistMoveEvent, because both act only when it is
        // present; Init then finds it already set and skips its own lookup.
        smart.moveFSM = actor.gameObject.AddComponent<ActorMoveFSM>();
        smart.CurRealSpeed = _info.StaticSpeed;
        smart.RegistMoveEvent(true);
        smart.Init();
        return actor;
    }

    /// <summary>
    /// 血量归零时死亡，死后血量回来时复活
    /// </summary>
    protected void OnBaseValueUpdate(ActorBaseTag _tag, int _value, bool _fromInit)
    {
        if (_tag != ActorBaseTag.CurHP) return;
        // Only CurHP matters here. Dropping to 0 or below kills the actor once, with animation and
        // notice; a positive value clears isDead without playing any animation.
        if (_value <= 0 && !isDead) Dead(true, true);
        else if (_value > 0) isDead = false;
    }

    /// <summary>
    /// 模型加载好后初始化：找到模型上的组件
    /// </summary>
    protected virtual void Init()
    {
        // animationRoot falls back to the actor's own transform.
        if (animationRoot == null) animationRoot = transform;
        // Each lookup runs only while its field is null, first on the animation root and then on
        // children, including inactive ones, so calling Init again keeps parts already found.
        if (rendererCtrl == null) rendererCtrl = animationRoot.GetComponent<SmartActorRendererCtrl>() ?? GetComponentInChildren<SmartActorRendererCtrl>(true);
        if (bjv == null) bjv = animationRoot.GetComponent<SmartActorAnimFSM>() ?? GetComponentInChildren<SmartActorAnimFSM>(true);
        if (fxCtrl == null) fxCtrl = GetComponent<FXCtrl>() ?? GetComponentInChildren<FXCtrl>(true);
        if (moveFSM == null) moveFSM = GetComponent<ActorMoveFSM>();
        if (headTextCtrl == null) headTextCtrl = GetComponent<HeadTextCtrl>();
    }

    protected virtual void InitAnimation()
    {
        // Needs Init to have found the animation machine first; without it, nothing starts.
        if (bjv == null) return;
        bjv.fxCtrlRef = fxCtrl;
        bjv.moveFSMRef = moveFSM;
        bjv.StartStateMachine();
    }

    protected virtual void InitStateMachine()
    {
        // Subclasses override this to add states; the base has only the normal start state.
        normal = new State("normal", stateMachine);
        stateMachine.initState = normal;
    }

    /// <summary>
    /// 注册外部事件（子类在这里挂，UnRegist里摘）
    /// </summary>
    protected virtual void Regist()
    {
    }

    public virtual void UnRegist()
    {
    }

    /// <summary>
    /// 关注移动组件的开始/结束事件
    /// </summary>
    public void RegistMoveEvent(bool _regist)
    {
        if (moveFSM == null) return;
        // Handlers are always removed first, so passing true again never doubles them, and passing
        // false just removes them.
        moveFSM.OnMoveStart -= MoveStarted;
        moveFSM.OnMoveEnd -= MoveEnded;
        if (_regist)
        {
            moveFSM.OnMoveStart += MoveStarted;
            moveFSM.OnMoveEnd += MoveEnded;
        }
    }

    protected virtual void MoveStarted()
    {
        if (bjv != null) bjv.SetMoving(true);
        if (OnMoveStart != null) OnMoveStart(true);
    }

    protected virtual void MoveEnded()
    {
        if (bjv != null) bjv.SetMoving(false);
        if (OnMoveStart != null) OnMoveStart(false);
    }

    protected virtual void OnUpdateRenderQuality(SettingsMng.RendererQuality _quality)
    {
        if (rendererCtrl != null) rendererCtrl.OnUpdateRenderQuality(_quality);
    }

    public override void Show(bool _show)
    {
        base.Show(_show);
        if (rendererCtrl != null) rendererCtrl.Show(_show);
        if (headTextCtrl != null) headTextCtrl.Show(_show);
    }

    /// <summary>
    /// 死亡：停止移动和指令，_playAnim 为 true 时播放死亡动画，_notify 为 true 时通知监听者
    /// </summary>
    public virtual void Dead(bool _playAnim, bool _notify)
    {
        // isDead is set before stopping, so MoveTo calls made from death listeners are ignored.
        isDead = true;
        StopMovingTo();
        if (bjv != null) bjv.Dead(_playAnim);
        if (_notify && OnDeadEvent != null) OnDeadEvent(this);
    }

    /// <summary>
    /// 走到目标点附近（_stopDistance 以内）
    /// </summary>
    public virtual void MoveTo(Vector3 _pos, float _stopDistance = 0f)
    {
        // Ignored while dead or when there is no move component.
        if (moveFSM == null || isDead) return;
        moveFSM.MoveTo(_pos, _stopDistance);
    }

    public virtual void StopMovingTo()
    {
        if (moveFSM != null) moveFSM.StopMoving();
    }

    public bool IsMoving { get { return moveFSM != null && moveFSM.isMoving; } }

    public ActorMoveFSM GetMoveFSM()
    {
        return moveFSM;
    }

    public void FaceTo(Vector3 _pos)
    {
        Vector3 dir = _pos - transform.position;
        dir.y = 0;
        // A target closer than 0.01 units on the ground plane keeps the current facing.
        if (dir.sqrMagnitude < 0.0001f) return;
        // Atan2(x, z) gives the yaw from +z toward +x: a target straight along +x gives 90
        // degrees.
        float angle = (float)(Math.Atan2(dir.x, dir.z) * Mathf.Rad2Deg);
        // Turning goes through the move component when one exists; otherwise the rotation is set
        // directly.
        if (moveFSM != null) moveFSM.FaceTo(angle);
        else transform.localEulerAngles = new Vector3(0f, angle, 0f);
    }

    /// <summary>
    /// 释放技能：朝向目标并播放技能动作
    /// </summary>
    public virtual void UseAbility(AbilityInstance _instance)
    {
        if (_instance == null || isDead) return;
        // Faces the target unless it is the caster itself, then stops moving before the cast
        // starts.
        if (_instance.TargetActor != null && _instance.TargetActor != this) FaceTo(_instance.TargetActor.transform.position);
        StopMovingTo();
        if (bjv != null) bjv.CastAbility(_instance);
    }
}
