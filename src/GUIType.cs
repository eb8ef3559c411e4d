/// <summary>
/// Only NONE is numbered, so every later member is its position counted from 0. Inserting or
/// removing a member shifts the value of every window after it.
/// </summary>
public enum GUIType
{
	/// <summary>
	/// This is the default value, 0, so an unset GUIType field reads as no window.
	/// </summary>
	NONE = 0,     								//空界面
	/// <summary>
	/// LOGIN is 1 and CHOOSE_CHAR is 2. Each member is one more than the member before it.
	/// </summary>
	LOGIN,                                      //登陆界面
	CHOOSE_CHAR,                                //角色选择界面
	CREATE_CHAR,                                //角色创建界面
	WAIT,                                       //菊花界面
	PANELLOADING,								//加载界面
	MESSAGE,									//协议消息界面
	GROWCANONGUIDE,								//任务指引界面
	FIRSTCHARGETIP,								//私人推荐
	SECONDCONFIRM,                              //二级确认界面
	LOADING,                                    //加载界面
	NPCDIALOGUE,									//NPC对话界面
	TEAMMATEWND,								//经验队友界面界面
	TREASURE,					            		//宝藏界面
	GUILDDUNGEONDEAFWND,							//公会副本死亡界面
	DEADWND,										//死亡界面
	DUNGEONDEADWND, 								//副本死亡界面
	TASK_FINDING,									//任务寻路中
	TASK_MAIN,										//任务主界面
	COSMETIC,										//时装
	MAINCITY,										//主城
	MAINDUNGEON,									//主副本
	SYSTEMSETTING,									//系统设置
	CHAT,											//聊天界面  
	CHATHORN,										//聊天喇叭按键
	DIAMONDBUYGOLD,									//钻石购买金币提示
	PREVIEW_MAIN,									//玩家详情界面
	SKILL,											//技能
	MALL,											//商城
	HEROEXPEDITION,									//英雄远征
	STORE,											//商店
	HEROMALL,										//英雄商店
	NEWTHINGSGET,									//获得新物品
	GUILDCREATE,									//创建公会
	GUILDLIST,										//公会列表界面
	GUILDMAIN,										//公会主页面
	CHAIRMANDELATEWND,								//会长转让界面
	MOUNT,											//坐骑
	PRIVATEBOSS,									//个人BOSS
	RECONNECT,										//断线重连提示界面
	CHAPTER,										//章节翻页界面
	COUNTRYFIGHTWND,								//阵营战界面
	COUNTRYENTOURAGEWND,							//阵营战召唤出战侍僧界面
	COUNTRYTOP,										//阵营战排行榜
	GUILDMEMAPPLY,									//工会成员申请
	CAMPJOIN,										//阵营加入界面
	CAMPMAIN,										//阵营主界面
	MILITARY,										//军衔升级界面
	QUITWND,										//退出界面
	WORSHIP,										//膜拜界面
	AUCTION,										//拍卖界面
	GEMUPWND,										//宝石镶嵌界面
	ARENE,											//竞技场
	DUNGEON_SELECT,									//副本选择界面
	GROWUP,											//成长界面
	STRENGTHEN,										//成长里强化界面
	UPDATEASSET,									//强化角色面板里的装备界面
	FULLSCALE,										//地图满屏界面
	MAINFIGHT,										//主界面技能按钮界面
	SKILLRELEASE,									//技能释放界面
	LITTLEMAP,										//小地图界面
	LARGEMAP,										//大地图界面
	TASK,											//任务界面
	MENU,											//点击菜单界面
	SKILLUPGRADE,									//技能升级界面
	MONSTERHEAD,									//怪物头像界面
	STRENG,											//强化界面
	DEVOLOPERNAMES,									//开发者名单界面
	INFORMATION,									//角色面板信息界面
	BACKPACK,										//背包界面
	QUICKTEAM,	  									//快速组队界面
	LOGINNOTICE,									//登陆版本公告界面
	RETURNCITY,										//传送消耗物品
	CHARGEVIP,										//vip奖励界面
	ANCIENTRELIC,									//神圣遗迹界面
	RELICUP,										//神圣遗迹单机升级界面
	RANKING,										//排行榜界面
	FRIEND,											//好友界面
	RECOMMENDFRIENDS,								//添加好友界面...
	HISTORYITEMS,									//最近联系人界面
	TIMER,											//计时条界面
	TRIALS,											//天界试炼界面
	BATTLEFIELD,									//战场界面
	BATTLEFIGHTINFO,								//战场个人战报界面
	BATTLEFKILL,									//战场击杀播报界面
	BATTLESETTLEMENT,								//战场结算界面
	BATTLESURE,										//战场报名
	DAMAGESTATISTICSWND,							//伤害统计界面
	KINGSQUARETOP,									//龙骑堂排行界面
	OPENSERVICEACT,									//开服活动
	CHECKMENU,										//查看他人菜单界面
	DUNGEON,										//地下城活动界面
	STORYDUNGEON,									//剧情副本(主线副本界面)
	DUNGEONREADY,									//地下城活动界面
	BATTLEREADYWND,									//战场准备界面
	DUNGEONSETTLEMENT,								//地下城活动结算界面
	WILDBOSS,										//野外BOSS
	WILDBOSSWIN,									//野外BOSS击杀
	WILDBOSSFAIL,									//野外BOSS所杀
	SWEEP,											//扫荡
	MOVESAND,										//时空魔盘
	SEVENTARGET,									//七日目标
	ENTOURAGE,										//侍僧系统
	ENTOURAGE_MAIN,									//侍僧界面
	POWERSAVING,									//节能界面
	PET,											//宠物界面
	BOXGOTITEM,										//宝箱获得道具展示界面
	DailyActivity,									//每日活动
	RECYCLE,										//回收界面
	STARUP,											//升星界面
	MAILBOX,										//邮箱
	RANDOMCHESTBOX,									//随机宝箱
	SEARCHTREASURE,									//藏宝图界面
	ADVENTURE,										//奇遇界面
	DURINGDIGTREATURE,								//挖宝寻宝中界面
	POSTREWARD,										//职务奖励
	CAMPREWARD,										//阵营奖励
	HEROKILLER,										//英雄勇士
	HEROKILLERCONTINUE,								//英雄勇士(继续战斗)
	ACHIEVEMENT,									//成就
	ACHIEVESHOW,									//成就展示
	DAILYEVENTHELP,									//日常界面玩法说明
	DART,											//护送令
	DARTSELF,										//镖车界面
	BOXREWARD,										//宝箱奖励
	PREVIEWOTHERS,									//查看他人装备（含侍僧预览）
	NEWBIEGUIDE,									//新手导航
	WELCOMEWND,										//欢迎界面
	LOGINADVERT,									//登录广告界面
	SCENETIP,										//可进入玩法提示界面
	ABYSS,//深渊
	EIO,			// 经验入侵
	SFB,			// 时空裂缝
	PROTECTDART,//护送
	TFBOX,			//闯关副本
	RECORDVOICE,									//语音界面
	CHANGENAME,										//改名品界面
	CALLEDGUILD,									//工会战召唤界面
	CALLEDCAMP,										//阵营召唤界面
	GUILDEINVITED,									//公会受邀界面
	RETURN_LOGIN,									//回归登陆界面
	RETURN_EXIT,									//回归退出界面
	MAINPLAYER_EQUIPMENT,							//角色面板装备界面预览装备界面
	GROWBOOK,										//成长手册界面
	RELEASETEAM,									//解散队伍界面
	BOXINGCLUB,										//荣耀拳击界面
	GUILDWAGES,										//公会工资
	GUILDREDBOX,									//公会红包
	GUILDREDBOXRESULT,								//公会红包结果
	HERORENT,										//英雄出租
	GUILDNEWDUNGEON,								//魔法副本界面
	GUILDCALL,										//魔法副本界面
	GUILDDUNGEONAPPLY,								//魔法副本界面
	GUILDDUNGEONPLAYER,								//魔法副本界面
	GUILDEDAILY,									//工会活动每日
	GUILDSTROE,										//工会商店
	WILDACTIVITY,									//野外活动
	WGWND,											//国战
	GUILDKILLBOSSREWARD,							//工会击杀boss奖励
	NPCSTORE,										//npc商店
	DUNGEONSTORE,									//副本商店
	ABYSSBOX,										//深渊宝箱领取界面
	TREASURESACTIVE,								//宝箱领取记录界面
	SEVENDAYSREWARD,										//登录发奖界面
	PLAYERLEVELREWARD,										//等级发奖界面
	ONLINEREWARD,										//在线发奖
	SDKREWARD,//sdk礼包
	COMMONDREWARD, //通用领奖界面
	HEROAWAKE, //英雄觉醒界面
	EQUIPIMP, //装备强化界面
	Gs,
	SHAREGAME, //分享
	EXCHANGE,//兑换码界面
	FESTIVAL,//节日界面
	PASSWORDRED,//口令红包
	RANDCHEST,//随机宝箱界面
	JACKETPOTTINYSTORE,//福袋-微型礼包
	JACKETPOTPLAYERCIRCLE,//福袋-图腾召唤
	JACKETPOTLUCKYCIRCLE,//福袋-幸运占卜
	JACKETPOTSYSTEMFINDBACK,//福袋-系统找回
	JACKETPOTGOLDBOX,//福袋-金宝箱
	CHARGEREWARD,//充值奖励，
	WEEKRECHARGE,//周充值
	LOGINREDRECHARGE,//登录返利
	GROWRECHARGE,//培养返利
	DAYCHARGEWND,//每日充值
	REPEATRECHARGE,//循环充值
	SINGLERECHARGE,//单笔充值
	CHARGEGIFTWND,//充值礼包
	CHARGERANKWND,//充值排行
	CONSUMERANKWND,//消费排行
	CONTINUERECHARGE,//连续充值
	CELEBRITYCHARGE,//交易大佬
	TIMELIMITBAG,//限时礼包
	WEAKNETWORK,   //连接的信号非常微弱提示
	FITTINGROOM,									//时装
	ChapterDungen,//章节副本
	LORDRINGS,//魔戒
	ANGELSWORD,//天使之剑
	WILDBOSSATTENTION,//关注boss
	POSTCRUSADE,	//讨伐进度
	DAILYTASK,//日常任务窗口
	SEARCHDUNGEON,//探索界面
	ArtifactForge,//神器
	GuildStore,//公会商店
	AUTO_RECONNECT,//自动重连界面
	MARKETWND,//市场勾选界面
	WINGWND,//翅膀
   GuildDranunge,//公会副本
   DEVILTEAMWND, //恶魔广场关卡选择
   DEVILPLAYERWND, //恶魔广场个人报名
   DEVILFINISHWND, //恶魔广场结果
   CampActive,//阵营活动
   TOPPK,// 巅峰对决
   TOPPKSURE,// 巅峰对决报名确认
   TOPPKFINISH, // 巅峰对决结束
   TOPPKMALLWND,
   CG_Wnd,
   QuitGua,  //挂机提示窗口
   COMPOUND, // 装备合成
   TITLE, //称号
   TRIALINSPIRE,//天使试炼走马灯
   STARCRAFT,//圣兽觉醒
   NEWRECHARGEWND,			// 新充值
   EVERYDAYCHARGE,			// 每日充值
   NEWREFILLRECHARGEWND,			// 新补偿充值
   SETWORDS, //说点什么，自定义输入
   DARTACTFINSH,  //悬赏令-恭喜完成
   HONOURSQUAREBOSSSTATE,//荣耀广场boss状态提示界面
   HONOURSQUAREBATTLEFRONTRESULT,//荣耀广场boss战线结算界面
   GUILDHOMELAND,		///公会领地
   DELIVERPROGRESS,	//快递进度
   CAMPREDBAGCATCHEDRESULT,//阵营红包抢夺结果通知界面
   CAMPREDBAG,//阵营红包发红包界面
   MANYACTIVITIES,//多种活动
   PHONEGIFT, //手机绑定礼包
   TRIALEFFICIENCY,           // 天使试炼效率界面
   VIPEXPERIENCEWND, // VIP体验界面
   VIPEXPIREWND, // VIP体验到期界面
   CHARGESMALLPAPER, // 小额充值礼包界面
   PLAYERUPSHOW,  //转职窗口
   CGSKIP,//过场ASKIP窗口
   ANGELTRIAL,//天使试练
   HONORBATTLE,//荣耀对决
   HAPPYBUYER,//爽购界面
   RIFTACTWND,//裂隙BOSS参与界面
   BIGRIFTTEAMWND,//裂隙
   ACTIVECALENDAR,//活动日历
   TITLEEXPIRE,//称号过期
   FIFTEENTARGET,//15天目标
   ALEXSETTLEMENT,//安全裂缝结算
   CROSSSERVERMALL,// 跨服商店
   CROSSSERVERMAINWND,// 跨服主界面
   CITYEXPWND, //经验主城界面
   MESSAGEBEHAVIOR,// 消息中心（信笺）
   ADVENTUREMALL,// 奇遇商店界面
   MOUNTINCREASEWND,//坐骑进阶界面
   FIREREVELRYACTWND,// 火神祭活动界面
   LIMITTIMELIMITBUY,
   REWARDDOUBLE,
   TOTALCONSUME,
   DOUBLEEXPACT,
   DIMONDFERRISWHEELWND, //天空转盘活动界面
   /// <summary>
   /// New windows belong after this line, so the values of existing members stay the same.
   /// </summary>
   GRADEACTIVTY, // 等级赠礼界面
}
