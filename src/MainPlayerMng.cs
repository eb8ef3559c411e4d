/*
 * Holds the main player's client-side state and, on each CreateNew, builds the whole set of
 * feature managers, storing each one both in a field here and in the matching GameCenter slot.
 * CreateNew either builds a fresh instance or reuses the one in GameCenter.mainPlayerMng; when it
 * reuses one, UnRegist first undoes the message handlers and event subscriptions, and then Init
 * runs again. Server replies arrive through handlers registered with MsgHander. They update fields
 * here (server time, destination point, offline gains, promotion data, world level) and raise
 * Action callbacks for UI code. Unlocked functions are recomputed from a config list against the
 * current main task and the player level, and red-point and progress tags are tracked for UI
 * badges. Outgoing requests are built here and sent through NetMsgMng; movement packets are
 * buffered, and only the newest is sent on each C2S_TickMove.
 */
using st.net.NetBase;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
public class MainPlayerMng
{
    #region 共开字段
    public static Action OnCreateNew;
    public InventoryMng inventoryMng;
    public TaskMng taskMng;
    public EntourageMng entourageMng;
	public TeamMng teamMng;      
	public NewbieGuideMng newbieGuideMng;
	/// <summary>
	/// Static, unlike the other manager fields, so one value is shared by every instance; each Init
	/// replaces it with a new FlyShoesMng.
	/// </summary>
	public static FlyShoesMng flyShoesMng;
    public PetMng petMng;
    public ChapterMng chapterMng;
    public RingsMng ringsMng;
    public RebornMng rebornMng;
    public MallMng mallMng;
    public GuildMng guildMng;
    public MountMng mountMng;
    public ArenaMng arenaMng;
	public CosmeticMng cosmeticMng;
	public CampMng campMng;
	public CampRedBagMng campRedBagMng;
	public AngelMng angelMng;
    public ArtifactForgeMng artifactMng;
	public HeroExpeditionMng heroExpeditionMng; 
    public SkillMng skillMng;
    public MasteryMng masteryMng;              
	public AngelSwordMng angelSwordMng;
    public MarketMng marketMng;
	public DailyTaskMng dailyTaskMng;
    public NewMyFriendMng newMyFriendMng;
    public RankingMng rankingMng;
	public LoginNoticeMng loginNoticeMng;
	public ChangeLineMng changeLineMng;
    public BeliefMng beliefMng;
    public CountDownMng countDownMng;
    public SevenTargetMng sevenTargetMng;
    public TrialFarmMng trialFarmMng;
    public DungeonMng dungeonMng;
    public KingSquareMng kingSquareMng;
    public SettlementMng settlementMng;
    public WildBossMng wildBossMng;
    public BattleFieldMng battleFieldMng;
    public InvestmentMng investmentMng;
    public RechargeMng rechargeMng;
    public VipRechargeMng vipRechargeMng;
    public RechargeRewardMng rechargeRewardMng;
    public GMActivityMng gmActivityMng;
    public MoveSandMng moveSandMng;
    public CrossMapDeliverMng crossMapDeliverMng;
    public CommonRewardMng commonRewardMng;
    public CommonHeroEquipMng commonHeroEquipMng;
    public OpenServiceMng openServiceMng;
    public PeakLevelMng peakLevelMng;
    public LargeMapMng largeMapMng;
    public GemMng gemMng;
    public TitleMng titleMng;
    public MailBoxMng mailBoxMng;
    public AbyssMng abyssMng;
    public AbyssBoxMng abyssBoxMng;
    public SystemFindBackMng systemFindbackMng;
    public ChangeNameMng changeNameMng;
    public ChatMng chatMng;
    public RandomChestMng randomChestMng;
    public SearchTreasureMng searchTreasureMng;
    public AdventureMng adventureMng;
    public HeroKillerMng heroKillerMng;
    public DartMng dartMng;
    public NewDailySignMng newDailySignMng;
    public BoxingClubMng boxingClubMng;
    public StarCraftMng starCraftMng;
    public TimeMng timeMng;
    public AchievementMng achievementMng;
    public TreasureBookMng treasureBookMng;
    public FashionMng fashionMng;
    public SuitMng suitMng;
    public WingMng wingMng;
    public DevilTeamMng devilTeamMng;
    public ToppkMng toppkMng;
    public SetWordMng setWordMng;
	public RiftActMng riftActMng;
    public HeroChangllageMng heroChangllageMng;
	

    public bool onForceIncrease; //强化治气标识
	public bool onTeamChange;     // 换线换队伍
    /// <summary>
    /// When GameCenter already holds an instance, it is reused, so subscribers to its instance
    /// Actions such as OnDesPointUpdate stay attached. UnRegist must run before Init, because Init
    /// adds TaskOpenFunction and LvOpenFunction with += again; without UnRegist those handlers
    /// would be subscribed twice. A fresh instance is returned without being stored in GameCenter
    /// here, so the caller has to assign it.
    /// </summary>
    public static MainPlayerMng CreateNew(MainPlayerInfo _mainplayerInfo)
    {
        if (GameCenter.mainPlayerMng == null)
        {
            MainPlayerMng newMainPlayerMng = new MainPlayerMng();
            newMainPlayerMng.Init(_mainplayerInfo);
            return newMainPlayerMng;
        }
        else
        {
            GameCenter.mainPlayerMng.UnRegist();
            GameCenter.mainPlayerMng.Init(_mainplayerInfo);
            return GameCenter.mainPlayerMng;
        }
    }
    #endregion
    #region 私有字段
    public Action OnDesPointUpdate;
    /// <summary>
    /// Set by C2S_TouchSceneItem. Cleared by S2C_CollectResult, or by the IsWaitTouchSceneItemMsg
    /// getter once 10 seconds have passed.
    /// </summary>
    protected bool isWaitTouchSceneItemMsg = false;
    protected float startTouchTime;
    protected bool hasApplySubData = false;
    protected Vector3 desPoint = Vector3.zero;
    public int lastSceneID = -1;
    protected MainPlayerInfo mainPlayerInfo;
    public Action OnVipInfoBack;
    #endregion
    #region public 属性
    /// <summary>
    /// The setter raises OnDesPointUpdate only when the value really changes, so assigning the same
    /// point twice notifies listeners once.
    /// </summary>
    public Vector3 DesPoint
    {
        get
        {
            return desPoint;
        }
        set
        {
            if (desPoint != value)
            {
                desPoint = value;
                if (OnDesPointUpdate != null)
                {
                    OnDesPointUpdate();
                }
            }
        }
    }

    /// <summary>
    /// The getter has a side effect: it is the only place the wait flag times out. For example,
    /// after a touch at Time.time 100, a read at 109.9 returns true, while a read at 110 clears the
    /// flag and returns false. Until it is read, or until a collect result arrives, the field
    /// itself stays true.
    /// </summary>
    public bool IsWaitTouchSceneItemMsg
    {
        get
        {
            if (isWaitTouchSceneItemMsg)
			{
                if (UnityEngine.Time.time - startTouchTime >= 10.0f)
                {
                    isWaitTouchSceneItemMsg = false;
                }
            }
            return isWaitTouchSceneItemMsg;
        }
    }
    #endregion

    #region 生命期
    /// <summary>
    /// Resets per-login state so that the next UpdateNewFun takes its silent rebuild path. It then
    /// creates the managers and hooks function-unlock checks onto task and level changes.
    /// </summary>
    protected void Init(MainPlayerInfo _mainplayerInfo)
    {
        mainPlayerInfo = _mainplayerInfo;
        hasApplySubData = false;
        firstOpen = false;
        OpenDic.Clear();
        IsFlying = false;

        
        // These registrations are mirrored one-for-one in UnRegist; a handler added here must also
        // be removed there.
        MsgHander.Regist(45316, S2C_OnLoginInGame);
        MsgHander.Regist(53764, S2C_CollectResult);
        MsgHander.Regist(53814, S2C_GetTimeResult);
        MsgHander.Regist(57641, S2C_UpdateDesPoint);
        MsgHander.Regist(53875, S2C_GuaReward);
        MsgHander.Regist(54549, S2C_GetPlayerUpTaskInfo);
        MsgHander.Regist(54550, S2C_GetPlayerUpStage);
        MsgHander.Regist(54579, S2C_GetPlayerWorldBuff);
        // Each manager is published to GameCenter right after it is created, so code that runs
        // later in this sequence can reach it through GameCenter.
        inventoryMng = InventoryMng.CreateNew(this);
        GameCenter.inventoryMng = inventoryMng;
        entourageMng = EntourageMng.CreateNew(this);
        GameCenter.entourageMng = entourageMng;
        petMng = PetMng.CreateNew(this);
        GameCenter.petMng = petMng;
        flyShoesMng = FlyShoesMng.CreateNew();
        GameCenter.flyShoesMng = flyShoesMng;
        chapterMng = ChapterMng.CreateNew(this);
        GameCenter.chapterMng = chapterMng;
        ringsMng = RingsMng.CreateNew(this);
        GameCenter.ringsMng = ringsMng;
        rebornMng = RebornMng.CreateNew(this);
        GameCenter.rebornMng = rebornMng;
        mallMng = MallMng.CreateNew(this);
        GameCenter.mallMng = mallMng;
        guildMng = GuildMng.CreateNew(this);
        GameCenter.guildMng = guildMng;
        mountMng = MountMng.CreateNew(this);
        GameCenter.mountMng = mountMng;
        arenaMng = ArenaMng.CreateNew(this);
        GameCenter.arenaMng = arenaMng;
        cosmeticMng = CosmeticMng.CreateNew(this);
        GameCenter.cosmeticMng = cosmeticMng;
        campMng = CampMng.CreateNew(this);
        GameCenter.campMng = campMng;
		campRedBagMng = CampRedBagMng.CreateNew();
		GameCenter.campRedBagMng = campRedBagMng;
        angelMng = AngelMng.CreateNew(this);
        GameCenter.angelMng = angelMng;
        artifactMng = ArtifactForgeMng.CreateNew(this);
        GameCenter.artifactMng = artifactMng;
        heroExpeditionMng = HeroExpeditionMng.CreateNew(this);
        GameCenter.heroExpeditionMng = heroExpeditionMng;
        taskMng = TaskMng.CreateNew(this);
        GameCenter.taskMng = taskMng;
        teamMng = TeamMng.CreateNew();
        GameCenter.teamMng = teamMng;
        beliefMng = BeliefMng.CreateNew(this);
        GameCenter.beliefMng = beliefMng;
        changeLineMng = ChangeLineMng.CreateNew(this);
        GameCenter.changeLineMng = changeLineMng;
        newMyFriendMng = NewMyFriendMng.CreateNew(this);
        GameCenter.newMyFriendMng = newMyFriendMng;
        rankingMng = RankingMng.CreateNew();
        GameCenter.rankingMng = rankingMng;
        masteryMng = MasteryMng.CreateNew(this);
        GameCenter.masteryMng = masteryMng;
        angelSwordMng = AngelSwordMng.CreateNew();
        GameCenter.angelSwordMng = angelSwordMng;
        marketMng = MarketMng.CreateNew();
        GameCenter.marketMng = marketMng;
        dailyTaskMng = DailyTaskMng.CreateNew();
        GameCenter.dailyTaskMng = dailyTaskMng;
        countDownMng = CountDownMng.CreateNew();
        GameCenter.countDownMng = countDownMng;
        sevenTargetMng = SevenTargetMng.CreateNew(this);
        GameCenter.sevenTargetMng = sevenTargetMng;
        trialFarmMng = TrialFarmMng.CreateNew();
        GameCenter.trialFarmMng = trialFarmMng;
        dungeonMng = DungeonMng.CreateNew();
        GameCenter.dungeonMng = dungeonMng;           
        kingSquareMng = KingSquareMng.CreateNew();
        GameCenter.kingSquareMng = kingSquareMng;
        settlementMng = SettlementMng.CreateNew();
        GameCenter.settlementMng = settlementMng;
        wildBossMng = WildBossMng.CreateNew();
        GameCenter.wildBossMng = wildBossMng;
        battleFieldMng = BattleFieldMng.CreateNew(this);
        GameCenter.battleFieldMng = battleFieldMng;
        commonRewardMng = CommonRewardMng.CreateNew(this);
        GameCenter.commonRewardMng = commonRewardMng;
        commonHeroEquipMng = CommonHeroEquipMng.CreateNew(this);
        GameCenter.commonHeroEquipMng = commonHeroEquipMng;
        openServiceMng = OpenServiceMng.CreateNew(this);
        GameCenter.openServiceMng = openServiceMng;
        randomChestMng = RandomChestMng.CreateNew(this);
        GameCenter.randomChestMng = randomChestMng;
        investmentMng = InvestmentMng.CreateNew(this);
        GameCenter.investmentMng = investmentMng;
        rechargeMng = RechargeMng.CreateNew(this);
        GameCenter.rechargeMng = rechargeMng;
        vipRechargeMng = VipRechargeMng.CreateNew(this);
        GameCenter.vipRechargeMng = vipRechargeMng;
        rechargeRewardMng = RechargeRewardMng.CreateNew(this);
        GameCenter.rechargeRewardMng = rechargeRewardMng;
        gmActivityMng = GMActivityMng.CreateNew();
        GameCenter.gmActivityMng = gmActivityMng;
        moveSandMng = MoveSandMng.CreateNew(this);
        GameCenter.moveSandMng = moveSandMng;
        peakLevelMng = PeakLevelMng.CreateNew(this);
        GameCenter.peakLevelMng = peakLevelMng;
        skillMng = SkillMng.CreateNew(this);
        GameCenter.skillMng = skillMng;
        // When this instance is reused, the field still holds the manager from the previous Init,
        // and CreateNew receives that value by reference.
        gemMng = GemMng.CreateNew(ref gemMng);
        GameCenter.gemMng = gemMng;
        titleMng = TitleMng.CreateNew(ref titleMng);
        GameCenter.titleMng = titleMng;
        mailBoxMng = MailBoxMng.CreateNew();
        GameCenter.mailBoxMng = mailBoxMng;
        abyssMng = AbyssMng.CreateNew();
        GameCenter.abyssMng = abyssMng;
        abyssBoxMng = AbyssBoxMng.CreateNew();
        GameCenter.abyssBoxMng = abyssBoxMng;
        systemFindbackMng = SystemFindBackMng.CreateNew();
        GameCenter.systemFindBackMng = systemFindbackMng;
        changeNameMng = ChangeNameMng.CreateNew();
        GameCenter.changeNameMng = changeNameMng;
        chatMng = ChatMng.CreateNew();
        GameCenter.chatMng = chatMng;
        fashionMng = FashionMng.CreateNew(this);
        GameCenter.fashionMng = fashionMng;
        suitMng = SuitMng.CreateNew(this);
        GameCenter.suitMng = suitMng;
        wingMng = WingMng.CreateNew(this);
        GameCenter.wingMng = wingMng;
        devilTeamMng = DevilTeamMng.CreateNew();
        GameCenter.devilTeamMng = devilTeamMng;
        searchTreasureMng = SearchTreasureMng.CreateNew(this);
        GameCenter.searchTreasureMng = searchTreasureMng;
        adventureMng = AdventureMng.CreateNew(this);
        GameCenter.adventureMng = adventureMng;
        heroKillerMng = HeroKillerMng.CreateNew(this);
        GameCenter.heroKillerMng = heroKillerMng;
        dartMng = DartMng.CreateNew(this);
        GameCenter.dartMng = dartMng;   
        newDailySignMng = NewDailySignMng.CreateNew();
        GameCenter.newDailySignMng = newDailySignMng;
        timeMng = TimeMng.CreateNew();
        GameCenter.timeMng = timeMng;
        achievementMng = AchievementMng.CreateNew();
        GameCenter.achievementMng = achievementMng;
        treasureBookMng = TreasureBookMng.CreateNew(this);
        GameCenter.treasureBookMng = treasureBookMng;
        newbieGuideMng = NewbieGuideMng.CreateNew(this);
        GameCenter.newbieGuideMng = newbieGuideMng;
        boxingClubMng = BoxingClubMng.CreateNew();
        GameCenter.boxingClubMng = boxingClubMng;
        largeMapMng = LargeMapMng.CreateNew(this);
        GameCenter.largeMapMng = largeMapMng;
        toppkMng = ToppkMng.CreateNew();
        GameCenter.toppkMng = toppkMng;
        heroChangllageMng = HeroChangllageMng.CreateNew(this);
        GameCenter.heroChangllageMng = heroChangllageMng;
        crossMapDeliverMng = CrossMapDeliverMng.CreateNew();
        GameCenter.crossMapDeliverMng = crossMapDeliverMng;
        starCraftMng = StarCraftMng.CreateNew(this);
        GameCenter.starCraftMng = starCraftMng;

        setWordMng = SetWordMng.CreateNew(this);
        GameCenter.setWordMng = setWordMng;
		riftActMng = RiftActMng.CreateNew();
		GameCenter.riftActMng = riftActMng;
		
        GameCenter.uIMng.GenGUI(GUIType.NEWBIEGUIDE, true);
        // A new list is built on each Init, so a reference taken earlier through OpenFunctionList
        // keeps pointing at the previous login's list.
        openFunctionList = new List<FunctionType>();
        // This has to come after TaskMng.CreateNew above, because GameCenter.taskMng must already
        // be this login's task manager when the handlers are attached.
        GameCenter.taskMng.updateSingleTask += TaskOpenFunction;
        GameCenter.taskMng.AddNewTask += TaskOpenFunction;
        mainPlayerInfo.OnBaseUpdate += LvOpenFunction;
    }

    /// <summary>
    /// Unsubscribes from GameCenter.taskMng while it still refers to the previous Init's task
    /// manager. Init replaces it only afterwards, which is why CreateNew calls this first.
    /// Red-point tags are cleared here; a brand-new instance starts with the empty list from its
    /// field initializer.
    /// </summary>
    protected void UnRegist()
    {
        MsgHander.UnRegist(45316, S2C_OnLoginInGame);
        MsgHander.UnRegist(53764, S2C_CollectResult);
        MsgHander.UnRegist(53814, S2C_GetTimeResult);
        MsgHander.UnRegist(57641, S2C_UpdateDesPoint);
        MsgHander.UnRegist(53875, S2C_GuaReward);
        MsgHander.UnRegist(54549, S2C_GetPlayerUpTaskInfo);
        MsgHander.UnRegist(54550, S2C_GetPlayerUpStage);//主角阶级升级,获取的主角身份数据
        MsgHander.UnRegist(54579, S2C_GetPlayerWorldBuff);

        GameCenter.taskMng.updateSingleTask -= TaskOpenFunction;
        GameCenter.taskMng.AddNewTask -= TaskOpenFunction;
        mainPlayerInfo.OnBaseUpdate -= LvOpenFunction;
        redPointFun.Clear();
        IsFlying = false;

    }
    public bool HasApplySubData
    {
        get
        {
            return hasApplySubData;
        }
    }
	
    public MainPlayerInfo MainPlayerInfo
    {
        get
        {
            return mainPlayerInfo;
        }
    }
    #endregion

    #region 时间
    /// <summary>
    /// Writing NetworkTime also sets isNetworkTime, and nothing in this class sets that flag back
    /// to false.
    /// </summary>
    protected long networkTime;
    public bool isNetworkTime = false;
    public long NetworkTime
    {
        get
        {
            return networkTime;
        }
        set
        {
            networkTime = value;
            isNetworkTime = true;
        }
    }

    public long networkStartTiem;
    /// <summary>
    /// timeDate is the server time in seconds at the last sync, and offsetTimeDate is
    /// Time.realtimeSinceStartup at that same moment. Both are written only by S2C_GetTimeResult.
    /// </summary>
    public int timeDate = 0;
    public int offsetTimeDate = 0;
    public DateTime TimeDate
    {
        get
        {
            // Current server time is the synced value plus the seconds elapsed since the sync.
            // Example: the server sends 1,000,000 when realtimeSinceStartup is 50, so the offset
            // is 50. Thirty seconds later (realtime 80) the result is 1,000,000 + 80 - 50 =
            // 1,000,030. Before any reply, both fields are 0 and the result is just the seconds
            // since startup.
            return TimeStamp.GetUinxTime(timeDate + (int)Time.realtimeSinceStartup - offsetTimeDate);
        }
    }
    public int CurTime
    {
        get { return timeDate + (int)Time.realtimeSinceStartup - offsetTimeDate; }
    }
    /// <summary>
    /// Hour and minute are appended as plain integers without padding, so 9:05 is shown as "9:5".
    /// </summary>
    public string TimeNow
    {
        get
        {
            StringBuilder tmpStrBuild = new StringBuilder();
            tmpStrBuild.Append(TimeDate.Hour);
            tmpStrBuild.Append(":");
            tmpStrBuild.Append(TimeDate.Minute);
            return tmpStrBuild.ToString();
        }
    }
    #endregion

    #region 飞行
    public Action OnIsFlyingUpdate;
    protected bool isFlying = false;
    /// <summary>
    /// Set to true when the scene-load reply arrives, and set to false in Init and UnRegist.
    /// OnIsFlyingUpdate fires only on a real change.
    /// </summary>
    public bool IsFlying
    {
        get
        {
            return isFlying;
        }
        set
        {
            if (isFlying != value)
            {
                isFlying = value;
                if (OnIsFlyingUpdate != null)
                {
                    OnIsFlyingUpdate();
                }
            }
        }
    }
    #endregion

    #region 功能引导
    /// <summary>
    /// Config entries already unlocked, keyed by their SysOpenRef id. UpdateNewFun uses it to skip
    /// entries it has already handled, and the tab overload of IsOpenFun uses it to check a
    /// second-level entry.
    /// </summary>
    private Dictionary<int, SysOpenRef> OpenDic = new Dictionary<int, SysOpenRef>();
    private List<FunctionTipTag> redPointFun = new List<FunctionTipTag>();
    /// <summary>
    /// This list may hold the same FunctionType several times when several tabs of one sysId open.
    /// The checks only use Contains, so repeats do not change any answer.
    /// </summary>
    private List<FunctionType> openFunctionList;  //已开启功能表
    public List<FunctionType> OpenFunctionList
    {
        get { return openFunctionList; }
    }
    /// <summary>
    /// Set to the last entry newly unlocked in a non-first UpdateNewFun pass; when several unlock
    /// in one pass, only the last one is kept here. Cleared by FinishCurSysID.
    /// </summary>
    private SysOpenRef sysFunOpen;  //新开启功能
    public int SysFunOpenID         //新开启功能ID
    {
        get
        {
            if (sysFunOpen != null)
            {
                return sysFunOpen.id;
            }
            return 0;
        }
    }

    /// <summary>
    /// True while an unlock guide is pending, except when the pending entry has sysId 7 and tab 1.
    /// </summary>
    public bool IsInSysFunOpen
    {
        get
        {
            bool orign = sysFunOpen != null;
            bool exclude = sysFunOpen == null ? false : (sysFunOpen.sysId == 7 && sysFunOpen.tab == 1);

            return orign && !exclude;
        }
    }
    /// <summary>
    /// The setter raises UpdateProFun on every assignment, even an unchanged one. Each non-first
    /// UpdateNewFun pass sets it to 0 first, so listeners may see 0 and then an id within one pass.
    /// </summary>
    private int sysProFunID = 0;    //正在开启功能
    public int SysProFunID          //开启中功能ID
    {
        get
        {
            return sysProFunID;
        }
        set
        {
            sysProFunID = value;
            if (UpdateProFun != null)
            {
                UpdateProFun(sysProFunID);
            }
        }
    }
    private bool firstOpen = false;
    public bool FirstOpen
    {
        get
        {
            return firstOpen;
        }
    }

    /// <summary>
    /// UpdateOpenFun is raised for every entry opened on either pass and again from FinishCurSysID.
    /// DoOpenFun is raised only for entries unlocked after the first pass.
    /// </summary>
    public Action<int> UpdateOpenFun;
    public Action<int> DoOpenFun;
    public Action<int> UpdateProFun;
    public Action UpdateRedPointFun;

    /// <summary>
    /// 是否开启功能
    /// </summary>
    /// <param name="_type">功能类型</param>
    /// <returns></returns>
    public bool IsOpenFun(FunctionType _type)
    {
        if (openFunctionList.Contains(_type))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 是否开启功能
    /// </summary>
    /// <param name="_type">功能类型</param>
    /// <param name="_tab">二级入口</param>
    /// <returns></returns>
    public bool IsOpenFun(FunctionType _type, int _tab)
    {
        if (openFunctionList.Contains(_type))
        {
            foreach (SysOpenRef openRef in OpenDic.Values)
            {
                if (openRef.sysId == (int)_type && openRef.tab == _tab)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 借用在等级更新的时候进行开启功能判断
    /// </summary>
    private void LvOpenFunction(ActorBaseTag _tag, int _value, bool _bool)
    {
        if (_tag == ActorBaseTag.Level)
        {
            UpdateNewFun();
        }
    }

    /// <summary>
    /// Only main-line tasks trigger a recheck, and only when the task's camp is 0 or matches the
    /// player's camp.
    /// </summary>
    private void TaskOpenFunction(TaskInfo _info)
    {
        int curCamp = GameCenter.mainPlayerMng.mainPlayerInfo.Camp;
        if(_info.TaskType == TaskType.Main)
        {
            if((int)_info.TaskCamp == 0 || curCamp ==(int)_info.TaskCamp)
            {
                UpdateNewFun();
            }
        }
    }

    /// <summary>
    /// An entry unlocks when its openTask is an earlier main-task step than the current one, or the
    /// same step with its step value at or below the current TaskState as an int, and when its
    /// openLvl is at or below the player level. Example: with current Step 12 and TaskState 2, an
    /// entry at openTask 12 and step 3 stays locked, one at openTask 12 and step 2 opens, and one
    /// at openTask 11 opens.
    /// </summary>
    public void UpdateNewFun()
    {
        List<SysOpenRef> funList = ConfigMng.Instance.SysOpenList();
        TaskInfo curTaskInfo = GameCenter.taskMng.GetMailTaskInfo();
        // With no current main task, nothing happens and firstOpen stays false, so the silent
        // rebuild waits for a later call.
        if (curTaskInfo == null)
        {
            return;
        }
        // First pass after Init rebuilds the list silently, without DoOpenFun or alert messages, so
        // functions already earned are not announced as new; UpdateOpenFun still tells the windows
        // already open (the task list arrives after the main screen opens).
        if (!firstOpen)
        {
            openFunctionList.Clear();
            for (int i = 0; i < funList.Count; i++)
            {
                // An entry with openTask 0 passes this check through the less-than test whenever
                // Step is above 0.
                if ((funList[i].openTask < curTaskInfo.Step || (funList[i].openTask == curTaskInfo.Step && funList[i].step <= (int)curTaskInfo.TaskState)))
                {
                    if (funList[i].openLvl <= mainPlayerInfo.Level)
                    {
                        openFunctionList.Add((FunctionType)funList[i].sysId);
                        OpenDic[funList[i].id] = funList[i];
                        if (UpdateOpenFun != null)
                        {
                            UpdateOpenFun(funList[i].id);
                        }
                    }
                }
                // The in-progress function is the first entry in config order whose openTask is
                // the current step or the next one, for example 12 or 13 when Step is 12. It is
                // chosen only while SysProFunID is still 0, and an entry that is already open can
                // be chosen.
                if (SysProFunID == 0)
                {
                    if (funList[i].openTask != 0 && funList[i].openTask >= curTaskInfo.Step && funList[i].openTask <= curTaskInfo.Step + 1)
                    {
                        SysProFunID = funList[i].id;
                    }
                }
            }
            firstOpen = true;
        }
        else
        {
            // Reset so that the loop below picks the in-progress entry again from the current
            // step.
            SysProFunID = 0;
            for (int i = 0; i < funList.Count; i++)
            {
                // Entries already unlocked by id are skipped, so each config entry is announced at
                // most once per Init.
                if (!OpenDic.ContainsKey(funList[i].id))
                {
                    // Unlike the first pass, openTask 0 is accepted explicitly here, so such
                    // entries are gated only by level.
                    if ((funList[i].openTask == curTaskInfo.Step && funList[i].step <= (int)curTaskInfo.TaskState) || (funList[i].openTask < curTaskInfo.Step || funList[i].openTask == 0))
                    {
                        // An entry whose sysId and tab match one already open is not announced,
                        // and it is not added to OpenDic either, so it is tested again on every
                        // later pass.
                        if (funList[i].openLvl <= mainPlayerInfo.Level && !FindOpenFuctionIsAlreardyGuide(funList[i]))
                        {
                            sysFunOpen = funList[i];
                            if (UpdateOpenFun != null)
                            {
                                UpdateOpenFun(funList[i].id);
                            }
                            if (DoOpenFun != null)
                            {
                                DoOpenFun(funList[i].id);
                            }
                            if (funList[i].alertMsg != 0)
                            {
                                // alertMsg 0 means no message is shown for this entry.
                                GameCenter.messageMng.NewMessageErrorMsgStr(funList[i].alertMsg);
                            }
                            openFunctionList.Add((FunctionType)funList[i].sysId);
                            OpenDic[funList[i].id] = funList[i];  
                        }
                    }
                }
                if (SysProFunID == 0)
                {
                    if (funList[i].openTask != 0 && funList[i].openTask >= curTaskInfo.Step && funList[i].openTask <= curTaskInfo.Step + 1)
                    {
                        SysProFunID = funList[i].id;
                    }
                }
            }
        }
    }
    //新开启功能的ID查座位中，开启功能合集，系统ID和具体ID相同判为一个功能
    protected bool FindOpenFuctionIsAlreardyGuide(SysOpenRef _curRef)
    {
        // A null entry counts as not yet guided.
        if (_curRef == null)
        {
            return false; 
        }
        foreach (SysOpenRef item in OpenDic.Values)
        {
            if (item.sysId == _curRef.sysId && item.tab == _curRef.tab)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Ends the current unlock guide. UpdateOpenFun is raised again for its id so windows can
    /// refresh, and clearing sysFunOpen makes IsInSysFunOpen false and SysFunOpenID 0. An entry
    /// with sysId 11 also requests mount data from the server.
    /// </summary>
    public void FinishCurSysID()
    {
        if (sysFunOpen != null)
        {
            if (sysFunOpen.sysId == 11)
            {
                GameCenter.mountMng.C2S_GetMount();
            }
            if (UpdateOpenFun != null)
            {
                UpdateOpenFun(sysFunOpen.id);
            }
        }
        else
        {
            Debug.logger.Log("完成当前引导但引导数据为空！");
        }
        sysFunOpen = null;
    }
    #endregion

    #region 系统提示方法
    public bool HaveRedPoint(FunctionTipTag _tag)
    {
        if (redPointFun.Contains(_tag))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Duplicate tags are ignored, and UpdateRedPointFun fires only when the set actually changes,
    /// so adding the same tag twice notifies once.
    /// </summary>
    public void AddRedPoint(FunctionTipTag _tag)
    {
        if (!redPointFun.Contains(_tag))
        {
            redPointFun.Add(_tag);
            if (UpdateRedPointFun != null)
            {
                UpdateRedPointFun();
            }
        }
    }

    public void DeleteRedPoint(FunctionTipTag _tag)
    {
        if (redPointFun.Contains(_tag))
        {
            redPointFun.Remove(_tag);
            if (UpdateRedPointFun != null)
            {
                UpdateRedPointFun();
            }
        }
    }

    /// <summary>
    /// Example: 3 of 5 stores the unfinished-colour text and adds the red point; 5 of 5 stores the
    /// finished-colour text and removes it. The red-point test uses the unclamped value, which
    /// gives the same answer as the clamped one.
    /// </summary>
    public void UpdateFunProcess(FunctionTipTag _tag, int curProcess, int _maxProcess)
    {
        UpdateProcess(_tag, curProcess, _maxProcess);
        if (curProcess < _maxProcess)
        {
            GameCenter.mainPlayerMng.AddRedPoint(_tag);
        }
        else
        {
            GameCenter.mainPlayerMng.DeleteRedPoint(_tag);
        }
    }

    protected void UpdateProcess(FunctionTipTag _tag, int curProcess, int _maxProcess)
    {
        string processStr = string.Empty;
        // Clamping keeps the shown numbers inside the range: 7 of 5 shows as 5/5, and -1 of 5
        // shows as 0/5.
        curProcess = Mathf.Clamp(curProcess, 0, _maxProcess);
        if (curProcess < _maxProcess)
        {
            // The text uses bracket colour tags. The numerator colour stays the same, and only the
            // denominator colour differs between unfinished and finished.
            processStr = "[b][BFF720]" + curProcess + "[-]/[F5363A]" + _maxProcess + "[-]";
        }
        else
        {
            processStr = "[b][BFF720]" + curProcess + "[-]/[BFF720]" + _maxProcess + "[-]";
        }
        if (fucntionProcessDic.ContainsKey(_tag))
        {
            fucntionProcessDic[_tag] = processStr;
        }
        else
        {
            fucntionProcessDic.Add(_tag, processStr);
        }
        if (FucntionProcessDicEvent != null)
        {
            FucntionProcessDicEvent();
        }
    }

    /// <summary>
    /// Returns an empty string for a tag whose progress has never been set.
    /// </summary>
    public string FuntoinProcess(FunctionTipTag _tag)
    {
        return fucntionProcessDic.ContainsKey(_tag) ? fucntionProcessDic[_tag] : string.Empty;
    }

    public Action FucntionProcessDicEvent;
    protected Dictionary<FunctionTipTag, string> fucntionProcessDic = new Dictionary<FunctionTipTag, string>();
    #endregion
    #region 发送、接收消息
    /// <summary>
    /// 进入场景
    /// </summary>
    protected void S2C_OnLoginInGame(Pt _info)
    {
        pt_req_load_scene_b104 data = _info as pt_req_load_scene_b104;
        IsFlying = true;
        mainPlayerInfo.EnterScene(data);
        
        if (GameCenter.instance.isPlatform)
        {
           
            string name = mainPlayerInfo.Name;
            int job = mainPlayerInfo.Prof;
            int guildId = 0;
            if (GameCenter.guildMng.MyGuildInfo != null)
            {
                guildId = GameCenter.guildMng.MyGuildInfo.GuildId;
            }
            int vipLevel = mainPlayerInfo.VipLev;
            int zhanli = mainPlayerInfo.FightValue;
            if (GameCenter.loginMng.MappingSvrID)
            {
                // With server mapping on, the SDK is told only when PlayerPrefs holds a key made
                // from the Base64 of Base64Name; the stored value is appended to the role name
                // after a "|". Without that key, no report is made.
                if (PlayerPrefs.HasKey(System.Convert.ToBase64String(GameCenter.loginMng.Base64Name)))
                {
                    LanreroSdkManager.Instance.UsrEnterGame(GameCenter.loginMng.Login_ID.ToString(), GameCenter.loginMng.LoginServerName,
                                                   mainPlayerInfo.ServerInstanceID,name+"|"+PlayerPrefs.GetString(System.Convert.ToBase64String(GameCenter.loginMng.Base64Name)), mainPlayerInfo.Level, job.ToString(), guildId.ToString(),
                                                   vipLevel.ToString(), zhanli.ToString(),GameCenter.loginMng.PlatformId.ToString(),mainPlayerInfo.Camp,mainPlayerInfo.CreateTime);
                }
            }
            else
            {
                LanreroSdkManager.Instance.UsrEnterGame(GameCenter.loginMng.Login_ID.ToString(), GameCenter.loginMng.LoginServerName,
                                               mainPlayerInfo.ServerInstanceID, 
                                               name,
                                               mainPlayerInfo.Level, job.ToString(), guildId.ToString(),
                                               vipLevel.ToString(), zhanli.ToString(), GameCenter.loginMng.PlatformId.ToString(), mainPlayerInfo.Camp,mainPlayerInfo.CreateTime);

            }
        }

        // A positive is_planes sends the scene data to the limbo manager instead of starting the
        // initial dungeon.
        if (data.is_planes > 0)
        {
            GameCenter.limboMng.C2C_TransToLimbo(data);
        }
        else
        {
            GameCenter.instance.GoInitDungeon();
        }
    }

    protected void S2C_CollectResult(Pt _info)
    {
        pt_progress_bar_end_d204 data = _info as pt_progress_bar_end_d204;
        if (data == null)
            return;
        // Only a result for the main player ends its collect, and a nonzero result is passed as
        // success. The wait flag below is cleared whatever uid the reply carries.
        if (data.uid == GameCenter.curMainPlayer.id)
        {
            this.MainPlayerInfo.EndCollect((int)data.target_id, data.result != 0);
        }
        isWaitTouchSceneItemMsg = false;
    }

    protected void S2C_GetTimeResult(Pt _info)
    {
        pt_system_time_d236 data = _info as pt_system_time_d236;
        if (data != null)
        {
            timeDate = data.time;
            // Recording the startup clock together with the server time lets CurTime advance
            // locally without more requests.
            offsetTimeDate = (int)Time.realtimeSinceStartup;
        }
    }

    protected void S2C_UpdateDesPoint(Pt _info)
    {
        pt_ret_guide_tag_point_e129 data = _info as pt_ret_guide_tag_point_e129;
        if (data != null)
        {
            DesPoint = new Vector3(data.x, data.y, data.z);
        }
    }

    #region 离线挂机处理
    public int TimeCount { private set; get; }
    public int OfflineExp { private set; get; }
    public int OfflineBeforeLevel { private set; get; }
    public uint Green { private set; get; }
    public uint Blue { private set; get; }
    public uint Purple { private set; get; }
    public uint Orange { private set; get; }
    /// <summary>
    /// The cached values stay readable after the event. The offline UI opens only when the
    /// experience is nonzero, but OnQuitRewardEvent(true) is raised for any valid packet, even one
    /// with zero experience.
    /// </summary>
    private void S2C_GuaReward(Pt pt)
    {
        pt_hang_up_gains_d273 _info = pt as pt_hang_up_gains_d273;
        if (_info != null)
        {
            TimeCount = (int)_info.count;
            OfflineExp = (int)_info.exp;
            Green = _info.green;
            Blue = _info.blue;
            Purple = _info.purple;
            Orange = _info.orange;
            OfflineBeforeLevel = (int)_info.lev;
            //离线经验有值才去打开UI
            if (OfflineExp != 0)
            {
                GameCenter.uIMng.SwitchToUI(GUIType.QuitGua);
            }
            if (OnQuitRewardEvent != null)
                OnQuitRewardEvent(true);
        }
        else
        {
            if (OnQuitRewardEvent != null)
                OnQuitRewardEvent(false);
            UnityEngine.Debug.LogError("no reward");
        }
    }
    public Action<bool> OnQuitRewardEvent;
    #endregion

    #region 自动升级
    /// <summary>
    /// Rebuilds the dictionary from scratch, keyed by sort with num as value; if a sort appears
    /// twice, the later entry wins.
    /// </summary>
    private void S2C_GetPlayerUpTaskInfo(Pt _pt)
    {
        pt_usr_promotion_config_d515 promotionInfo = _pt as pt_usr_promotion_config_d515;
        if (promotionInfo != null)
        {
            curPlayerUpTaskDataDic.Clear();
            for (int i = 0; i < promotionInfo.promotion_count_list.Count; i++)
            {
                promotion_count_list tmpInfo = promotionInfo.promotion_count_list[i];
                curPlayerUpTaskDataDic[(int)tmpInfo.sort] = (int)tmpInfo.num;
            }

            if(OnGetPlayerUpEvent != null)
                OnGetPlayerUpEvent();
        }
    }
    /// <summary>
    /// Holds the last stage sent by the server, and 0 before any reply.
    /// </summary>
    public int curPlayerStage = 0;
    public Action OnGetPlayerUpEvent;
    public Action OnGetPlayerStageEvent;
    /// <summary>
    /// 玩家阶级升级信息
    /// </summary>
    private void S2C_GetPlayerUpStage(Pt _pt)
    {
        pt_usr_promotion_lev_d516 promotionInfo = _pt as pt_usr_promotion_lev_d516;
        if (promotionInfo != null)
        {
            curPlayerStage = (int)promotionInfo.usr_class;
            if (OnGetPlayerStageEvent != null)
                OnGetPlayerStageEvent();
        }
    }

    public Dictionary<int, int> curPlayerUpTaskDataDic = new Dictionary<int, int>();
    #endregion

    private void S2C_GetPlayerWorldBuff(Pt _pt)
    {
        pt_world_lev_info_d533 buffInfo = _pt as pt_world_lev_info_d533;
        if (buffInfo != null)
        {
            WorldLevel = (int)buffInfo.world_lev;
            if (OnGetWorldBuffEvent != null)
                OnGetWorldBuffEvent();
        }
    }

    /// <summary>
    /// Stays 0 until the first world-level reply arrives.
    /// </summary>
    public int WorldLevel { private set; get; }
    public Action OnGetWorldBuffEvent;
    /// <summary>
    /// Sends the generic action packet; the server tells requests apart by the action code.
    /// </summary>
    public void C2S_ReqUpLev()
    {
        pt_action_d002 tmepPt002 = new pt_action_d002();
        tmepPt002.action = 4030;
        NetMsgMng.SendMsg(tmepPt002);
    }

    /// <summary>
    /// Pending movement packets. C2S_Move appends to it, C2S_TickMove sends only the newest and
    /// drops the rest, and a position sync or C2C_CleanMoveMsgCatch discards it.
    /// </summary>
    protected List<pt_scene_move_c001> moveCatch = new List<pt_scene_move_c001>();

    private void C2S_ApplyPosToServer(float _x, float _z)
    {
        // Buffered moves are dropped before the position sync, so an older queued move cannot be
        // sent after it on the next tick.
        moveCatch.Clear();
        pt_gather_syn_point_d29c msg = new pt_gather_syn_point_d29c();
        msg.x = _x;
        msg.z = _z;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// The current position is synced first, then the wait flag and its start time are set, and
    /// then the touch request is sent. The instance id is narrowed to uint for the packet.
    /// </summary>
    public void C2S_TouchSceneItem(ulong _instanceID)
    {
        C2S_ApplyPosToServer(GameCenter.curMainPlayer.transform.position.x, GameCenter.curMainPlayer.transform.position.z);

        isWaitTouchSceneItemMsg = true;
        startTouchTime = Time.time;

        pt_scene_item_c019 msg = new pt_scene_item_c019();
        msg.target_id = (uint)_instanceID;
        NetMsgMng.SendMsg(msg);
    }

    public void C2S_LoginInGame()
    {

        pt_usr_enter_scene_b003 _pt = new pt_usr_enter_scene_b003();
        NetMsgMng.SendMsg(_pt);
    }

    /// <summary>
    /// Only the newest buffered move is sent. Its sequence id is assigned at send time rather than
    /// when it was queued.
    /// </summary>
    public void C2S_TickMove(){
        if (moveCatch.Count > 0)
        {
            pt_scene_move_c001 _pt = moveCatch[moveCatch.Count - 1];
            if (_pt != null)
            {
                _pt.seq = NetMsgMng.CreateNewUnLockSerializeID();

                NetMsgMng.SendMsg(_pt);
            }
            moveCatch.Clear();
        }
    }
    public void C2C_CleanMoveMsgCatch()
    {
        moveCatch.Clear();
    }

    /// <summary>
    /// Nothing is queued while the limbo manager locks transfers. When a path is given, its points
    /// are sent and _curPos is ignored; an empty array gives a packet with no points. Otherwise the
    /// single current position is used.
    /// </summary>
    public void C2S_Move(ObjectType _type, ulong _instanceID, Vector3 _curPos, Vector3[] _path, bool _isPathMove, int _dir = 0)
    {
        if (GameCenter.limboMng.IsLockTrans)
        {
            return;
        }
        pt_scene_move_c001 _pt = new pt_scene_move_c001();
        _pt.oid = _instanceID;
        _pt.dir = _dir;
        _pt.obj_sort = (byte)_type;
        _pt.is_path_move = _isPathMove ? (byte)1 : (byte)0;
        if (_path != null)
        {
            for (int i = 0; i < _path.Length; i++)
            {
                _pt.point_list.Add(Vector2Point(_path[i]));
            }
        }
        else
        {
            _pt.point_list.Add(Vector2Point(_curPos));
        }
        moveCatch.Add(_pt);
    }

    public void C2S_Jump()
    {
        pt_req_jump_c01a _pt = new pt_req_jump_c01a();
        NetMsgMng.SendMsg(_pt);
    }

    public void C2S_Fly(int _flypointID)
    {
        pt_scene_fly_by_fly_point_c004 _pt = new pt_scene_fly_by_fly_point_c004();
        _pt.fly_point_id = _flypointID;

        // The waiting flag is set before sending, so it is already true when the reply can arrive.
        mainPlayerInfo.IsWaitingFly = true;

        NetMsgMng.SendMsg(_pt);
    }

    public void C2S_AskNowTime()
    {
        pt_action_d002 tmepPt002 = new pt_action_d002();
        tmepPt002.action = 42;
        NetMsgMng.SendMsg(tmepPt002);
    }
    //请求离线收益
    public void C2S_AskOffLineReward()
    {
        pt_action_d002 tmepPt002 = new pt_action_d002();
        tmepPt002.action = 136;
        NetMsgMng.SendMsg(tmepPt002);
    }

    public void C2S_AskWorldBuffer()
    {
        pt_action_d002 tmepPt002 = new pt_action_d002();
        tmepPt002.action = 4068;
        NetMsgMng.SendMsg(tmepPt002);
    }

    /// <summary>
    /// hasApplySubData is set before any request goes out, so HasApplySubData reads true even while
    /// replies are pending. The server time is requested first, and the task list request follows.
    /// </summary>
    public void ApplySubData()
    {
        hasApplySubData = true;
        C2S_AskNowTime();
        GameCenter.taskMng.C2S_ReqTaskList();
        GameCenter.masteryMng.C2S_RequestMastery();
        GameCenter.commonHeroEquipMng.C2S_ReqPasswordRedBagInfo();
        GameCenter.vipRechargeMng.C2S_RequestVip();
        GameCenter.skillMng.C2S_SkillReq();    //主角技能
        GameCenter.gemMng.C2S_GemReq();         //宝石列表
        GameCenter.inventoryMng.C2S_AskForBackPackData();
        GameCenter.inventoryMng.C2S_WarehouseData();
        GameCenter.inventoryMng.C2S_AskItemGroupUse();
        GameCenter.titleMng.C2S_AskTitle();     //称号信息
        GameCenter.entourageMng.C2S_EntourageAllList(EntourageActionType.ASKALLDETEILS);  //随侍列表详细信息
        GameCenter.entourageMng.C2S_EntourageAllList(EntourageActionType.ASKALL);  //随侍列表信息
        GameCenter.rebornMng.C2S_GetRebornTimes();  //获取重生次数
        GameCenter.guildMng.C2S_NoDataAsk(GuildAction.PUBLICINFO);  //公会信息
        GameCenter.guildMng.C2S_NoDataAsk(GuildAction.MEMBER);      //请求公会成员
        GameCenter.guildMng.C2S_NoDataAsk(GuildAction.NEWMEMBER);   //请求申请
        GameCenter.mountMng.C2S_GetMount();     //坐骑信息
        GameCenter.peakLevelMng.C2S_AskAllPeakPoint();    //所有巅峰属性
        GameCenter.campMng.C2S_AskCampActivity();   //阵营活动信息
        GameCenter.campMng.C2S_AskCountryFightInfo(); //国战状态
        GameCenter.treasureBookMng.C2S_AskActivityData();   //藏宝图活动数据
        GameCenter.rechargeRewardMng.C2S_AskContinueRechargeInfo(); //连续充值活动信息
        GameCenter.randomChestMng.C2S_RandomChestData();            //随机宝箱信息
        GameCenter.mainPlayerMng.starCraftMng.C2S_AskStarCraftHolesInfo();
        GameCenter.mainPlayerMng.guildMng.C2S_NoDataAsk(GuildAction.BUILDINGLIST);      //仙盟建筑列表
        GameCenter.mainPlayerMng.starCraftMng.C2S_AskMachineFreeTime();
        GameCenter.mainPlayerMng.angelMng.C2S_AskAngelLv();  //天使信息
        GameCenter.guildMng.C2S_AskGuildAngelInfo();    //天使等级
        GameCenter.sevenTargetMng.C2S_RequestTargetMainInfo(); //七天嗨翻天主界面信息
        GameCenter.gmActivityMng.C2S_AskTotalConsumeInfo();  //消费排行榜
        GameCenter.gmActivityMng.C2S_AskLilittimeLimitbuyInfo();    //限时抢购
        GameCenter.gmActivityMng.C2S_AskDoubleExpInfo();     //双倍经验
        GameCenter.gmActivityMng.C2S_AskRewardDoubleInfo();  //充值双倍
    }
    #endregion
    #region 转化
    /// <summary>
    /// Copies the three coordinates into a new network point.
    /// </summary>
    public point3 Vector2Point(Vector3 _v3)
    {
        return new point3
        {
            x = _v3.x,
            y = _v3.y,
            z = _v3.z
        };
    }

    /// <summary>
    /// 副本与战场中功能屏弊
    /// </summary>
    /// <returns></returns>
    public bool ThisFunctionCanClick()
    {
        bool _bool = GameCenter.curGameStage.SceneType == SceneType.DUNGEONS || GameCenter.curGameStage.SceneType == SceneType.BATTLEFIELD
            || GameCenter.curGameStage.SceneType == SceneType.COUNTRYWARFIELD || GameCenter.curGameStage.SceneType == SceneType.SKYLADDER;
        if (_bool)
        {
            GameCenter.messageMng.AddClientMsg(1074);
        }
        return _bool;
    }
    #endregion
}
