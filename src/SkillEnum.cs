/// <summary>
/// Values start at 1, so 0 is not a named status and an unset field matches no member.
/// </summary>
public enum SeverStatusType
{
    Empty = 1,
    Busy = 2,
    Full = 3,
    Maintain = 4,
    Close = 5,
    New = 6,
    Introduce = 7
};


public enum ShowType
{
    HANGINGPOINT,
    SKIN,
    NO
};

/// <summary>
/// Only two groups exist; a skill is treated as either damaging or beneficial.
/// </summary>
public enum SkillGroup
{
    DAMAGE,
    BENEFIT
}

/// <summary>
/// Members are numbered from 0 in order, so inserting one shifts every later value.
/// </summary>
public enum SkillMode
{
	CLIENTSKILL = 0,	//客户端猜技能
	SCRIPTSKILL,		//客户端猜到可能有的技能
	PASSIVESKILL,		//被动技能
	NORMALSKILL,		//普通技能
	PARALLELSKILL,		//并发技能
} ;

/// <summary>
/// NONE is 0, so an unset target type reads as having no target.
/// </summary>
public enum SkillTargetType
{
	NONE = 0,
	ENEMY,
	SELF,
	TEAMMATE,
} ;

/// <summary>
/// No explicit values: order alone sets each number, so append new kinds at the end.
/// </summary>
public enum SkillType
{
	AOE,
	FOLLOWARROW,
	DIRECTARROW,
	TRAP,
	CALL,
	OTHER,
};




/// <summary>
/// CONVENTIONAL is -1 so the default sort sits outside the task-category numbers.
/// </summary>
public enum SortStateType
{
    CONVENTIONAL = -1,   //默认
    STORYTASKS = 0,
    /// <summary>
    /// Values 1 to 3 are unused, so numbers here are not contiguous.
    /// </summary>
    DAILYTASKS = 4,
    FORTHETASK = 5,
    TASKREWARDS = 6,
    TASKDESCRIPTION = 7,
    
};



public enum SoundType
{
    Bgm = 0,
    Wav
}
/// <summary>
/// Members after TEAMMSETTING take implicit values counting up from 14, so INFORMATION is 15.
/// </summary>
public enum SubGUIType
{
    NONE = 0,
    CHOOSE_CHAR = 1,
    CREATE_CHAR = 2,
    ENTOURAGE_BRIEF = 3,
    ENTOURAGE_EQ = 4,
    ENTOURAGE_FETTERS = 5,
    MOUNTFEED = 6,
    MOUNTEQ = 7,
    SYSTEM_SETTING_RENDER = 8,
    SYSTEM_SETTING_ID = 9,
    NORMALMALL = 10,
    DAILYCHECK = 11,
    DAILYACTIVE = 12,
    GUILDINFO = 13,
    TEAMSETTING = 14,
    /// <summary>
    /// From here on values are implicit; inserting or removing a member renumbers all that follow.
    /// </summary>
    INFORMATION,
    TITLE,
    PREVIEWEQUIP,
    PREVIEWINFORMATION,
    PREVIEWENTOURAGE,
    PREVIEWFAITH,
    GUILDBUILDING,
    GUILDDUNGEON,
	UNION_RANK, //联盟排行
    CLAN_RANK ,//宗族排行
    LEV_RANK,   //等级排行
    WORLDMAP,
    CHANGELINE,
    SEVENDAYSREWARDSUBWND,
    PLAYERLEVELSUBWND,
    ONLINEREWARDSUBWND,
    CHARGEREWARDSUBWND,
    TRIALSDIFFICULT,
    CAMPBASE,
    CAMPFIGHT,
    DRAGON,
    ADMIRED_RANK,  //魅力排行
    STRENG,
    STARUP,
    RECAST,
    INLAY,
    SDKREWARD,
    SKILLUPGRUADE,
    MASTERY,
    ARENA_RANK,//竞技排行
    RECYCLE,
    SYNTHESIS,
    ACHIEVETOTAL,
    ACHIEVEKIND,
    COSMETIC,
    FIRSTCHARGE,
    WEEKCHARGE,
    LOGINREDREWARD,
    GROWREWARD,
    PEAKLV,
    RECHARGE,
    VIP,
    MILITARYBASE,
    MILITARYMALL,
    QUEUE,
    RANDBOX,
    TINYSTORE,
    MOUNTCHANGE,
    COUNTRYFIGHTBASE,
    COUNTRYFIGHTRECORD,
    BATTLERECORD,
    GUILDEDAILY,
    PLAYERCIRCLE,
    SHAREGAMEWND,
    PETFOUDATION,
    PETIMPROVEMENT,
    HEROAWAKE,
    EQUIPIMP,
    GS,
    CONTINUE,
    ACCRUED,
    ALONE,
    SUPERPRESENT,
    SYSTEMFINDBACK,//系统找回
    COUNRYTASK,//国家任务
    LUCKYCIRCLE,//幸运大转盘
    AchieveMainSubWnd,
    AchieveSonSubWnd,
    TREASUERBOOKSUBWND,
    PREVIEWPET,
    PREVIEWMOUNT,
    ACTIVITYEVERYDAYS,
    KINGSQUAREWAR,
    OPENLEVELRANK,
    OPENWARFARE,
    OPENHERORANK,
    OPENGSRANK,
    SEVENTARGET,
    HEROEXPEDITIONTASK,//英雄远征任务
    HEROEXPEDITIONDOINGTASK, //远征进行中的界面
    GUILDHEROWND, //公会英雄

    OPENGUILDRANK,
    EXCHANGE,//兑换
    FESTIVALLOGIN,//节日签到
    PASSWORDREDBAG,//口令红包

    GOLDBOX,//黄金宝箱

    ENTOURAGE_MASTERY,//英雄天赋

    POWERPOT,  //福袋
    PREVIEWSBWJ,//三保无间预览界面
    TREASURESSUBONEWND,  //远古宝藏子界面1
    TREASURESSUBTWOWND,  //远古宝藏子界面2
    TREASURESSUBTHREEWND, //远古宝藏子界面3

    FRIENDS,
    ENEMY,
    BLACKLIST,

    SUIT,//套装标准
    CLOTH,

	SKILLINSCRIPT, //技能自动放入技能槽
	DIVINETROOPS,//神兵界面
	DIMENSITY, //神兵淬炼界面
	AngelLv,		//天使升级界面
	AngelLoder,		//天使商城界面
	ENTOURAGESOULLINK, //英雄元素魂导版界面

    MYTEAM,
    FINDTEAM,
    AROUNDTEAM,

    POSTREWWRD,//驿站奖励
    CRUSADE,  //远征
    FINDBACKWND, //系统找回界面
    GuidBuider,
    GuildBox,
    GuildActive,
	GuildInfo,
    SYSTEM_SETTING_SDK,//注销
    PETDEVOUR,//宠物吞噬
    PETSKill,//宠物技能
    PETCOLLECT,//宠物收集
    GuildDaliyTask,//公会试炼界面


    MARKET,//市场
    MYGOODS,//我的商品

    WINGLEVEL,    //翅膀升级
    WINGILLUSION, //翅膀幻化

    HeroChanllage,//英雄挑战

    SollShop,    //元素商店

    GuildAngel, //公会天使
    CampActiveOne,
    CampActiveTwo,
    CampActiveThree,//阵营事件主界面

    GuildMember,//行会成员

    CAMPPOSTREWARD, //阵营驿站

    Choose,//挑选-星级
    Advanced,//進階-星级
    Culture,//培养-星级
    Dimensity,//淬炼-星级

    GemIntoSubWnd,// 宝石镶嵌
    PlayerUpSubWnd,// 玩家培养
    STARDISINTEGRATESUB,// 拆解
    STARCRAFTSUB, // 星铸
    STARCRAFTLOTTERYSUB,  // 星铸彩池
    STARCRAFTCOMPOUNDSUB,  // 星铸合成

    VIPMENBER,// VIP尊享
    DIAMONDINVESTMENT,// 钻石投资
    MONTHCARDINVESTMENT,//   月卡投资
    VIPINVESTMENT,//   VIP投资
    CUMULATIVECHARGE,  // 累计充值

    EQUIPRAND,  //装备随机
    HERORAND,  //英雄随机

    CAMPSTORE,//阵营商店

    WOLRDWILDBOSS,
    WILDBOSSHOME,

    DARTALONGSUBWND,//押镖

    BACKPACK,//背包
    WAREHOUSE,//仓库

    YUANGODSUBWND,//元素神殿

    EIGHTYEIGHT,//888暗夜卡
};


/// <summary>
/// Limit is 1 and NotLimit is 2, so 0 is not a valid switch state.
/// </summary>
public enum SwitchLimit
{
    Limit = 1,//屏蔽
    NotLimit = 2,   //不屏蔽
}

public enum TargetNumType
{
	TARGETSINGLE = 0,
	AOEALL,
	AOERANDOM,
	NOEFFECT,
}

public enum TargetType
{
    NONE = 0,
    MAINPLAYER,
    MONSTER,
    NPC,
    SCENEITEM,
}

/// <summary>
/// Values are grouped by thousands: 1xxx monster kills, 2xxx maps, 3xxx items, 4xxx level, 6xxx
/// equipment, 10xxx pushed tasks.
/// </summary>
public enum TaskConditionType 
{
    None = 0,
    /////////////////杀怪任务
    KillAnyKindMonster = 1001,   //杀死任意类型怪物(n只)， 无地图限制
    KillOneKindMonster = 1002,   //杀死指定地图指定类型怪物(n只)
    KillAnyKindMonsterAnyScene = 1003, //杀指定地图的任意怪物
    KillMonsterAboutFightTask = 1004,   //完成指定副本N次
    ///////////////////地图任务
    FinishAnyKindMap = 2001, //完成任意地图N个
    FinishOneKindMap = 2002, //完成N个指定地图
    FinishStoryMap = 2003,
    ////////////////获取物品任务类
    SubmitOneKindItem= 3001, // 提交某种物品
    HaveOneKindItem = 3002,

    ///////////////////玩家级别任务
    UpPlayerLevel = 4001,
    
    /////////////////装备相关
    ArmyEquipment           =    6001,           // 穿装备
    StrenthenEquipment      =    6002,           //    强化N次装备
    /// <summary>
    /// 6003 is unused, so the equipment codes are not contiguous.
    /// </summary>
    UpStar                  =    6004,           // 升星
    StrenthenNum            =    6005,           //    强化N次指定部位装备
    UpStarNum               =    6006,           //    升星N次指定部位装备
    StrenthenAllNum         =    6007,           //    强化N次指定所有装备
    UpAllStarNum            =    6008,           //   升星N次所有装备

    Map = 7001,
    Sports = 7002,
    ////////////////////////////////推送任务
    KillTheMoust = 10000,
    CollectSceneItem = 10001,
    GetZhiDingItme = 10002,
    PlayerArrivedLev = 10003,
    ToSystemFunctionDo = 10004,//去系统建筑做东西
    //////////////////////推送

    QingHua = 10005,
    ChongXing = 10006,
    DianZAn = 10007,
    ChongZhu = 10008,
    GuildSign = 10009,
    FaRedBag = 10010,
    JoinYunBiao = 10011,
    EatEquip = 10012,
    UpSkill = 10013,
    FeatZuoQi = 10014,
    ChiBangQiangHua = 10015,
    AngelQingHuaDaoDa = 10016,
    SignCount = 10017,//签到多少次
    EnterScenceCount=10018,//进入场景多少次
    OneSystemArrialCount=10019,//去某个系统多少次
    QingHuaDaoDa = 10020,
    ChongXingDaDao = 10021,
    BaoShiDaDao = 10022,
    ZuoQiDaDao = 10023,
    ChongWuDaDao = 10024,
    ChiBangDaDao = 10025,
    JunXianDengJi = 10026,
    WuQiPinZhi = 10027,
    GongHUiKeJiDaDao = 10028,//公会科技
    XinYangDaDao = 10029,//信仰
    VipDaDao = 10030,//vip
    JiaRuGongHUi = 10031,
    YouHaoyouCount = 10032,
    JiShaCampDiRenCount = 10033,
    EquipDadao= 10034,
    YouChengHaoSHuLiang = 10035,
    YouYongBinCount = 10036,
    YouZuoQISHuliang = 10037,
    ChiBaoDaodaPinJie = 10038,
    RingDaoda = 10039,
    GetCoinCount = 10040,
    GetZuanSHiCount = 10041,
    KillZHidingMonster = 10042,
    TongGUan = 10043,
    GetRankWinCount = 10044,
    HuaFeiCoin = 10045,
    HuaFeiZuanshi = 10046,
    AngelWordUpOneLv = 10107,//天使界面升级天使神盾
    OpenQiYuan = 10108,//打开启元系统，包括魂导和天赋
    OpenEntourage = 10109,//打开英雄界面
    OpenToppk = 10110,//打开金字塔
    OpenYongHenZhiTa = 10111,//打开永恒之塔
    OpenYongHenZhiTaNum = 10207,//达到永恒之塔多少层
    PostCrusadeDungeon = 10400,//远征副本
    /// <summary>
    /// JiShaZhidingDengji shares 1004 with KillMonsterAboutFightTask, so both names map to one
    /// value and converting 1004 to a name yields only one of them.
    /// </summary>
    JiShaZhidingDengji = 1004,
    /// <summary>
    /// This value and those below are placed out of numeric order; the code value, not the
    /// position, identifies the condition.
    /// </summary>
    DaodaZhiDIngJifen=1201,//等级排行榜指定名字积分
    /// <summary>
    /// ZhidingChangjingGuaiwu shares 1003 with KillAnyKindMonsterAnyScene.
    /// </summary>
    ZhidingChangjingGuaiwu=1003,
    ShiyongZhidingIDWUpin=3003,
    YouZhiidngIDSkill=5002,
    TiShengZhidingIDSkill=5003,
    YingLingTiaoZhan=10051,// 英灵挑战
    TotalStarNum = 10081,//总的宝石镶嵌数量
    TotalStrengLv = 10082,//总的强化等级
    OpenDungeon = 10401,//副本入口
    OPenSkillWnd = 10301,//技能页面
    OpenBattleWnd =10099,//战区界面
    OpenDevilWnd = 10096,
}

public enum TaskContentType
{
    NONE = 0,
    NPC_FUNCTION,
    DO_SOMETHING,
    GOTO_SCENE,
}

/// <summary>
/// Started is 0, so an unset task reads as started, not unstarted.
/// </summary>
public enum TaskDataType
{
    Started = 0,
    UnStart ,
    Ended ,
};

/// <summary>
/// 任务状态
/// </summary>
public enum TaskStateType
{
    UnTake = 0,    //未接
    Process  ,   //进行
    Finished,   //完成
}

/// <summary>
/// 任务类型
/// </summary>
public enum TaskType
{
    UnKnow = 0,   //未知
    Main = 1,  //主线任务
    MagicRing = 2, //魔戒任务
    PostReward = 3,  //荣誉任务
    CampReward = 4,  //阵营任务
    KillMonster = 5,  //地图任务，杀怪任务
    Dart = 6,   //护送
    MoveSand = 7, //搬砖
    RunCircle = 8, //矿洞任务 
    GuildeDaily = 9, //公会日常任务
    CountryDailyProtect = 10,//国家日常保卫
    CountryDaily= 11,       //国家日常任务
    Daily = 12, //日常任务
    Offer = 13,   //悬赏任务
    Guild= 14,    //公会任务
    Grow = 15,  //成长任务
    Branch = 16, //支线任务

    JuniorCrusade = 21, //初级征讨任务
    MiddleCrusade = 22, //中级征讨任务
    SeniorCrusade = 23, //高级征讨任务

    PostWeekTask = 9999,//驿站周任务
    
}

public enum TigerMachineType
{
    NONE = 0,
    STARCRAFTMAHINE = 1,
    EQUIPRANDMACHINE = 2,
    HERORANDMACHINE = 3,
}

public enum TouchType{
	NONE = 0,//不接受碰撞
	BLOCK,//不能走的区域
	TOUCH,//能触发动画的触发区域
	COLLIDE,//碰撞区
	ATK,//攻击区
}






/// <summary>
/// Members are listed out of numeric order; 4017 precedes 4014.
/// </summary>
public enum TrialsActionType
{
    AskForTrialsFreeNum = 4017,//请求试炼剩余次数
    AskForIntoTrials = 4014,//请求进入试炼
}




public enum TrialsOpenType  //试炼开放类型
{
    Exp = 1,  //试炼之地
    Gold = 2, //试炼之金
    Grass = 3,//试炼之草
}


public enum TurnType
{//是否能翻转
	NONE = 0,//默认无方向
	TURN,//能转
	NOTTURN,//不能转
}

/// <summary>
/// 寻路行为类型
/// </summary>
public enum TypeAction
{
	MOVE = 1,//怪物移动类型
	LEAD = 2,//领路类型
	FOLLOW = 3,//客户端跟随
	AVOID = 4,//躲避怪行为类型
}

public enum UnlockType
{
    NONE = 0,
    ENTER = 1,
    LEVEL = 2,
    TASK = 3
}

/// <summary>
/// Trials uses 4053, a code outside the TrialsActionType range shown.
/// </summary>
public enum VipBuyType
{
    Trials = 4053,//进入试炼之地
}

/// <summary>
/// 用于表示一个时间类型（相当于UIDateTime的简化版）
/// </summary>
public enum timeType
{
	SHTOR,//倒计时或者活动开始时间,截止时间,创建时间等需要显示完整时间字符串(xx年xx月xx日x时x分)
	MEDIUM,//如果活动比较短,只显示时分秒(x时x分)
	LONG,//到期时间等用xx天xx时显示
}
