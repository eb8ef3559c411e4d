/// <summary>
/// 商城商店类型
/// </summary>
public enum MallType
{
	/// <summary>
	/// The values are explicit and sparse. TOPPK is 9 even though it is listed after 90.
	/// </summary>
	NONE = 0,
	EVERYDAYLIMIT = 1,   //每日限量
	COMMON = 2,	  		// 通用商城
	RECOMMEND = 3,  	// 热销推荐
	SURFACE = 4,  		// 飞行坐骑
	STRENG = 5,  		// 强化国度
	GEMS = 6,  			// 宝石坊
	VIP = 7,			// VIP特权
	DUNGEONMALL = 8,    //副本商城 / 秘密商店
	HORNORMALL = 20,    //荣誉商城
	HEROMALL = 50,    //英雄商店
	TIMELIMIT = 60,	  //限定商店
	JACKPOT = 70, // 福袋商城
	GUILDMALL = 80, // 工会商店
	NPCMALL = 90, //NPC商店
	TOPPK = 9, //绝版日程商店(巅峰对决)
	/// <summary>
	/// CrossServerMall is 100, the highest value, and comes last.
	/// </summary>
	CrossServerMall = 100, //跨服商店（卡洛商会）
}
