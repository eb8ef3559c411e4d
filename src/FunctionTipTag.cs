public enum FunctionTipTag
{
    None = 0, // 避免服务器返回的ID查出的对象为空
    /// <summary>
    /// Counts up from 1 to EquRecast at 32; adding a member here shifts every later one before
    /// Military.
    /// </summary>
    Task,
    Achievement,
    Help,
    Role,
    Bag,
    Forging,
    Skill,
    Relic,
    Entourage,
    Pet,
    Mount,
    Map,
    Setting,
    Union,
    Friend,
    Rand,
    Treatment,
    Dragon,
    Mall,
    Explore,
    TestField, //试炼之眼
    Luck,//幸运祈祷
    Gift,//十连抽
    Activate,
    HeroBattle,
    Camp,//部落和同盟
    Boss,//召集boss
    Strenge,//强化
    StarUp,//升星
    Inlay,//宝石镶嵌
    GemInto,//宝石熔炼
    EquRecast,//装备重铸
    /// <summary>
    /// Military is fixed at 40, which leaves 33 to 39 unused.
    /// </summary>
    Military = 40, //军衔


    /// <summary>
    /// The second group starts at 100, so HeroExpedition is 112 and FashionUp 134; inserting a
    /// member shifts the rest.
    /// </summary>
    Mastery = 100,
    DailyHelper,
    Adventure,//冒险
    Arena,//竞技场
    PostReward,//悬赏
    SearchTreasure,//寻宝
    OpenTrials,//试炼之路
    OpenGebuling,//哥布龙转盘
    Horsefood,//骑乘系统--坐骑喂养
    ABYSS,//深渊
    StoryDungon,//剧情
    AchievementLei,//成就
 
    HeroExpedition,//英雄远征
    BoxClub,  //拳馆
    Forge,//装备锻造
    Wing,//翅膀系统
    OpenServiceAct,//开服冲榜
    MagicStone,//符文系统
    FightPVP,//格斗场
    DEVILPLAYER,//魔族入侵
    CAMPACTIVE,//同盟与部落战
    TOPPK,//巅峰对决
    DART,//英雄挑战
    SETWORD,//符文
    STARCRAFT,//星盘

    PEAKLV,

    LotteryStarCraftFree,

    AngelSwordCluture,
    WingIllusion,

    EquipRewardTigerMachine,
    HeroRewardTigerMachine,
    StarCraftTigerMachine,
    LotteryEquipRewardFree,
    LotteryHeroRewardFree,
	FashionUp,
};
