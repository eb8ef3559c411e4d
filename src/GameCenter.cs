/*
 * Runs the client as one persistent Unity object that moves through an event-driven state machine:
 * startup, asset update, config loading, login, character select or create, then city or dungeon
 * play, with a wait-connect state used for reconnection. Static fields expose the singleton and
 * the shared managers to the rest of the program. Each state's enter handler swaps the GameStage
 * component on a child "Stage" object. Most update handlers pump the network through NetUpdate,
 * which also sends pings, counts missed replies and smooths the measured delay. States change only
 * when an event is sent, through the Go* helpers or the handlers themselves, and InitStateMachine
 * decides which events each state accepts.
 */
using UnityEngine;
using System.Collections.Generic;
using fsm;
using System;
using LitJson;

/// <summary>
/// stateMachine, isPlatform, isDevelopmentPattern and the base Update are not declared in this
/// class, so they come from Game. Most members here assume Start has already assigned instance.
/// </summary>
public class GameCenter : Game
{
    /// <summary>
    /// These values are cast to int and sent to stateMachine. InitStateMachine uses the same ints
    /// as transition keys, so a changed value must match on both sides.
    /// </summary>
    public enum EventType
    {
        UPDATEASSET = 1001,
        AWAKE = 1002,
        INIT_CONFIG = 1003,
        LOGIN = 1004,
        WAIT_CONNECT = 1005,
        SELECTCHAR = 1006,
        CREATCHAR = 1007,
        ENTER_CITY = 1008,
        RUN_CITY = 1009,
        ENTER_DUNGEON = 1010,
        RUN_DUNGEON = 1011,
        LOAD_GAME = 1012,
        RUN_GAME = 1013
    }

    public enum WaitConnectType
    {
        normal = 0,
        autoReconnect = 1, //断线重连
        playerRecconnect = 2, //强制重连
    }

    /// <summary>
    /// Seconds after the horn flag was raised before Update clears it.
    /// </summary>
    public float chatHornTime = 20;
    public const int pingSmooth = 200;  //流畅 200
    public const int pingOrdinary = 500;//一般 500
    public const int pingMax = 1000;     //严重 1000
    public const int pingOff = 20000;   //无信号 20000
    /// <summary>
    /// Used in two places: as the cap on pingListNum entries in PingStartTime, and as the
    /// frame-rate floor in UpdateRunCityState.
    /// </summary>
    public const int pingMaxNum = 15;
    /// <summary>
    /// When set, Start calls SimpleInit instead of starting the state machine, InitStateMachine
    /// leaves initState unset, and OnDisable does not close the connection.
    /// </summary>
    public bool SimpleGameModel; //轻量级游戏模式，不连接服务器，不创建NCenter和UI
    public bool showSector;
    public bool showSectorObjectCount;
    public bool screen_Debug_Log_S2C = false;
    public bool editor_Debug_Log_S2C = false;
    public bool screen_Debug_Log_C2S = false;
    public bool editor_Debug_Log_C2S = false;

    /// <summary>
    /// Reset to false on every SDK login result.
    /// </summary>
    [NonSerialized]
    public bool isPassAuditModel = false;

    [Header("Test")]
    public int cur_Text_SceneAnima_ID;
    public bool forceTo_BreakSceneAnima = false;

    private bool isChatHorn = false;
    private float chatHornStartTime = 0f;

    /// <summary>
    /// The start time is recorded only when the value flips from false to true. Setting true again
    /// while the flag is already on does not extend the window that Update measures.
    /// </summary>
    public bool IsChatHorn
    {
        get { return isChatHorn; }
        set 
        { 
            if (isChatHorn != value)
            {
                isChatHorn = value;
                if (isChatHorn)
                {
                    chatHornStartTime = UnityEngine.Time.time;
                }
            }
        }
    }

    [NonSerialized]
    public GameObject dummyMobPrefab;
    [NonSerialized]
    public GameObject dummyNpcPrefab;
    [NonSerialized]
    public GameObject dummyOpcPrefab;

    public static NetLogicThread netLogicThread;

    /// <summary>
    /// Assigned in Start. The static managers below are reached as GameCenter.x. This class assigns
    /// only some of them (camera, UI, sound, settings, spawner, login, notice, ability, limbo,
    /// message, preview, locking, voice and network). It reads mainPlayerMng, chatMng and
    /// gmActivityMng without assigning them.
    /// </summary>
    public static GameCenter instance = null;
    /// <summary>
    /// Child object that holds the current GameStage component. Every stage-changing state removes
    /// the old component from it and adds a new one.
    /// </summary>
    protected static GameObject stageObj = null;
	public static CameraMng cameraMng = null;
    public static UIMng uIMng = null;
    public static LoginMng loginMng = null;
    public static LoginNoticeMng loginNoticeMng = null;
    public static NetMsgMng netMsgMng = null;
    public static AbilityMng abilityMng = null;
    public static MainPlayerMng mainPlayerMng = null;
    public static SoundMng soundMng = null;
    public static Spawner spawner = null;
    public static MessageInstanceMng messageMng = null;
    public static PreviewManager previewManager = null;
    public static SystemSettingMng systemSettingMng = null;
    public static GCloudVoiceMng gcloudVoiceMng = null;
    public static FlyShoesMng flyShoesMng = null;
    public static InventoryMng inventoryMng = null;
    public static TaskMng taskMng = null;
    public static EntourageMng entourageMng = null;
    public static PetMng petMng = null;
    public static ChapterMng chapterMng = null;
    public static RingsMng ringsMng = null;
    public static RebornMng rebornMng = null;
    public static MallMng mallMng = null;
    public static GuildMng guildMng = null;
    public static MountMng mountMng = null;
    public static ArenaMng arenaMng = null;
    public static AngelMng angelMng = null;
    public static CosmeticMng cosmeticMng = null;
    public static CampMng campMng = null;
    public static CampRedBagMng campRedBagMng = null;
    public static HeroExpeditionMng heroExpeditionMng = null;
    public static ChangeLineMng changeLineMng = null;
    public static BeliefMng beliefMng = null;
    public static NewMyFriendMng newMyFriendMng = null;
    public static RankingMng rankingMng = null;
    public static SevenTargetMng sevenTargetMng = null;
    public static TrialFarmMng trialFarmMng = null;
    public static DungeonMng dungeonMng = null;
    public static KingSquareMng kingSquareMng = null;
    public static SettlementMng settlementMng = null;
    public static WildBossMng wildBossMng = null;
    public static BattleFieldMng battleFieldMng = null;
    public static InvestmentMng investmentMng = null;
    public static RechargeMng rechargeMng = null;
    public static VipRechargeMng vipRechargeMng = null;
    public static RechargeRewardMng rechargeRewardMng = null;
    public static GMActivityMng gmActivityMng = null;
    public static MoveSandMng moveSandMng = null;
    public static CountDownMng countDownMng = null;
    public static MasteryMng masteryMng = null;
    public static AngelSwordMng angelSwordMng = null;
    public static MarketMng marketMng = null;
    public static DailyTaskMng dailyTaskMng = null;
    public static TeamMng teamMng = null;
    public static SkillMng skillMng = null;
    public static GemMng gemMng = null;
    public static TitleMng titleMng = null;
    public static NewbieGuideMng newbieGuideMng = null;
    public static MailBoxMng mailBoxMng = null;
    public static AbyssMng abyssMng = null;
    public static AbyssBoxMng abyssBoxMng = null;
    public static SystemFindBackMng systemFindBackMng = null;
    public static ChangeNameMng changeNameMng = null;
    public static ChatMng chatMng = null;
    public static CommonRewardMng commonRewardMng = null;
    public static CommonHeroEquipMng commonHeroEquipMng = null;
    public static OpenServiceMng openServiceMng = null;
    public static RandomChestMng randomChestMng = null;
    public static SearchTreasureMng searchTreasureMng = null;
    public static AdventureMng adventureMng = null;
    public static HeroKillerMng heroKillerMng = null;
    public static PeakLevelMng peakLevelMng = null;
    public static LargeMapMng largeMapMng = null;
    public static TimeMng timeMng = null;
    public static AchievementMng achievementMng = null;
    public static DartMng dartMng = null;
    public static TreasureBookMng treasureBookMng = null;
    public static ArtifactForgeMng artifactMng = null;
    public static FashionMng fashionMng = null;
    public static SuitMng suitMng = null;
    public static WingMng wingMng = null;
    public static DevilTeamMng devilTeamMng = null;
    public static NewDailySignMng newDailySignMng = null;
    public static BoxingClubMng boxingClubMng = null;
    public static ToppkMng toppkMng = null;
    public static HeroChangllageMng heroChangllageMng = null;
    public static CrossMapDeliverMng crossMapDeliverMng = null;
    public static SetWordMng setWordMng = null;
    public static RiftActMng riftActMng = null;
    public static StarCraftMng starCraftMng = null;
    public static MsgLoackingMng msgLoackingMng = null;
    /// <summary>
    /// The active stage component on stageObj. It is null only for the moment between destroying
    /// one stage and adding the next.
    /// </summary>
    public static GameStage curGameStage = null;
    /// <summary>
    /// Not assigned here. OnDrawGizmos and the city and dungeon enter handlers read it and
    /// null-check it.
    /// </summary>
    public static MainPlayer curMainPlayer = null;
    public static MainEntourage curMainEntourage = null;
    public static SceneMng sceneMng = null;
    public static LimboMng limboMng = null;
    public static Pet curMainPet = null;
    /// <summary>
    /// Maps an SDK product id to "price|money". GetRechargeFromSDK fills it, and a repeated id
    /// overwrites the earlier entry.
    /// </summary>
    public static Dictionary<int, string> RechargeDict = new Dictionary<int, string>();

    /// <summary>
    /// Filled by OnZipLoaded with the result string the SDK returns.
    /// </summary>
    [NonSerialized]
    public string zipLoadFromSdkUrl = string.Empty;

    /// <summary>
    /// Captured from the settings manager each time the login state is entered.
    /// </summary>
    protected SettingsMng.RendererQuality originQaulity = SettingsMng.RendererQuality.MID;
    /// <summary>
    /// Cache for the FPS getter, recomputed on every read.
    /// </summary>
    protected int fps = 0;
    protected float enterTime;
    protected bool hasUpdate = false;
    /// <summary>
    /// Cleared each time the update-asset state is entered and set by the OnMd5UrlInited callback.
    /// </summary>
    protected bool hasMd5UrlInited = false;
    protected bool hasOnZipLoadFinish = false;
    /// <summary>
    /// Third comma-separated field of the SDK login result.
    /// </summary>
    public String UserId = "";

    protected bool openGodMsg;
    protected bool openCameraEditor;
    protected string godMsgStr = string.Empty;

    /// <summary>
    /// Frame rate of the last frame only, not an average. The value is truncated, so a deltaTime of
    /// 0.07 gives 1/0.07 = 14.28, which becomes 14.
    /// </summary>
    public int FPS
    {
        get
        {
            fps = (int)(1d / Time.deltaTime);
            return fps;
        }
    }

    /// <summary>
    /// The log switch is applied first and instance is assigned before the state machine starts.
    /// Then either the full state flow or the simple setup runs, and finally the platform SDK and
    /// the SDKCenter object are set up.
    /// </summary>
    private void Start()
    {
        if (isDevelopmentPattern)
        {
            Debug.logger.logEnabled = true;
        }
        else
        {
            Debug.logger.logEnabled = false;
        }
        instance = this;
        // On Android, once PlayerPrefs records HasDecompressionAsset as 1, this allocates a byte
        // array of that size, drops the only reference, and forces a garbage collection.
        if (Application.platform == RuntimePlatform.Android && PlayerPrefs.HasKey("HasDecompressionAsset") && PlayerPrefs.GetInt("HasDecompressionAsset") == 1)
        {
            int reserveSize = 62914560;
            byte[] reserveBuffer = new byte[reserveSize];
            reserveBuffer = null;
            System.GC.Collect();
        }
        gameObject.transform.position = Vector3.zero;
        if (!SimpleGameModel)
        {
            stateMachine.Start();
        }
        else
        {
            SimpleInit();
        }
        if (isPlatform)
        {
            LanreroSdkManager.Instance.InitSdk();
        }
        if (!isDevelopmentPattern)
        {
            // Looked up by name, so a second GameCenter start reuses an existing SDKCenter instead
            // of creating another. Outside development mode there is at most one such object from
            // this code.
            GameObject sdkCenterObj = GameObject.Find("SDKCenter");
            if (sdkCenterObj == null)
            {
                sdkCenterObj = new GameObject();
                sdkCenterObj.name = "SDKCenter";
                sdkCenterObj.AddComponent<SDKCenter>();
            }
        }
    }

    /// <summary>
    /// Runs the base update first, then handles Escape, horn expiry, the dev time-scale keys, a
    /// periodic UI tick, and the voice manager update, which happens only on the platform build.
    /// </summary>
    private void Update()
    {
        base.Update();
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SdkExit();
        }
        if (IsChatHorn && Time.time - chatHornStartTime > chatHornTime)
        {
            // The start time is zeroed before the flag is cleared because the setter leaves the
            // time alone when the flag goes false.
            chatHornStartTime = 0f;
            IsChatHorn = false;
        }
        if (isDevelopmentPattern)
        {
            UpdateTimeScale();
        }
        // 1800 frames is about 60 seconds at the 30 fps target that EnterAwakeState sets outside
        // development mode.
        if (uIMng != null && Time.frameCount % 1800 == 0)
        {
            uIMng.Tick();
        }
        if (gcloudVoiceMng != null && isPlatform)
        {
            gcloudVoiceMng.Update();
        }
    }

    /// <summary>
    /// Holding Minus or Equals moves timeScale by 0.01 per frame, clamped to 0..10. The 0 and 9
    /// keys are checked afterwards, so in the same frame they override the step: 0 pauses and 9
    /// restores normal speed.
    /// </summary>
    private void UpdateTimeScale()
    {
        if (Input.GetKey(KeyCode.Minus))
        {
            Time.timeScale = Mathf.Max(Time.timeScale - 0.01f, 0f);
        }
        else if (Input.GetKey(KeyCode.Equals))
        {
            Time.timeScale = Mathf.Min(Time.timeScale + 0.01f, 10f);
        }
        if (Input.GetKey(KeyCode.Alpha0))
        {
            Time.timeScale = 0f;
        }
        else if (Input.GetKey(KeyCode.Alpha9))
        {
            Time.timeScale = 1f;
        }
    }

    /// <summary>
    /// On the platform build this exits through the SDK. Otherwise it clears every UI and tooltip
    /// and shows the quit window. It reads instance, so Start must already have run.
    /// </summary>
    public void SdkExit()
    {
        if (instance.isPlatform)
        {
            GameExit();
        }
        else
        {
            uIMng.SwitchToUI(GUIType.NONE, GUIType.NONE);
            ToolTipMng.CloseAllTooltip();
            uIMng.GenGUI(GUIType.QUITWND, true);
        }
    }

    /// <summary>
    /// Exits whatever result string is passed in.
    /// </summary>
    private void OnExitResult(string result)
    {
        GameExit();
    }

    /// <summary>
    /// Closes the network connection only in the full game mode, and stops the time manager if one
    /// exists.
    /// </summary>
    private void OnDisable()
    {
        if (!SimpleGameModel)
        {
            NetMsgMng.ConectClose();
        }
        if (timeMng != null)
        {
            timeMng.EndTime();
        }
    }

    /// <summary>
    /// A cut-down version of EnterAwakeState: stage and asset objects, settings, sound, camera and
    /// UI lookups, then all config tables loaded in one pass, ending directly in a CityStage. It
    /// sets up no network, no login managers and no DontDestroyOnLoad. Each call adds a new
    /// AssetLoad object.
    /// </summary>
    public void SimpleInit()
    {
        if (stageObj == null)
        {
            stageObj = new GameObject();
            stageObj.transform.parent = transform;
            stageObj.transform.localPosition = Vector3.zero;
            stageObj.name = "Stage";
        }

        GameObject assetObj = new GameObject();
        assetObj.transform.parent = transform;
        assetObj.transform.localPosition = Vector3.zero;
        assetObj.name = "AssetLoad";
        AssetMng assetMng = assetObj.AddComponent<AssetMng>();
        assetMng.Init();

        if (systemSettingMng == null)
        {
            systemSettingMng = SystemSettingMng.CreateNew();
        }

        soundMng = SoundMng.CreateNew();

        cameraMng = gameObject.GetComponent<CameraMng>();
        if (cameraMng == null)
        {
            Debug.LogError("can't find cameraMng, please check it!");
        }

        uIMng = gameObject.GetComponent<UIMng>();
        if (uIMng == null)
        {
            Debug.LogError("can't find uiMng, please check it!");
        }

        // The config tables are loaded before the CityStage component is added.
        InitConfigTable();
        curGameStage = stageObj.AddComponent<CityStage>();
    }

    private void ResgistMsg()
    {
    }

    /// <summary>
    /// Builds 11 states, each wired to its own enter, exit and per-frame action handlers, then
    /// lists the event transitions each state accepts. Exit handlers compare the target state's
    /// name with "waitConnect", so the string names here must stay in step with them.
    /// </summary>
    protected override void InitStateMachine()
    {
        State updateAssetState = new State("updateAsset", stateMachine);
        updateAssetState.onEnter += EnterUpdateAssetState;
        updateAssetState.onExit += ExitUpdateAssetState;
        updateAssetState.onAction += UpdateAssetState;

        State awakeState = new State("awake", stateMachine);
        awakeState.onEnter += EnterAwakeState;
        awakeState.onExit += ExitAwakeState;
        awakeState.onAction += UpdateAwakeState;

        State initConfigState = new State("initConfig", stateMachine);
        initConfigState.onEnter += EnterInitConfigState;
        initConfigState.onExit += ExitInitConfigState;
        initConfigState.onAction += UpdateInitConfigState;

        State loginState = new State("login", stateMachine);
        loginState.onEnter += EnterLoginState;
        loginState.onExit += ExitLoginState;
        loginState.onAction += UpdateLoginState;

        State waitConnectState = new State("waitConnect", stateMachine);
        waitConnectState.onEnter += EnterWaitConnectState;
        waitConnectState.onExit += ExitWaitConnectState;
        waitConnectState.onAction += UpdateWaitConnectState;

        State selectCharState = new State("selectChar", stateMachine);
        selectCharState.onEnter += EnterSelectCharState;
        selectCharState.onExit += ExitSelectCharState;
        selectCharState.onAction += UpdateSelectCharState;

        State createCharState = new State("createChar", stateMachine);
        createCharState.onEnter += EnterCreateCharState;
        createCharState.onExit += ExitCreateCharState;
        createCharState.onAction += UpdateCreateCharState;

        State enterCityState = new State("enterCity", stateMachine);
        enterCityState.onEnter += EnterInitCityState;
        enterCityState.onExit += ExitInitCityState;
        enterCityState.onAction += UpdateInitCityState;

        State runCityState = new State("runCity", stateMachine);
        runCityState.onEnter += EnterRunCityState;
        runCityState.onExit += ExitRunCityState;
        runCityState.onAction += UpdateRunCityState;

        State enterDungeonState = new State("enterDungeon", stateMachine);
        enterDungeonState.onEnter += EnterInitDungeonState;
        enterDungeonState.onExit += ExitInitDungeonState;
        enterDungeonState.onAction += UpdateInitDungeonState;

        State runDungeonState = new State("runDungeon", stateMachine);
        runDungeonState.onEnter += EnterRunDungeonState;
        runDungeonState.onExit += ExitRunDungeonState;
        runDungeonState.onAction += UpdateRunDungeonState;

        // Startup path: awake leads to updateAsset or initConfig, updateAsset leads to initConfig,
        // and initConfig leads only to login. EnterAwakeState itself always sends UPDATEASSET.
        awakeState.Add<EventTransition>(updateAssetState, (int)EventType.UPDATEASSET);
        awakeState.Add<EventTransition>(initConfigState, (int)EventType.INIT_CONFIG);

        updateAssetState.Add<EventTransition>(initConfigState, (int)EventType.INIT_CONFIG);

        initConfigState.Add<EventTransition>(loginState, (int)EventType.LOGIN);

        // The self-transition lets a LOGIN event, for example from GoPassWord, be accepted while
        // the login state is already active.
        loginState.Add<EventTransition>(loginState, (int)EventType.LOGIN);
        loginState.Add<EventTransition>(selectCharState, (int)EventType.SELECTCHAR);
        loginState.Add<EventTransition>(createCharState, (int)EventType.CREATCHAR);
        // waitConnect can be entered from login, selectChar, createChar, runCity and runDungeon.
        // Its own exits (login, selectChar, createChar, enterCity, enterDungeon) let the game
        // resume at whichever stage the next event names after reconnecting.
        loginState.Add<EventTransition>(waitConnectState, (int)EventType.WAIT_CONNECT);
        loginState.Add<EventTransition>(updateAssetState, (int)EventType.UPDATEASSET);

        waitConnectState.Add<EventTransition>(loginState, (int)EventType.LOGIN);
        waitConnectState.Add<EventTransition>(selectCharState, (int)EventType.SELECTCHAR);
        waitConnectState.Add<EventTransition>(createCharState, (int)EventType.CREATCHAR);
        waitConnectState.Add<EventTransition>(enterCityState, (int)EventType.ENTER_CITY);
        waitConnectState.Add<EventTransition>(enterDungeonState, (int)EventType.ENTER_DUNGEON);

        selectCharState.Add<EventTransition>(enterCityState, (int)EventType.ENTER_CITY);
        selectCharState.Add<EventTransition>(createCharState, (int)EventType.CREATCHAR);
        selectCharState.Add<EventTransition>(enterDungeonState, (int)EventType.ENTER_DUNGEON);
        selectCharState.Add<EventTransition>(loginState, (int)EventType.LOGIN);
        selectCharState.Add<EventTransition>(waitConnectState, (int)EventType.WAIT_CONNECT);

        createCharState.Add<EventTransition>(selectCharState, (int)EventType.SELECTCHAR);
        createCharState.Add<EventTransition>(loginState, (int)EventType.LOGIN);
        createCharState.Add<EventTransition>(enterCityState, (int)EventType.ENTER_CITY);
        createCharState.Add<EventTransition>(enterDungeonState, (int)EventType.ENTER_DUNGEON);
        createCharState.Add<EventTransition>(waitConnectState, (int)EventType.WAIT_CONNECT);

        // enterCity can also fall back to updateAsset. enterDungeon, below, accepts only
        // RUN_DUNGEON.
        enterCityState.Add<EventTransition>(runCityState, (int)EventType.RUN_CITY);
        enterCityState.Add<EventTransition>(updateAssetState, (int)EventType.UPDATEASSET);

        runCityState.Add<EventTransition>(enterCityState, (int)EventType.ENTER_CITY);
        runCityState.Add<EventTransition>(enterDungeonState, (int)EventType.ENTER_DUNGEON);
        runCityState.Add<EventTransition>(loginState, (int)EventType.LOGIN);
        runCityState.Add<EventTransition>(selectCharState, (int)EventType.SELECTCHAR);
        runCityState.Add<EventTransition>(updateAssetState, (int)EventType.UPDATEASSET);
        runCityState.Add<EventTransition>(waitConnectState, (int)EventType.WAIT_CONNECT);

        enterDungeonState.Add<EventTransition>(runDungeonState, (int)EventType.RUN_DUNGEON);

        runDungeonState.Add<EventTransition>(enterCityState, (int)EventType.ENTER_CITY);
        runDungeonState.Add<EventTransition>(enterDungeonState, (int)EventType.ENTER_DUNGEON);
        runDungeonState.Add<EventTransition>(loginState, (int)EventType.LOGIN);
        runDungeonState.Add<EventTransition>(waitConnectState, (int)EventType.WAIT_CONNECT);

        // In simple mode no initial state is set, which matches Start skipping stateMachine.Start.
        if (!SimpleGameModel)
        {
            stateMachine.initState = awakeState;
        }
    }

    public bool HasMd5UrlInited
    {
        get { return hasMd5UrlInited; }
        set { hasMd5UrlInited = value; }
    }
    public bool HasOnZipLoadFinish
    {
        get { return hasOnZipLoadFinish; }
        set { hasOnZipLoadFinish = value; }
    }


    /// <summary>
    /// Destroy removes the old stage only at the end of the frame, unlike the DestroyImmediate used
    /// on exit. The md5 flag is reset so the new stage sees only a fresh OnMd5UrlInited call.
    /// </summary>
    protected virtual void EnterUpdateAssetState(State _from, State _to, fsm.Event _event)
    {
        GameObject.Destroy(stageObj.GetComponent<GameStage>());
        curGameStage = stageObj.AddComponent<UpdateAssetStage>();
        hasMd5UrlInited = false;
    }

    /// <summary>
    /// Unregisters the stage before destroying it immediately, so the next state's enter handler
    /// starts with curGameStage null.
    /// </summary>
    protected virtual void ExitUpdateAssetState(State _from, State _to, fsm.Event _event)
    {
        curGameStage.UnRegistAll();
        DestroyImmediate(curGameStage, true);
        curGameStage = null;
    }

    protected virtual void UpdateAssetState(State _curState)
    {
    }

    /// <summary>
    /// The result string is ignored; only the flag is raised.
    /// </summary>
    public void OnMd5UrlInited(string result)
    {
        hasMd5UrlInited = true;
    }

    /// <summary>
    /// Stores the returned string and raises the flag that HasOnZipLoadFinish exposes.
    /// </summary>
    public void OnZipLoaded(string result)
    {
        Debug.Log("Ios那边回应了，小包已经下载完毕！！！可以解压了"+result);
        zipLoadFromSdkUrl = result;
        hasOnZipLoadFinish = true;
    }





    /// <summary>
    /// One-time bootstrap, since awake is the initial state and no transition returns to it. It
    /// caps the frame rate outside development mode, clears the asset cache, builds the Stage and
    /// AssetLoad children, creates managers that do not exist yet, and keeps this object across
    /// scene loads. It ends by sending UPDATEASSET, so startup always passes through the
    /// asset-update state.
    /// </summary>
    protected virtual void EnterAwakeState(State _from, State _to, fsm.Event _event)
    {
        if (!isDevelopmentPattern)
        {
            Application.targetFrameRate = 30;
        }

        Caching.CleanCache();

        LayerMng.Init();

        if (stageObj == null)
        {
            stageObj = new GameObject();
            stageObj.transform.parent = transform;
            stageObj.transform.localPosition = Vector3.zero;
            stageObj.name = "Stage";
        }

        GameObject assetObj = new GameObject();
        assetObj.transform.parent = transform;
        assetObj.transform.localPosition = Vector3.zero;
        assetObj.name = "AssetLoad";
        AssetMng assetMng = assetObj.AddComponent<AssetMng>();
        assetMng.Init();

        if (systemSettingMng == null)
        {
            systemSettingMng = SystemSettingMng.CreateNew();
        }

        soundMng = SoundMng.CreateNew();

        BadWordChecker.loadFromResources("badwords");

        // Keeps this object and its Stage and AssetLoad children alive across scene loads, which
        // the static manager references depend on.
        DontDestroyOnLoad(gameObject);

        if (netMsgMng == null)
        {
            // Created once with a fixed host and port; later awake runs keep the existing manager.
            netMsgMng = NetMsgMng.CreateNew("192.168.1.185", 8000);
        }

        // The camera and UI managers must already be components on this object. A missing one is
        // only logged, and later handlers call them without checks.
        cameraMng = gameObject.GetComponent<CameraMng>();
        if (cameraMng == null)
        {
            Debug.LogError("can't find cameraMng, please check it!");
        }

        uIMng = gameObject.GetComponent<UIMng>();
        if (uIMng == null)
        {
            Debug.LogError("can't find uiMng, please check it!");
        }

        // Unlike the camera and UI managers, a missing Spawner is added instead of just logged.
        spawner = gameObject.GetComponent<Spawner>();
        if (spawner == null)
        {
            spawner = gameObject.AddComponent<Spawner>();
        }

        if (loginMng == null)
        {
            loginMng = LoginMng.CreateNew();
        }
        if (loginNoticeMng == null)
        {
            loginNoticeMng = LoginNoticeMng.CreateNew();
        }
        if (abilityMng == null)
        {
            abilityMng = AbilityMng.CreateNew();
        }
        if (limboMng == null) limboMng = LimboMng.CreateNew();
        if (messageMng == null)
        {
            messageMng = MessageInstanceMng.CreateNew();
        }
        if (previewManager == null)
        {
            previewManager = PreviewManager.CreateNew();
        }
        if (msgLoackingMng == null)
        {
            msgLoackingMng = MsgLoackingMng.CreateNew();
        }
        if (gcloudVoiceMng == null)
        {
            gcloudVoiceMng = GCloudVoiceMng.CreateNew();
        }

        ResgistMsg();
        stateMachine.Send((int)GameCenter.EventType.UPDATEASSET);
    }

    protected virtual void ExitAwakeState(State _from, State _to, fsm.Event _event)
    {

    }

    protected virtual void UpdateAwakeState(State _curState)
    {
    }

    /// <summary>
    /// Starts the bundle file table load, loads every config table, and creates the message window.
    /// UpdateInitConfigState then waits for the loading to finish.
    /// </summary>
    protected virtual void EnterInitConfigState(State _from, State _to, fsm.Event _event)
    {
        ConfigMng.Instance.InitBundleFileDataTable();
        InitConfigTable();

        // msg window
        uIMng.GenGUI(GUIType.MESSAGE, true);
        ResgistMsg();
    }

    protected virtual void ExitInitConfigState(State _from, State _to, fsm.Event _event)
    {

    }

    protected virtual void UpdateInitConfigState(State _curState)
    {
        // Moves on to login only when ConfigMng reports no pending loads and the bundle table flag
        // is set. It checks this every frame until both hold.
        if (ConfigMng.Instance.Pendings == 0 && ConfigMng.Instance.hasInitBundleFileDataTable)
        {
            stateMachine.Send((int)GameCenter.EventType.LOGIN);
        }
    }

    /// <summary>
    /// Unloads unused assets first, then loads each table through ConfigMng in a fixed sequence.
    /// Both this method and SimpleInit depend on the same list, so a new table added here reaches
    /// both paths.
    /// </summary>
    protected void InitConfigTable()
    {
        Resources.UnloadUnusedAssets();

        ConfigMng cfgMng = ConfigMng.Instance;

        cfgMng.InitArrowRefTable();
        cfgMng.InitPlayerConfigRefTable();
        cfgMng.InitPlayerExpRefTable();
        cfgMng.InitSceneRefTable();
        cfgMng.InitSceneItemRefTable();
        cfgMng.InitSceneItemDisRefTable();
        cfgMng.InitUILevelConfigRefTable();
        cfgMng.InitDiamondRefTable();
        cfgMng.InitDiamondExpRefTable();
        cfgMng.InitUseLimitRefTable();
        cfgMng.InitEquipmentRefTable();
        cfgMng.InitSceneNPCRefTable();
        cfgMng.InitNPCActionRefTable();
        cfgMng.InitNPCAIRefTable();
        cfgMng.InitNPCTypeRefTable();
        cfgMng.InitFlyPointRefTable();
        cfgMng.InitImproveRefTable();
        cfgMng.InitSkillMainRefTable();
        cfgMng.InitSkillGroupConfigRefTable();
        cfgMng.InitSkillRuneRefTable();
        cfgMng.InitSkillMainLvRefTable();
        cfgMng.InitStarLevelRefTable();
        cfgMng.InitSkillPerformanceRefTable();
        cfgMng.InitSkillBuffRefTable();
        cfgMng.InitSkillLvDataRefTable();
        cfgMng.InitSysOpenRefTable();
        cfgMng.InitSuitRefTable();
        cfgMng.InitPeakLvRefTable();
        cfgMng.InitLargeMapRefTable();
        cfgMng.InitSourceRefTable();
        cfgMng.InitMonsterTable();
        cfgMng.InitMonsterDistributionRef();
        cfgMng.InitMoveSandRefTable();
        cfgMng.InitMarketRefTable();
        cfgMng.InitRelationRefTable();
        cfgMng.InitRankElementRefTable();
        cfgMng.InitRelicRefTable();
        cfgMng.InitRelicRecoveredRef();
        cfgMng.InitRelicRecoveredLvRef();
        cfgMng.InitRubbishSwordRef();
        cfgMng.InitAngelRankRefTable();
        cfgMng.InitArtifactRefTable();
        cfgMng.InitRelicExpRefTable();
        cfgMng.InitRelicLevelSkillRefTable();
        cfgMng.InitRechargeRefTable();
        cfgMng.InitVipRefTable();
        cfgMng.InitRechargeLoginRefTable();
        cfgMng.InitRechargeGrowRefTable();
        cfgMng.InitRechargeFirstRefTable();
        cfgMng.InitPassiveSkillRefTable();
        cfgMng.InitDungeonGroupRefTable();
        cfgMng.InitTrialsGroupRefTable();
        cfgMng.InitTrialsRewardRefTable();
        cfgMng.InitTargetMainRefTable();
        cfgMng.InitTargetConfigRefTable();
        cfgMng.InitTimeLimitSwitchRefTable();
        cfgMng.InitTextReplaceConfigRefTable();
        cfgMng.InitTreasuresActiveRefTable();
        cfgMng.InitWildBossRefTable();
        cfgMng.InitCampRefTable();
        cfgMng.InitCreateSettingRefTable();
        cfgMng.InitEquipImpRewardRefTable();
        cfgMng.InitGSRewardRefTable();
        cfgMng.InitHeroStarRewardRefTable();
        cfgMng.InitHeroMasteryRefTable();
        cfgMng.InitHeroMasteryGrowRefTable();
        cfgMng.InitHeroMasteryLevelRefTable();
        cfgMng.InitRechargeDaysRewardRefTable();
        cfgMng.InitChargeSumsetRefTabel();
        cfgMng.InitVipCardRefTable();
        cfgMng.InitDiamondInvestRewardRefTable();
        cfgMng.InitMonthInvestRewardRefTable();
        cfgMng.InitVipInvestRewardRefTable();
        cfgMng.InitDailyChargeRefTable();
        cfgMng.InitKingSquareRefTable();
        cfgMng.InitBattleFieldRefTable();
        cfgMng.InitBattleGradeRefTable();
        cfgMng.InitDungeonRefTable();
        cfgMng.InitMasteryRefTable();
        cfgMng.InitMasteryExpRefTable();
        cfgMng.InitTaskgroupRefTable();
        cfgMng.InitCrusadeRefTable();
        cfgMng.InitGuildDungeonTeamRefTable();
        cfgMng.InitGuildFunctionRefTable();
        cfgMng.InitGuildRankRefTable();
        cfgMng.InitGuildRedBoxRefTable();
        cfgMng.InitUILabelTranslationRefTable();
        cfgMng.InitActivereMinderRefTable();
        cfgMng.InitAdventureStoreRefTable();
        cfgMng.InitRandPropRefTable();
        cfgMng.InitTaskConfigTable();
        cfgMng.InitTrapRefTable();
        cfgMng.InitTitleRefTable();
        cfgMng.InitNewguideRefTable();
        cfgMng.InitNameRefTable();
        cfgMng.InitBubbleRefTable();
        cfgMng.InitAbyssConfigRefTable();
        cfgMng.InitSFBConfigRefTable();
        cfgMng.InitRetrieveRewardRefTable();
        cfgMng.InitPetThingsConfigRefTable();
        cfgMng.InitEntourageRefTable();
        cfgMng.InitEntourageExpRefTable();
        cfgMng.InitEntourageTalkRefTable();
        cfgMng.InitAttributeTypeRefTable();
        cfgMng.InitParaRefTable();
        cfgMng.InitDebrisRefTable();
        cfgMng.InitServerMSGRefTable();
        cfgMng.InitPetRefTable();
        cfgMng.InitPetExpRefTable();
        cfgMng.InitLimboRefTable();
        cfgMng.InitPetSkillRefTable();
        cfgMng.InitPetSkillRateRefTable();
        cfgMng.InitPetCollectRefTable();
        cfgMng.InitStoreCellRefTable();
        cfgMng.InitMallRefTable();
        cfgMng.InitNPCRefTable();
        cfgMng.InitGuildPowerRefTable();
        cfgMng.InitGuildTecExpRefTable();
        cfgMng.InitGuildTecRefTable();
        cfgMng.InitTipsRefTable();
        cfgMng.InitMountRefTable();
        cfgMng.InitGuildDonateRefTable();
        cfgMng.InitGuildDungeonRefTable();
        cfgMng.InitGuildDropContentRefTable();
        cfgMng.InitMountEqRefTable();
        cfgMng.InitMountIllusionRefTable();
        cfgMng.InitGuildLevRefTable();
        cfgMng.InitCosmeticRefTable();
        cfgMng.InitFettersRefTable();
        cfgMng.InitFettersLvRefTable();
        cfgMng.InitSoulLinkRefTable();
        cfgMng.InitArenaRewardRefTable();
        cfgMng.InitPrivateBossRefTable();
        cfgMng.InitCountryEnRefTable();
        cfgMng.InitFortressRefTable();
        cfgMng.InitCampActRefTable();
        cfgMng.InitWarFightGuideRefTable();
        cfgMng.InitHeroExpeditionRefTable();
        cfgMng.InitFittingRoom();
        cfgMng.InitActivitiesRefTable();
        cfgMng.InitActRewardsRefTable();
        cfgMng.InitSignsRefTable();
        cfgMng.InitSignsRewardsRefTable();
        cfgMng.InitMailRefTable();
        cfgMng.InitDailyRewardRefTable();
        cfgMng.InitLevelRewardRefTable();
        cfgMng.InitDrawRefTable();
        cfgMng.InitArcheologyPointRefTable();
        cfgMng.InitArcheologyEnemyRefTable();
        cfgMng.IniHerosChallengeRefTable();
        cfgMng.InitOnlineRewardRefTable();
        cfgMng.InitAchievementRefTable();
        cfgMng.InitAchieveLevelRefTable();
        cfgMng.InitAchieveTypeRefTable();
        cfgMng.InitAdventureRefTable();
        cfgMng.InitTruckRefTable();
        cfgMng.InitBuyGoldRefTable();
        cfgMng.InitStarPropertyRefTable();
        cfgMng.InitRoyalBoxRefTable();
        cfgMng.InitPostWeekRewardRefTable();
        cfgMng.InitBigLuckWheelRefTable();
        cfgMng.InitBehaviorRefTable();
        cfgMng.InitGrowthConfigRefTable();
        cfgMng.InitGrowthTypeRefTable();
        cfgMng.InitMainCityHangUpRefTable();
        cfgMng.InitPowerFurnRefTable();
        cfgMng.InitPowerFurnLevelRefTable();
        cfgMng.InitInscriptionConfigRefTable();
        cfgMng.InitInscriptionGrowRefTable();
        cfgMng.InitInscriptionClassRefTable();
        cfgMng.InitCiviServiceRefTable();
        cfgMng.InitBoxingClubRefTable();
        cfgMng.InitAbyssBoxRefTable();
        cfgMng.InitDungeonStageRefTable();
        cfgMng.InitChapterRefTable();
        cfgMng.InitWingRefTable();
        cfgMng.InitWingLevelRefTable();
        cfgMng.InitWingIllusionRefTable();
        cfgMng.InitRingRefTable();
        cfgMng.InitRingLevelRefTable();
        cfgMng.InitRingGhostRefTable();
        cfgMng.InitDevilRefTable();	
        cfgMng.InitToppkRefTable();
        cfgMng.InitToppkRankRewardRefTable();
        cfgMng.InitToppkScoreRewardRefTable();
        cfgMng.InitParallelTrigerRefTable();
        cfgMng.InitCardTaskRefTable();
        cfgMng.InitGemIntoRefTable();
        cfgMng.InitGemIntoPropRefTable();
        cfgMng.InitUiTypeRefTable();
        cfgMng.InitPlayerUpRefTable();
        cfgMng.InitOpenServiceActRefTable();
        cfgMng.InitRiftActRefTable();
        cfgMng.InitMonsterPopRefTable();
        cfgMng.InitSkyLadderRefTable();
        cfgMng.InitYuanGodRefTable();
        cfgMng.InitCrossServerRefTable();
        cfgMng.InitTeamRefTable();
        cfgMng.InitAngelSwordRefTable();
        cfgMng.InitAngelSwordModelRefTable();
        cfgMng.InitAngelSwordCultureRefTable();
        cfgMng.InitDimensityRefTable();
        cfgMng.InitHeroDekaronRefTable();
        cfgMng.InitGuildAngleTable();
        cfgMng.InitGuilddungeonTable();
        cfgMng.InitNewCampActiveTable();
        cfgMng.InitRecommendRefTable();
        cfgMng.InitGuildPointRefTable();
        cfgMng.InitTigerMachineRefTable();
        cfgMng.InitStarSoulListRefTable();
        cfgMng.InitStarSoulSetRefTable();
        cfgMng.InitStarSoulHolesRefTable();
        cfgMng.InitStarSoulBuyRefTable();
        cfgMng.InitGuildRankingSignRefTable();
        cfgMng.InitGuildHomelandRefTable();
        cfgMng.InitGuildHomelandMonstrRefTable();
        cfgMng.InitSetsWordRefTable();
        cfgMng.InitManyActivitiesRefTable();
        cfgMng.InitRechargeRedEnvelopeRefTable();
    }

    /// <summary>
    /// True from the SDK login result until OnPlatformLoginLose clears it.
    /// </summary>
    public bool HasPlatformLogin
    {
        get { return hasPlatformLogin; }
    }
    /// <summary>
    /// Resets the camera, quality and UI, and replaces any current stage with a LoginStage that
    /// gets a fresh SceneMng, mirrored in the static sceneMng. On the platform build it then either
    /// logs out through the SDK (after a user switch) or asks the SDK to log in. In both cases a
    /// new serialize id is registered as pending with msgLoackingMng.
    /// </summary>
    protected virtual void EnterLoginState(State _from, State _to, fsm.Event _event)
    {
        cameraMng.updateMainCamera = false;
        originQaulity = systemSettingMng.InitCurRendererQuality();
        uIMng.ReleaseGUI(GUIType.UPDATEASSET);
        uIMng.SwitchToUIAndCleanOther(GUIType.NONE, true);
        cameraMng.BlackCoverAll(true);

        if (curGameStage != null)
        {
            curGameStage.UnRegistAll();
            // DestroyImmediate removes the old stage before AddComponent, so the new LoginStage is
            // the only GameStage on stageObj.
            DestroyImmediate(curGameStage, true);
            curGameStage = null;
        }
        curGameStage = stageObj.AddComponent<LoginStage>();
        soundMng.CleanLoadedSoundAssets();
        soundMng.AutoPlayBGM();
        curGameStage.sceneMng = SceneMng.CreateNew();
        sceneMng = curGameStage.sceneMng;

        if (isPlatform)
        {
            if (isLogOut)
            {
                LanreroSdkManager.Instance.UsrLogout1();
                isLogOut = false;
                platformLoginSeralizeID = (int)NetMsgMng.CreateNewSerializeID();
                msgLoackingMng.UpdateSerializeList(platformLoginSeralizeID, true, false);
            }
            else if (loginMng.Login_Name.Length == 0 || !HasPlatformLogin)
            {
                LanreroSdkManager.Instance.UsrLogin(this.gameObject.name, "OnLoginResult");
                platformLoginSeralizeID = (int)NetMsgMng.CreateNewSerializeID();
                msgLoackingMng.UpdateSerializeList(platformLoginSeralizeID, true, false);
            }
        }
    }

    /// <summary>
    /// Leaving for waitConnect defers the login UI hide until waitConnect exits. The login screen
    /// is not hidden while the connection attempt runs.
    /// </summary>
    protected virtual void ExitLoginState(State _from, State _to, fsm.Event _event)
    {
        if (_to.name != "waitConnect")
        {
            ExitLoginState();
        }
        else
        {
            OnExitWaitConnect = ExitLoginState;
        }
    }

    protected void ExitLoginState()
    {
        uIMng.HideGUI(GUIType.LOGIN);
    }

    protected virtual void UpdateLoginState(State _curState)
    {
        NetUpdate();
    }

    /// <summary>
    /// Clears both login and reconnect flags and sends LOGIN before closing the connection.
    /// </summary>
    public void OnPlatformLoginLose()
    {
        hasPlatformLogin = false;
        IsReConnecteding = false;
        GoPassWord();
		NetMsgMng.ConectClose();

    }

    protected bool hasPlatformLogin = false;
    protected int platformLoginSeralizeID = 0;
    /// <summary>
    /// Expects six comma-separated fields: device id, device number, user id, user name, source id
    /// and token. It releases the pending login id first, then packs the fields into a JSON login
    /// name with an empty password. For example, "d,n,42,bob,3,tk" gives UserId "42", SDKType 3 and
    /// a Login_Name whose SourceID is "3". Fewer than six fields, or a non-numeric source id, throw
    /// after the flag and the release have already happened.
    /// </summary>
    private void OnLoginResult(string result)
    {
        hasPlatformLogin = true;
        msgLoackingMng.UpdateSerializeList(platformLoginSeralizeID, false, false);
        platformLoginSeralizeID = 0;
        string[] strArr = result.Split(',');
        string deviceID = strArr[0];
        string deviceNo = strArr[1];
        string userID = strArr[2];
        string userName = strArr[3];
        string sourceID = strArr[4];
        string token = strArr[5];
        isPassAuditModel = false;
        loginMng.SDKUserName = userName;
        UserId = userID;
        JsonData js = new JsonData();
        js["DeviceID"] = deviceID;
        js["DeviceNo"] = deviceNo;
        js["UserID"] = userID;
        js["UserName"] = userName;
        js["SourceID"] = sourceID;
        js["Token"] = token;
        loginMng.SDKType = Convert.ToUInt32(sourceID);
        loginMng.Login_Name = js.ToJson();
        loginMng.Login_Word = string.Empty;
    }

    /// <summary>
    /// If the stored login name is JSON containing a token, its Token and UserID are overwritten
    /// with fixed values. isLogOut is then set so the next EnterLoginState logs out through the SDK
    /// instead of logging in. The _user argument is not read.
    /// </summary>
    public void OnSwitchUserResult(string _user)
    {
        if (loginMng.Login_Name.Contains("Token"))
        {
            JsonData jd = LitJson.JsonMapper.ToObject(loginMng.Login_Name);
            if (jd != null)
            {
                jd["Token"] = "a";
                jd["UserID"] = "0";
                loginMng.Login_Name = jd.ToJson();
            }
        }
 
        isLogOut = true;
        GoPassWord();
    }


    /// <summary>
    /// Set by OnSwitchUserResult and consumed, then cleared, by EnterLoginState.
    /// </summary>
    protected bool isLogOut = false;


    /// <summary>
    /// Starts the timeout clock and registers a new pending serialize id, which exit or timeout
    /// releases.
    /// </summary>
    protected virtual void EnterWaitConnectState(State _from, State _to, fsm.Event _event)
    {
        hasFail = false;
        enterConnectTime = Time.time;
        connectSerlizedID = (int)NetMsgMng.CreateNewSerializeID();
        msgLoackingMng.UpdateSerializeList(connectSerlizedID, true, true);
    }

    /// <summary>
    /// Runs the exit work that the previous state deferred through OnExitWaitConnect, once, then
    /// clears it so it cannot run on a later exit.
    /// </summary>
    protected virtual void ExitWaitConnectState(State _from, State _to, fsm.Event _event)
    {
        msgLoackingMng.UpdateSerializeList(connectSerlizedID, false, true);
        connectSerlizedID = 0;

        if (OnExitWaitConnect != null)
        {
            OnExitWaitConnect();
            OnExitWaitConnect = null;
        }
    }

    /// <summary>
    /// Fails at most once per entry. For example, after entering at t=100 the failure fires once
    /// Time.time reaches 110: the pending id is released and the reconnect UI is shown. After that
    /// hasFail keeps the first branch false, so NetUpdate still runs every frame.
    /// </summary>
    protected virtual void UpdateWaitConnectState(State _curState)
    {
        if (!hasFail && Time.time - enterConnectTime >= connectWaitTime)
        {
            hasFail = true;
            msgLoackingMng.UpdateSerializeList(connectSerlizedID, false, true);
            connectSerlizedID = 0;
            uIMng.SwitchToUI(GUIType.RECONNECT, GUIType.NONE);
            uIMng.HideGUI(GUIType.WEAKNETWORK);
        }
        else
        {
            NetUpdate();
        }
    }

    protected float enterConnectTime;
    protected bool hasFail;
    protected int connectSerlizedID;
    /// <summary>
    /// Seconds UpdateWaitConnectState waits before showing the reconnect UI.
    /// </summary>
    protected float connectWaitTime = 10.0f;

    protected float startConnectTime;

    /// <summary>
    /// One-shot callback that the login, select and create exit handlers set when leaving for
    /// waitConnect. ExitWaitConnectState invokes it and then clears it.
    /// </summary>
    public System.Action OnExitWaitConnect;

    /// <summary>
    /// Assumes curGameStage is set, since UnRegistAll is called on it directly. The old component
    /// is removed with Destroy, then a CharacterSelectStage with its own SceneMng is added.
    /// </summary>
    protected void EnterSelectCharState(State _from, State _to, fsm.Event _event)
    {
        curGameStage.UnRegistAll();
        curGameStage = null;
        GameObject.Destroy(stageObj.GetComponent<GameStage>());
        curGameStage = stageObj.AddComponent<CharacterSelectStage>();
        curGameStage.sceneMng = SceneMng.CreateNew();
        sceneMng = curGameStage.sceneMng;
    }

    /// <summary>
    /// Same deferral rule as ExitLoginState: the work is postponed while a reconnect is in
    /// progress.
    /// </summary>
    protected void ExitSelectCharState(State _from, State _to, fsm.Event _event)
    {
        if (_to.name != "waitConnect")
        {
            ExitSelectCharState();
        }
        else
        {
            OnExitWaitConnect = ExitSelectCharState;
        }
    }

    protected void ExitSelectCharState()
    {

    }

    protected void UpdateSelectCharState(State _curState)
    {
        NetUpdate(false);
    }



    /// <summary>
    /// Same stage swap as the select state, adding a CharacterCreateStage instead.
    /// </summary>
    protected void EnterCreateCharState(State _from, State _to, fsm.Event _event)
    {
        curGameStage.UnRegistAll();
        curGameStage = null;
        GameObject.Destroy(stageObj.GetComponent<GameStage>());
        curGameStage = stageObj.AddComponent<CharacterCreateStage>();
        curGameStage.sceneMng = SceneMng.CreateNew();
        sceneMng = curGameStage.sceneMng;
    }

    protected void ExitCreateCharState(State _from, State _to, fsm.Event _event)
    {
        // The sound replay is cancelled straight away, even when the stage stop is deferred to the
        // end of waitConnect.
        soundMng.CancelRePlay();
        if (_to.name != "waitConnect")
        {
            ExitCreateCharState();
        }
        else
        {
            OnExitWaitConnect = ExitCreateCharState;
        }
    }

    /// <summary>
    /// Stops the stage only if the current stage is still a CharacterCreateStage when this runs.
    /// After a deferral it may already have been replaced, and then nothing is stopped.
    /// </summary>
    protected void ExitCreateCharState()
    {
        CharacterCreateStage createStage = curGameStage as CharacterCreateStage;
        if (createStage != null)
        {
            createStage.Stop();
        }
    }

    protected void UpdateCreateCharState(State _curState)
    {
        NetUpdate(false);
    }

    /// <summary>
    /// Hides all reconnect and weak-network UI and clears the player's target. If a reconnect
    /// finishes in the scene the current stage already shows, it reports the scene entered and goes
    /// straight to runCity without reloading. Otherwise it shows the loading UI and builds a new
    /// CityStage with a fresh SceneMng.
    /// </summary>
    protected virtual void EnterInitCityState(State _from, State _to, fsm.Event _event)
    {
        uIMng.HideGUI(GUIType.AUTO_RECONNECT);
        uIMng.HideGUI(GUIType.RECONNECT);
		uIMng.HideGUI (GUIType.WEAKNETWORK);
        if (curMainPlayer != null)
        {
            curMainPlayer.CurTarget = null;
        }

        // mainPlayerMng is read only when sceneMng and curGameStage are both non-null, so it must
        // exist by then. IsReConnecteding is read here but not cleared.
        if (sceneMng != null && curGameStage != null && curGameStage.SceneID == mainPlayerMng.MainPlayerInfo.SceneID)
        {
            if (IsReConnecteding)
            {
                sceneMng.C2S_EnterSceneSucceed(false);
                PlayGameStage playStage = curGameStage as PlayGameStage;
                if (playStage != null)
                {
                    playStage.ExitReconnect();
                }
                GoRunCity();
                return;
            }
        }

        uIMng.SwitchToUIAndCleanOther(GUIType.LOADING, true);
        curGameStage.UnRegistAll();
        DestroyImmediate(curGameStage, true);
        curGameStage = null;
        sceneMng = SceneMng.CreateNew();
        curGameStage = stageObj.AddComponent<CityStage>();
        curGameStage.sceneMng = sceneMng;
        cameraMng.BlackCoverAll(true);
    }

    protected virtual void ExitInitCityState(State _from, State _to, fsm.Event _event)
    {
    }

    protected virtual void UpdateInitCityState(State _curState)
    {
        NetUpdate();
    }

    /// <summary>
    /// Each entry reloads the sound assets and background music. needWaitInit stays true for as
    /// long as the city runs and is cleared on exit.
    /// </summary>
    protected virtual void EnterRunCityState(State _from, State _to, fsm.Event _event)
    {
        soundMng.CleanLoadedSoundAssets();
        soundMng.AutoPlayBGM();

        AssetMng.needWaitInit = true;
    }

    protected virtual void ExitRunCityState(State _from, State _to, fsm.Event _event)
    {
        soundMng.StopPlayBGM();

        AssetMng.needWaitInit = false;
    }

    /// <summary>
    /// Logs a frame drop when the last frame ran below 15 fps; for example, a deltaTime of 0.08
    /// gives 12. The network is still pumped on every frame.
    /// </summary>
    protected virtual void UpdateRunCityState(State _curState)
    {
        if (FPS < pingMaxNum)
        {
            Debug.logger.Log("掉帧，帧率:" + FPS);
            NGUIDebug.Log("掉帧，帧率:" + FPS);
        }
        NetUpdate();
    }

    /// <summary>
    /// The dungeon counterpart of EnterInitCityState. The shortcut also requires the current stage
    /// to be a PlayGameStage, the loading UI is opened with false instead of true, and voice
    /// recording is stopped on both paths.
    /// </summary>
    protected virtual void EnterInitDungeonState(State _from, State _to, fsm.Event _event)
    {
        uIMng.HideGUI(GUIType.AUTO_RECONNECT);
        uIMng.HideGUI(GUIType.RECONNECT);
		uIMng.HideGUI (GUIType.WEAKNETWORK);
        if (curMainPlayer != null)
        {
            curMainPlayer.CurTarget = null;
        }

		if (sceneMng != null && curGameStage != null && curGameStage is PlayGameStage && curGameStage.SceneID == mainPlayerMng.MainPlayerInfo.SceneID) 
		{
			if(IsReConnecteding)
			{
				sceneMng.C2S_EnterSceneSucceed(false);
				PlayGameStage playStage = curGameStage as PlayGameStage;
				if(playStage != null)
				{
					playStage.ExitReconnect();
				}
				GoRunDungeon();
				chatMng.SuddenlyStopRecordVoice();
				return;
			}
		}
		
        uIMng.SwitchToUIAndCleanOther(GUIType.LOADING, false);
        curGameStage.UnRegistAll();
        DestroyImmediate(curGameStage, true);
        curGameStage = null;
        sceneMng = SceneMng.CreateNew();
        curGameStage = stageObj.AddComponent<DungeonStage>();
        curGameStage.sceneMng = sceneMng;

        #region 取消主播语音回放
        chatMng.SuddenlyStopRecordVoice();
        #endregion
    }

    protected virtual void ExitInitDungeonState(State _from, State _to, fsm.Event _event)
    {
    }

    protected virtual void UpdateInitDungeonState(State _curState)
    {
        NetUpdate();
    }

    /// <summary>
    /// Same sound and needWaitInit handling as the run-city state.
    /// </summary>
    protected virtual void EnterRunDungeonState(State _from, State _to, fsm.Event _event)
    {
        soundMng.CleanLoadedSoundAssets();
        soundMng.AutoPlayBGM();

        AssetMng.needWaitInit = true;
    }

    protected virtual void ExitRunDungeonState(State _from, State _to, fsm.Event _event)
    {
        soundMng.StopPlayBGM();

        AssetMng.needWaitInit = false;
    }

    protected virtual void UpdateRunDungeonState(State _curState)
    {
        NetUpdate();
    }

    /// <summary>
    /// Clears every pending serialize id before returning to login, so no waits left over from the
    /// old session remain.
    /// </summary>
    public void GoPassWord()
    {
        if (msgLoackingMng != null)
        {
            msgLoackingMng.CleanSerializeList();
        }
        stateMachine.Send((int)GameCenter.EventType.LOGIN);
    }

    /// <summary>
    /// Each Go* helper sends one event. Whether it moves the machine depends on the transitions
    /// InitStateMachine registered for the current state; for example, GoRunCity is listed only on
    /// enterCity.
    /// </summary>
    public void GoInitConfig()
    {
        stateMachine.Send((int)GameCenter.EventType.INIT_CONFIG);
    }

    public void GoSelectChar()
    {
        stateMachine.Send((int)GameCenter.EventType.SELECTCHAR);
    }

    public void GoCreatChar()
    {
        stateMachine.Send((int)GameCenter.EventType.CREATCHAR);
    }

    public void GoInitCity()
    {
        stateMachine.Send((int)GameCenter.EventType.ENTER_CITY);
    }

    public void GoRunCity()
    {
        stateMachine.Send((int)GameCenter.EventType.RUN_CITY);
    }

    public void GoInitDungeon()
    {
        stateMachine.Send((int)GameCenter.EventType.ENTER_DUNGEON);
    }

    public void GoRunDungeon()
    {
        stateMachine.Send((int)GameCenter.EventType.RUN_DUNGEON);
        
    }

    public void GotoUpdate()
    {
        stateMachine.Send((int)GameCenter.EventType.UPDATEASSET);
    }

    public void GoWaitConnect()
    {
        stateMachine.Send((int)GameCenter.EventType.WAIT_CONNECT);
    }

    /// <summary>
    /// Treats a missing stage the same as a missing object, so callers get true before any stage
    /// exists.
    /// </summary>
    public static bool IsDummyDestroyed(ObjectType _objectType, ulong _id)
    {
        return curGameStage == null || curGameStage.GetObject(_objectType, _id) == null;
    }

    /// <summary>
    /// Draws only in development mode and only while a stage with a scene manager exists. Paths use
    /// the current Gizmos color, sectors are drawn in blue 0.4 above the player's height, and
    /// sector counts 0.5 above it. The height defaults to 0.5 when there is no main player.
    /// </summary>
    private void OnDrawGizmos()
    {
        if (!isDevelopmentPattern)
        {
            return;
        }
        if (curGameStage != null && curGameStage.sceneMng != null && mainPlayerMng != null)
        {
            float height = 0.5f;
            Sector curSector = null;
            if (curMainPlayer != null)
            {
                height = curMainPlayer.transform.position.y;
                curSector = curMainPlayer.curSector;
                Gizmos.color = Color.green;
                DrawPath(curMainPlayer.GetMoveFSM());
            }
            if (curMainEntourage != null)
            {
                // Uses whatever color is current: green if the main player's path was just drawn.
                DrawPath(curMainEntourage.GetMoveFSM());
            }
            Gizmos.color = Color.blue;
            if (showSector)
            {
                curGameStage.DrawSector(height + 0.4f);
            }
            if (showSectorObjectCount)
            {
                curGameStage.DrawSectorObjectCountAt(curSector, height + 0.5f, 1, 1);
            }
        }
    }

    /// <summary>
    /// Vector3.zero stands for "no start yet". A line from the actor to the first point is drawn
    /// only when nextPathPoint is 0 or less. Each later point is joined to the one before it and
    /// marked with a sphere of radius 0.5.
    /// </summary>
    protected void DrawPath(ActorMoveFSM _actor)
    {
        if (_actor == null)
        {
            return;
        }
        if (_actor.path != null)
        {
            Vector3 startPos = Vector3.zero;
            // _actor.pathPoints start from previous path, here only draw current path
			if (_actor.nextPathPoint <= 0)
            {
                startPos = _actor.transform.position;
            }
            foreach (Vector3 position in _actor.path)
            {
                if (startPos != Vector3.zero)
                {
                    Gizmos.DrawLine(startPos, position);
                }
                Gizmos.DrawSphere(position, 0.5f);
                startPos = position;
            }
        }
    }

    /// <summary>
    /// On the platform build only the SDK logout runs. Otherwise it quits and then closes the
    /// connection.
    /// </summary>
    public void GameExit()
    {
        if (isPlatform)
        {
            LanreroSdkManager.Instance.UsrLogout();
        }
        else
        {
            Application.Quit();

			NetMsgMng.ConectClose();
        }
    }

    bool isConnected = false;
    /// <summary>
    /// Set from NetCenter.Connected on every NetUpdate. OnConnectStateChange fires only when the
    /// value actually changes.
    /// </summary>
    public bool IsConnected
    {
        get { return isConnected; }
        protected set
        {
            if (isConnected != value)
            {
                isConnected = value;
                if (isConnected)
                {
                }
				
				if (OnConnectStateChange != null) 
				{
					OnConnectStateChange(isConnected);
				}
            }
        }
    }

	/// <summary>
	/// Static, so listeners survive stage and state changes and get the new connection state as a
	/// bool.
	/// </summary>
	public static System.Action<bool> OnConnectStateChange = null;


    protected bool isReConnecteding = false;
    /// <summary>
    /// Read by the city and dungeon enter handlers to choose the reconnect shortcut. Cleared by
    /// OnPlatformLoginLose.
    /// </summary>
    public bool IsReConnecteding
    {
        get { return isReConnecteding; }
        set { isReConnecteding = value; }
    }


    /// <summary>
    /// Only its count matters; each entry is true. The PingTime setter clears it, and so does
    /// NetUpdate when no ping reply is outstanding.
    /// </summary>
    List<bool> pingListNum = new List<bool>();
    public List<bool> PingListNum
    {
        get { return pingListNum; }
    }
    protected long pingTime = 10;
    /// <summary>
    /// Setting a new round-trip time also clears the missed-ping list.
    /// </summary>
    public long PingTime{
        get { return pingTime; }
        set 
        {
            pingTime = value;
            pingListNum.Clear();
        }
    }
    /// <summary>
    /// Moving average updated in NetUpdate as (4·old + ping)/5 with integer division. For example,
    /// old 10 and ping 60 give (40+60)/5 = 20.
    /// </summary>
    protected long netDelayTime = 10;   // 网络延时
    public long NetDelayTime
    {
        get {
            return netDelayTime;
        }
        protected set 
        {
            netDelayTime = value;
        }
    }
    protected long pingStartTiem = 0;
    /// <summary>
    /// Every set counts one miss while fewer than pingMaxNum are recorded. The 5th miss closes the
    /// connection. The full-count check runs before the add, so the UI change comes on the 16th
    /// set: weak-network and loading panels are hidden, and auto-reconnect is shown only on a play
    /// stage.
    /// </summary>
    public long PingStartTime
    {
        get { return pingStartTiem; }
        set 
        {
            pingStartTiem = value;
            if (pingListNum.Count == pingMaxNum)
            {
                uIMng.HideGUI(GUIType.WEAKNETWORK);
                int sceneID = 0;
                PlayGameStage playStage = curGameStage as PlayGameStage;
                if (playStage != null)
                {
                    sceneID = playStage.SceneID;
                    uIMng.SwitchToUI(GUIType.AUTO_RECONNECT, GUIType.NONE);
                }
                uIMng.HideGUI(GUIType.PANELLOADING);
            }
            
            if (pingListNum.Count < pingMaxNum)
            {
                // 添加掉线次数
                pingListNum.Add(true);
                if (pingListNum.Count == 5)
                {
                    NetMsgMng.ConectClose();
                }
            }
        }
    }

    /// <summary>
    /// Seconds accumulated while NetCenter.LastConnectedPing is positive; reset after each resend
    /// and whenever that value is not positive.
    /// </summary>
    private float curPingNetSendStartTime = 0f;
    /// <summary>
    /// Extra seconds, beyond LastConnectedPing, allowed before pings are resent faster.
    /// </summary>
    public float pingWarnningTime = 2f;

    /// <summary>
    /// Marks that a ping was sent, so the next reply folds PingTime into NetDelayTime exactly once.
    /// </summary>
    protected bool lastFrameHasPing = false;
    /// <summary>
    /// Pumps incoming messages and refreshes IsConnected; does nothing more while disconnected.
    /// While LastConnectedPing is positive, once the time accumulated beyond it exceeds
    /// pingWarnningTime, a ping goes out every 30th frame (about 1 s at 30 fps); otherwise every
    /// 150th frame (about 5 s). When it is not positive, the miss list is cleared and a pending
    /// ping result is averaged in.
    /// </summary>
    protected void NetUpdate(bool _needPing = true)
    {
        MsgHander.Update();
        IsConnected = NetCenter.Connected;
        if (IsConnected)
        {
            if (NetCenter.LastConnectedPing > 0f)
            {
                curPingNetSendStartTime += Time.deltaTime;
                if (curPingNetSendStartTime - NetCenter.LastConnectedPing > pingWarnningTime)
                {
                    if (Time.frameCount % 30 == 0)
                    {
                        curPingNetSendStartTime = 0f;
                        loginMng.C2S_Ping();
                        lastFrameHasPing = true;
                    }
                }
                else if (Time.frameCount % 150 == 0)
                {
                    loginMng.C2S_Ping();
                    lastFrameHasPing = true;
                }
            }
            else
            {
                // clean
                if (this.PingListNum.Count > 0)
                {
                    PingListNum.Clear();
                }

                if (lastFrameHasPing)
                {

                    // Runs only on the frame after a ping was sent, so each ping updates the
                    // average once.
                    NetDelayTime = (NetDelayTime * 4 + PingTime)/5;
                    lastFrameHasPing = false;
                }
                else if (Time.frameCount % 150 == 0)
                {
                    loginMng.C2S_Ping();
                    lastFrameHasPing = true;
                }
                curPingNetSendStartTime = 0f;
            }
        }
    }

    /// <summary>
    /// Expects a JSON array of objects whose Product_id, Price and Money are strings; a non-string
    /// value throws on the cast. For example, [{"Product_id":"101","Price":"6","Money":"60"}]
    /// stores RechargeDict[101] = "6|60". Non-numeric ids are logged and skipped.
    /// </summary>
    public void GetRechargeFromSDK(string _param)
    {
        
        JsonData jd = JsonMapper.ToObject(_param);
        for (int i = 0; i < jd.Count; i++) 
        {
            string productID = (string)jd[i]["Product_id"];
            string price = (string)jd[i]["Price"];
			string money = (string)jd[i]["Money"];
            int temp = 0;
            if (Int32.TryParse(productID, out temp))
            {
				RechargeDict[temp] = price + "|" + money;
            }
            else { Debug.LogError("Json  ID Error!   -- " + productID); }
        }
    }

    /// <summary>
    /// The data argument is ignored; it only asks the server for the grade.
    /// </summary>
    public void GradeActivty(string _data)
    {
        gmActivityMng.C2S_AskGrade();
    }
}
