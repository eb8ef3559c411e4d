/// <summary>
/// Each member has an explicit number, and that number identifies the function, not its position. A
/// new entry needs a number no other member uses.
/// </summary>
public enum FunctionType
{
	None = 0,
	Task = 1,
	Achievement = 2,
	Help = 3,
	Role = 4,
	Bag = 5,
	AngelSword = 6,
	Skill = 7,
	MagicRing = 8,
	Entourage = 9,
	Forging = 10,
	Mount = 11,
	Pet = 12,
	Relic = 13,
	PeakLevel = 14,
	AngelWing = 15,
	Artifact = 16,
	FittingRoom = 17,
	Wing = 18,
	StarCraft = 19,
	Dragon = 20,
	Branch = 21,
	Luck = 22,
	Boss = 23,
	DailyTask = 24,
	Search = 25,
	TestField = 26,
	FightPVP = 27,
	Abyss = 28,
	HeroBattle = 29,
	BoxClub = 30,
	Train = 31,
	GuildDungeon = 32,
	Growhappy = 33,
	AngelBox = 34,
	Friend = 40,      // 好友
	Union = 41,       // 工会
	Camp = 42,        // 阵营
	Toppk = 43,    // 巅峰对决
	WorldFight = 44,
	BatteringRam = 45, // 撞城
	HonorBattle = 47,	 // 荣耀对决
	Gift = 50,				// 领取礼包
	Activate = 51,			// 激活码
	Dart = 53,//悬赏令
	SafeDart = 54,//护送令
	PlayCircle = 55,
	CallBoss = 56,
	StoryDungon = 57,	// 剧情副本
	SearchSand = 58,	// 时空魔盘
	Tarot = 59,			// 塔罗牌
	TFBox = 60,
	Miliatry = 61,				// 军衔
	FightWorld = 62,
	CampPost = 63,		//阵营职务
	SevenTarget = 65,
	HeroExpedition = 66,
	Powerfurnace = 68,
	Inscription = 69,

	Setting = 100, // 设置
	Map = 101,       // 地图
	Mall = 103,   // 商城
	Sign = 105,
	Treatment = 106,
	Rand = 107,
	Market = 109,  // 市场
	BigRift = 110,
	Arena = 111, // 竞技场
	CrossServer = 113,// 跨服战场
	GuildHomeLand = 115,	// 公会领地
	/// <summary>
	/// This is declared among the 100-range entries but keeps the value 99. Moving the line does
	/// not change its value.
	/// </summary>
	Title = 99, //称号
	GuildWages = 150, //工会
	GuildRedBox = 151, //工会
	GuildHeroRent = 152,//工会
	GuildTask = 154,//工会
	GuildStore = 155, //工会
}
