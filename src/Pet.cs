/*
 * Controls a pet that follows its owner and picks up the owner's drops. CreateDummy first builds a
 * placeholder object, registers it with the stage and places it next to the owner.
 * StartAsyncCreate then loads the model, and Init finishes setup and starts the state machine.
 * Each frame, Update runs the state machine (normal, aiFight, holdOn, teleport) before
 * commandMng.Tick, so move and pick-up commands pushed by a state handler run in the same frame.
 * Drops owned by the owner arrive through a scene event and are queued in waitToPickUpList, which
 * aiFight consumes first-in, first-out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using fsm;
public class Pet : SmartActor
{   
    /// <summary>
    /// These values serve both as the event IDs sent to the state machine (cast to int) and as the
    /// recorded current and last state.
    /// </summary>
    public enum EventType
    {
        NORMAL = 1001,          //正常状态
        AI_FIGHT_CTRL = 1002,   //AI自动战斗捡东西状态
        HOLD_ON = 1003,         //原地等待
        TELEPORT = 1004,        //宠物瞬移
    }
    [System.NonSerialized]
    public CommandMng commandMng = null;
    protected PlayerBase owner;

    public EventType CurFSMState{
        get
        {
            return curFSMState;
        }
    }
    /// <summary>
    /// Set by the enter handlers of normal, holdOn and teleport; entering aiFight leaves it
    /// unchanged.
    /// </summary>
    protected EventType curFSMState = EventType.NORMAL;
    /// <summary>
    /// Each state's exit handler writes its own value here.
    /// </summary>
    protected EventType lastFSMState = EventType.NORMAL;
    

    /// <summary>
    /// AI自动战斗捡东西状态
    /// </summary>
    protected fsm.State taksPathFind;
    /// <summary>
    /// 战斗状态（后期处理）
    /// </summary>
    protected fsm.State aiFight;

    protected fsm.State holdOn;

    protected fsm.State normalPathFind;

    protected fsm.State teleport;

    /// <summary>
    /// 当前准备拾取的物品
    /// </summary>
    public DropItem curTargetItem;

    /// <summary>
    /// Server instance IDs of drops awaiting pickup. OnAddDropItem appends, PopWaitPickUpItem takes
    /// from the front, entering holdOn clears the list and RemoveDropItemInWaitList deletes one
    /// entry.
    /// </summary>
    public List<ulong> waitToPickUpList = new List<ulong>();

    #region SmartActor override
    /// <summary>
    /// Typed view over the base field; the `as` cast yields null if the base holds something other
    /// than a PetInfo.
    /// </summary>
    public new PetInfo actorInfo
    {
        get { return base.actorInfo as PetInfo;  }
        set { base.actorInfo = value; }
    }

    /// <summary>
    /// Resolved lazily: the main player if the owner ID matches, otherwise a lookup in the current
    /// stage. A null result is not cached, so it is looked up again on the next access.
    /// </summary>
    protected PlayerBase Owner
    {
        get
        { 
            if (owner == null)
            {
                if (actorInfo.OwnerInstanceID == GameCenter.curMainPlayer.id)
                    owner = GameCenter.curMainPlayer;
                else
                    owner = GameStageUtility.GetOtherPlayer(GameCenter.curGameStage,actorInfo.OwnerInstanceID);
            }

            return owner;
        }
    }

    /// <summary>
    /// Builds a placeholder object (a prefab copy if one is set, otherwise an empty GameObject),
    /// attaches Pet and movement, places it near the owner and registers it with the stage; the
    /// model is loaded later by StartAsyncCreate.
    /// </summary>
    public static Pet CreateDummy(PetInfo _info)
    {
        GameObject obj = null;
        if (GameCenter.instance.dummyMobPrefab != null)
        {
            obj = GameObject.Instantiate(GameCenter.instance.dummyMobPrefab) as GameObject;
            obj.name = "Dummy Pet [" + _info.ServerInstanceID + "]";
        }
        else
        {
            obj = new GameObject("Dummy Pet[" + _info.ServerInstanceID + "]");
        }
        obj.tag = "Monster";

        obj.SetMaskLayer(LayerMask.NameToLayer("Pet"));

        var actor = obj.AddComponent<Pet>();
        actor.actorInfo = _info;
        // actorInfo must already be assigned, because Owner reads OwnerInstanceID; this access
        // also caches the owner.
        if (actor.Owner == GameCenter.curMainPlayer)
        {
            GameCenter.curMainPet = actor;
        }

        actor.isDummy_ = true;
        actor.typeID = ObjectType.Pet;
        actor.moveFSM = obj.AddComponent<ActorMoveFSM>() as ActorMoveFSM;
        actor.curMoveSpeed = actor.actorInfo.StaticSpeed * 1f;

        actor.CurRealSpeed = actor.curMoveSpeed;
        actor.RegistMoveEvent(true);
        // InitPos goes through GetRandomPos, which reads Owner.transform, so the owner must be
        // resolvable at this point.
        actor.InitPos();

        GameCenter.curGameStage.AddObject(actor);

        return actor;
    }

    public void StartAsyncCreate(System.Action<Pet> _callback = null)
    {
        // Cleared so callers can tell the model is not ready until Init sets it again.
        inited_ = false;
        StartCoroutine(CreateAsync(_callback));
    }

    IEnumerator CreateAsync(System.Action<Pet> _callback = null)
    {
        // isDummy_ turns false only after a successful load, so calling this again after that does
        // nothing.
        if (!isDummy_) yield break;

        isDownloading_ = true;

        Pet mpc = null;
        // Kept so OnDestroy can cancel the download while the pet is still a dummy. On a
        // non-success result this lambda does nothing, so isDownloading_ stays true and _callback
        // is not invoked; Create passes this instance as _mpc.
        pendingDownload = Create(actorInfo, (Pet _mpc, EResult _result) =>
        {
            if(_result == EResult.Success)
            {
                mpc = _mpc;
                mpc.Show();

                pendingDownload = null;
                isDownloading_ = false;

                if (!actorInfo.IsAlive)
                {
                    mpc.Dead(false,false);
                }

                if (_callback != null) _callback(this);
            }
        });
    }

    /// <summary>
    /// 创建
    /// </summary>
    protected AssetMng.DownloadID Create(PetInfo _data, System.Action<Pet, EResult> _callback)
    {
        // Runs when the asset arrives. The model is instantiated as a child at zero local position
        // and rotation and becomes animationRoot. FXCtrl is added and Init runs before isDummy_ is
        // cleared and the caller is notified.
        return exResources.GetPet(_data.Assetname, (GameObject _asset,EResult _result)=>
        {
            if (_result != EResult.Success)
            {
                _callback(null, _result);
                return;
            }

            gameObject.name = "Pet[" + actorInfo.ServerInstanceID + "]";

            //生成prefab
            GameObject srcObject = GameObject.Instantiate(_asset) as GameObject;
            animationRoot = srcObject.transform;
            srcObject.name = _asset.name;

            srcObject.transform.parent = transform;
            srcObject.transform.localEulerAngles = Vector3.zero;
            srcObject.transform.localPosition = Vector3.zero;

            srcObject.AddComponent<SmartActorAnimFSM>();

            srcObject.AddComponent<SmartActorRendererCtrl>();

            // Turning the object off and on runs OnDisable/OnEnable on its components, including
            // the two just added.
            srcObject.SetActive(false);
            srcObject.SetActive(true);

            // Fx
            gameObject.AddComponent<FXCtrl>();

            // init
            Init();

            isDummy_ = false;
            _callback(this, _result);
        });
    }

    /// <summary>
    /// Order: the Pet layer is recorded, render quality is applied, then the layer is reset and
    /// rendererCtrl is initialised. The state machine starts last, and inited_ is set only after
    /// it.
    /// </summary>
    protected override void Init()
    {
        base.Init();
        rendererCtrl.ResetOriginalLayer(LayerMask.NameToLayer("Pet"));

        OnUpdateRenderQuality(GameCenter.systemSettingMng.CurRendererQuality);

        rendererCtrl.ResetLayer();
        rendererCtrl.Init(actorInfo,fxCtrl);

        if (headTextCtrl == null)
            headTextCtrl = gameObject.AddComponent<HeadTextCtrl>();

        if (!actorInfo.IsAlive)
        {
            Dead(false, false);
        }

        // Animation setup is skipped when no bjv is present.
        if (bjv != null)
            InitAnimation();

        if (moveFSM != null)
        {
            moveFSM.FaceTo(180f);
        }

        stateMachine.Start();

        inited_ = true;
    }

    protected override void InitAnimation()
    {
        // Pets use the "idle2"/"move2" clips, and combat idle reuses "idle2"; SetInCombat(true)
        // keeps that idle active.
        bjv.SetupIdleAndMoveAnimationName("idle2", "move2");
        bjv.SetupCombatAnimationName("idle2");
        bjv.SetRandIdleAnimationName(actorInfo.RandomIdleName, null);
        bjv.randomLimit = actorInfo.RandomIdleTime;
        bjv.SetMoveSpeed(1f);
        bjv.fxCtrlRef = fxCtrl;
        bjv.moveFSMRef = moveFSM;
        bjv.SetInCombat(true);
        bjv.StartStateMachine();
    }

    /// <summary>
    /// Hides the base Awake and calls it explicitly. This creates commandMng before any Update or
    /// state handler can use it.
    /// </summary>
    protected new void Awake()
    {
        base.Awake();
        typeID = ObjectType.Pet;
        commandMng = new CommandMng(this);
    }

    protected void Update()
    {
        // 移动
        stateMachine.Update();
        // 指令
        commandMng.Tick();
    }
    
    /// <summary>
    /// Adds the handlers for scene drop events and render-quality changes; UnRegist removes exactly
    /// these two.
    /// </summary>
    protected override void Regist()
    {
        base.Regist();
        SceneMng.OnDropItemEvent += OnAddDropItem;
        GameCenter.systemSettingMng.OnUpdateRenderQuality += this.OnUpdateRenderQuality;
    }

    public override void UnRegist()
    {
        base.UnRegist();
        SceneMng.OnDropItemEvent -= OnAddDropItem;
        GameCenter.systemSettingMng.OnUpdateRenderQuality -= this.OnUpdateRenderQuality;
    }

    /// <summary>
    /// A dummy only cancels its pending download. A loaded pet unloads its asset file only if
    /// neither the currently selected pet info nor any entry in the scene's pet dictionary shares
    /// its Prof. The attached controller components are then destroyed and their references
    /// cleared.
    /// </summary>
    void OnDestroy()
    {
        base.OnDestroy();

        if (isDummy_)
        {
            AssetMng.instance.CancelDownload(pendingDownload);
        }
        else
        {
            bool selectedPetHasSomeProf = false;
            FDictionary dic = GameCenter.sceneMng.PetInfoDictionary;
            if (GameCenter.petMng.CurPetInfo != null && actorInfo.Prof == GameCenter.petMng.CurPetInfo.Prof)
            {
                selectedPetHasSomeProf = true;
            }
            if (!selectedPetHasSomeProf)
            {
                foreach (PetInfo item in dic.Values)
                {
                    if (item.Prof == actorInfo.Prof)
                    {
                        selectedPetHasSomeProf = true;
                        break;
                    }
                }
            }
            if (!selectedPetHasSomeProf)
            {
                AssetMng.instance.UnloadUrl(AssetMng.GetPathWithExtension(actorInfo.Assetname, AssetPathType.PersistentDataPath));
            }
        }

        Destroy(rendererCtrl);
        rendererCtrl = null;


        Destroy(bjv);
        bjv = null;

        Destroy(headTextCtrl);
        headTextCtrl = null;

        Destroy(fxCtrl);
        fxCtrl = null;
    }
    #endregion


    #region AI（FMS State）
    /// <summary>
    /// Transitions: normal, aiFight and holdOn can each reach the other two and teleport, while
    /// teleport can only return to normal. The machine starts in normal.
    /// </summary>
    protected override void InitStateMachine()
    {
        normal = new State("normal", stateMachine);      //正常状态
        normal.onEnter += EnterNormalState;
        normal.onExit += ExitNormalState;
        normal.onAction += UpdateNormalState;

        
        aiFight = new State("aiFight", stateMachine);
        aiFight.onEnter += EnterAiFightState;
        aiFight.onExit += ExitAiFightState;
        aiFight.onAction += UpdateAiFightState;
        
         
        holdOn = new State("holdOn", stateMachine);
        holdOn.onEnter += EnterHoldOnState;
        holdOn.onExit += ExitHoldOnState;
        holdOn.onAction += UpdateHoldOnState;

        teleport = new State("teleport", stateMachine);
        teleport.onEnter += EnterTelePortState;
        teleport.onExit += ExitTelePortState;
        teleport.onAction += UpdateTelePortState;

        normal.Add<EventTransition>(aiFight, (int)EventType.AI_FIGHT_CTRL);
        normal.Add<EventTransition>(holdOn, (int)EventType.HOLD_ON);
        normal.Add<EventTransition>(teleport, (int)EventType.TELEPORT);

        aiFight.Add<EventTransition>(normal, (int)EventType.NORMAL);
        aiFight.Add<EventTransition>(holdOn, (int)EventType.HOLD_ON);
        aiFight.Add<EventTransition>(teleport, (int)EventType.TELEPORT);

        holdOn.Add<EventTransition>(aiFight, (int)EventType.AI_FIGHT_CTRL);
        holdOn.Add<EventTransition>(normal, (int)EventType.NORMAL);
        holdOn.Add<EventTransition>(teleport, (int)EventType.TELEPORT);

        teleport.Add<EventTransition>(normal, (int)EventType.NORMAL);

        stateMachine.initState = normal;
    }

    protected virtual void EnterNormalState(State _from, State _to, fsm.Event _event)
    {
        curFSMState = Pet.EventType.NORMAL;
    }

    protected virtual void ExitNormalState(State _from, State _to, fsm.Event _event)
    {
        lastFSMState = EventType.NORMAL;
    }

    /// <summary>
    /// Checks teleport first, then switches to aiFight if pickups are waiting, otherwise follows
    /// the owner. With FlowDistance 3 the threshold is 9 in squared units; an owner 4 away gives 16
    /// &gt; 9, so a move next to the owner is queued, but only when no command is pending.
    /// </summary>
    protected virtual void UpdateNormalState(State _curState)
    {
        if (Owner != null)
        {
            if (CheckNeedTeleport())
            {
                return;
            }

            //先捡东西
            if (waitToPickUpList.Count > 0)
            {
                stateMachine.Send((int)EventType.AI_FIGHT_CTRL);
            }
            else
            {
                float distance = (Owner.transform.position - transform.position).sqrMagnitude;
                if (distance > actorInfo.FlowDistance * actorInfo.FlowDistance && commandMng.HasCommand() == false)
                {
                    Command_MoveTo moveTo = new Command_MoveTo();
                    moveTo.destPos = GetRandomPos() ;

                    commandMng.PushCommand(moveTo);
                }
            }
        }
    }

    /// <summary>
    /// Does nothing; UpdateAiFightState does the work and ExitAiFightState clears the target.
    /// </summary>
    protected virtual void EnterAiFightState(State _from, State _to, fsm.Event _event)
    {
    }
 
    protected virtual void ExitAiFightState(State _from, State _to, fsm.Event _event)
    {
        curTargetItem = null;
        lastFSMState = EventType.AI_FIGHT_CTRL;
    }

    /// <summary>
    /// Handles one item per pass: pop it, queue a move and a pickup, wait for the command queue to
    /// drain, then send NORMAL. If items remain, normal sends the pet back here. An empty pop or a
    /// null lookup also returns to normal.
    /// </summary>
    protected virtual void UpdateAiFightState(State _curState)
    {
        if(Owner == null)
        {
            return;
        }

        if (CheckNeedTeleport())
        {
            return;
        }

        if (curTargetItem == null)
        {
            curTargetItem = PopWaitPickUpItem();
            if (curTargetItem == null)
            {
                //回到跟随状态

                stateMachine.Send((int)EventType.NORMAL);
            }
            else
            {
                // Distance is measured from the owner, not the pet. With PickUpDistance 5, an item
                // 6 units from the owner gives 36 > 25, so it is discarded and the next update
                // pops another.
                float _length = (curTargetItem.transform.position - Owner.transform.position).sqrMagnitude;
                if (_length > actorInfo.PickUpDistance * actorInfo.PickUpDistance)
                {
                    curTargetItem = null;
                }
                if (curTargetItem != null)
                {
                    // If commands are already queued, the popped item gets no pickup commands. The
                    // else branch below then waits for the queue to drain and returns to normal.
                    if (commandMng.HasCommand() == false)
                    {
                        var moveTo = new Command_MoveTo();
                        moveTo.destPos = curTargetItem.transform.position;
                        commandMng.PushCommand(moveTo);

                        var pickUp = new Command_PetPickUp();
                        pickUp.dropItem = curTargetItem;
                        commandMng.PushCommand(pickUp);
                    }
                }
            }

        }
        else
        {
            //等待执行结束
            if (commandMng.HasCommand() == false)
            {
                stateMachine.Send((int)EventType.NORMAL);
            }
        }
    }

    /// <summary>
    /// Stops the pet in place: pending pickups are dropped, commands are cancelled and movement is
    /// locked until ExitHoldOnState unlocks it. No update logic runs, so only an external event
    /// leaves this state.
    /// </summary>
    protected virtual void EnterHoldOnState(State _from, State _to, fsm.Event _event)
    {
        curFSMState = EventType.HOLD_ON;
        waitToPickUpList.Clear();
        commandMng.CancelCommands();
        StopMovingTo();
        
        if (moveFSM != null)
        {
            moveFSM.LockMoving();
        }
    }

    protected virtual void ExitHoldOnState(State _from, State _to, fsm.Event _event)
    {
        if (moveFSM != null)
        {
            moveFSM.UnLockMoving();
        }
        lastFSMState = EventType.HOLD_ON;
    }

    protected virtual void UpdateHoldOnState(State _curState)
    {
    }

    
    /// <summary>
    /// A one-shot state: it repositions next to the owner and immediately sends NORMAL from within
    /// the enter handler.
    /// </summary>
    protected virtual void EnterTelePortState(State _from, State _to, fsm.Event _event)
    {
        curFSMState = EventType.TELEPORT;

        commandMng.CancelCommands();
        InitPos();

        stateMachine.Send((int)EventType.NORMAL);
    }

    protected virtual void UpdateTelePortState(State _curState)
    {

    }
    protected virtual void ExitTelePortState(State _from, State _to, fsm.Event _event)
    {
        lastFSMState = EventType.TELEPORT;
    }

    /// <summary>
    /// 检查是否需要传送
    /// </summary>
    /// <returns></returns>
    protected bool CheckNeedTeleport()
    {
        // Squared comparison: a TeleportRange of 10 triggers once the squared distance exceeds
        // 100.
        if (Owner != null)
        {
            float distance = (Owner.transform.position - transform.position).sqrMagnitude;
            if (distance > actorInfo.TeleportRange * actorInfo.TeleportRange)
            {
                stateMachine.Send((int)EventType.TELEPORT);
                return true;
            }
        }
        return false;
    }

    public void InitPos()
    {
        Vector3 _targetPos = GetRandomPos();
        // X and Z are truncated to int, and so is the Y rotation, when the position is passed to
        // the stage.
        GameCenter.curGameStage.PlaceGameObjectFromServer(this, (int)_targetPos.x, (int)_targetPos.z, (int)transform.localEulerAngles.y);

        StopForCheckMsg();
    }

    /// <summary>
    /// 获取随机生成位置
    /// </summary>
    /// <returns></returns>
    public Vector3 GetRandomPos()
    {
        List<Vector3> posList = new List<Vector3>();
        Vector3 _ownerPos = Owner.transform.position;
        posList.Add(new Vector3(_ownerPos.x + 1, _ownerPos.y, _ownerPos.z));
        posList.Add(new Vector3(_ownerPos.x + 1, _ownerPos.y, _ownerPos.z + 1));
        posList.Add(new Vector3(_ownerPos.x + 1, _ownerPos.y, _ownerPos.z - 1));
        posList.Add(new Vector3(_ownerPos.x - 1, _ownerPos.y, _ownerPos.z));
        posList.Add(new Vector3(_ownerPos.x - 1, _ownerPos.y, _ownerPos.z + 1));
        posList.Add(new Vector3(_ownerPos.x - 1, _ownerPos.y, _ownerPos.z - 1));
        posList.Add(new Vector3(_ownerPos.x, _ownerPos.y, _ownerPos.z));
        posList.Add(new Vector3(_ownerPos.x, _ownerPos.y, _ownerPos.z + 1));
        posList.Add(new Vector3(_ownerPos.x, _ownerPos.y, _ownerPos.z - 1));

        Vector3 targetPos = Vector3.zero;
        for (int i = 0; i < posList.Count; i++)
        {
            if (GameStageUtility.CheckPosition(_ownerPos, posList[i]))
            {
                targetPos = posList[i];
                break;
            }
        }

        if (targetPos == Vector3.zero)
        {
            targetPos = _ownerPos;
        }

        return targetPos;
    }

    public void StopForCheckMsg()
    {
        StopMovingTo();
    }
    #endregion

    /// <summary>
    /// Queues only drops whose OwnerID equals the owner's id; if the owner is unresolved, the drop
    /// is ignored.
    /// </summary>
    protected void OnAddDropItem(DropItemInfo _item)
    {
        if (Owner == null)
        {
            return;
        }
        if (_item.OwnerID == Owner.id)
        {
            waitToPickUpList.Add(_item.ServerInstanceID);
        }
    }

    /// <summary>
    /// The ID is removed even if the stage lookup returns null, and a null result is handled by
    /// UpdateAiFightState like an empty list.
    /// </summary>
    protected DropItem PopWaitPickUpItem()
    {
        if (waitToPickUpList.Count == 0)
            return null;
        
        ulong id = waitToPickUpList[0];
        waitToPickUpList.RemoveAt(0);

        return GameStageUtility.GetDropItem(GameCenter.curGameStage, id);
    }

    /// <summary>
    /// LOW: no shadows and no bone effects. MID: the FX shadow effect and bone effects, but no cast
    /// shadows. HIGHT: cast shadows and bone effects, with the FX shadow effect off. Null checks
    /// are needed because this also runs from Init and from the settings event.
    /// </summary>
    protected override void OnUpdateRenderQuality(SettingsMng.RendererQuality _quality)
    {
        switch (_quality)
        {
            case SettingsMng.RendererQuality.LOW:
                if (fxCtrl != null)
                    fxCtrl.DoShadowEffect(false);
                if (rendererCtrl != null)
                {
                    rendererCtrl.CastShadow(false);
                    rendererCtrl.ShowBoneEffects = false;
                }
                break;
            case SettingsMng.RendererQuality.MID:
                if (fxCtrl != null)
                    fxCtrl.DoShadowEffect(true);
                if (rendererCtrl != null)
                {
                    rendererCtrl.CastShadow(false);
                    rendererCtrl.ShowBoneEffects = true;
                }
                break;
            case SettingsMng.RendererQuality.HIGHT:
                if (fxCtrl != null)
                    fxCtrl.DoShadowEffect(false);
                if (rendererCtrl != null)
                {
                    rendererCtrl.CastShadow(true);
                    rendererCtrl.ShowBoneEffects = true;
                }
                break;
        }
    }

    /// <summary>
    /// Only the first matching entry is removed. Clearing a matching curTargetItem makes the next
    /// aiFight update pop another item.
    /// </summary>
    public void RemoveDropItemInWaitList(ulong _instance)
    {
        if (waitToPickUpList.Contains(_instance))
            waitToPickUpList.Remove(_instance);
        
        if (curTargetItem != null && curTargetItem.id == _instance)
            curTargetItem = null;
    }
}
