public enum ActorBaseTag
{
    /// <summary>
    /// Values count up from 201, so CurHP is 202 and ExpLott 219; inserting a member renumbers all
    /// after it.
    /// </summary>
    Level = 201,
    CurHP,      //当前血量
    CurMP,      //当前魔量
    Exp,        //当前经验
    Coin,       //现有金币
    Diamond,    //钻石数量
    ExpGetDaily,//当天已经获得的经验值总和
    GoldGetDaily,//当天已经获得的金币values
    BindDiamond,//绑定钻石
    FightValue,  //战斗力
    GuildSeal,//符文印戳
    Hornor, //荣耀
    MilitaryLv,//军衔等级
    PeakLv,//巅峰战力等级
    VipLevel,//vip等级
    VipExp,//vip累计数值
    Tird,
    Physical,
    ExpLott,
    LevelLimit = 301,//玩家等级上限
    /// <summary>
    /// 302 and 303 are unused; this run reaches EternalCoin at 311, then skips 312.
    /// </summary>
    ExpLimit = 304,       //玩家经验值上限
    CoinLimit,      //玩家金币值上限
    DiamondLimit,   //玩家钻石上限
    ExpDailyLimit,  //玩家当日获得的经验上限
    CoinDailyLimit,  //玩家当日获得的金币上限

    ExtraExp,       //额外经验
    Emblem,         //徽章
    EternalCoin,     //永恒金币
    GuildToatal = 313, //团队积分
    GuildContrib, //公会贡献

    GodPower = 400,//以下为新的资源类型
    JiFenPoint, //积分
    SoulStone,//3种通用充能石
    StarCraftPiece, //星盘碎片
    AngerPoint,
    VipState,
    //远古碎片
    JKCPiece = 7001,//镜咔丝
    /// <summary>
    /// Counts on from JKCPiece at 7001; the pieces end at ZHBPiece, 7012.
    /// </summary>
    LYZJPiece,//琉璃之镜
    YLPiece,//幽灵
    XYHBPiece,//心灵旱魃
    LJJZPiece,//冷酷军长
    HXHFPiece,//幻像霍夫曼
    GEDZLPiece,//戈登中将
    JYPiece,//锦鱼
    WJPiece,//无魇
    ZWPiece,//紫外
    YZPiece,//樱紫
    ZHBPiece,//赵海波

    JANStone = 9001,//磷石
    WYWStone,//魔晶石
    AESSStone,//影焰石
    WLAStone,//远古冰晶
    TLDStone,//灵棱晶石
    SEStone,//蛇眼石
    WSEStone,//暗灵宝玉
    XEWStone,//星之彩沙
    ALLYStone,//炼晶宝玉
    MWStone,//永恒北辰石
    NSStone,//追忆露滴
    AGWStone,//重铸宝玉
    MDSStone,//魔王宝石
    BWEStone,//骨宝石
    BBStone,//冰灵宝玉
    DLYStone,//地灵宝玉
    MDLSStone,//魔灵宝石
    TYSStone,//天银宝玉
    HYSStone,//火银宝玉
    FYSStone,//风银宝玉
    HGStone,//狩猎宝玉
    ALJStone,//战晶宝石
    RWDEStone,//赤龙宝石
    FKLFStone,//风之宝玉
    /// <summary>
    /// Explicit 9026 leaves 9025 unused after FKLFStone at 9024; the stones after it run 9027 to
    /// 9033.
    /// </summary>
    GLTXMStone=9026,//光良抽象模
    MLNEStone,//暮流泥砾
    DYNStone,//电影能
    BFYGStone,//崩坏原构
    TwentyNineStone,
    ThirtyStone,
    ThirtyOneStone,
    ThirtyTwoStone,

    /// <summary>
    /// TOTAL is 9034, one past the largest value, not the number of members.
    /// </summary>
    TOTAL
};
