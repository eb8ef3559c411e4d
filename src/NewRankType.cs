public enum NewRankType
{ //排行榜
	/// <summary>
	/// NONE is 0. The ranks jump from 14 to 120 and then to 201.
	/// </summary>
	NONE = 0,           // 缺省值
	FIGHTTOTAL = 1,     // 总战力
	LEVTOTAL = 2,       // 人物等级
	MOUNTTOTAL = 3,     // 坐骑进阶
	PETTOTAL = 4,       // 首个宠物
	ENTOUREAGETOTAL = 5,// 侍僧排行
	HONOURETOTAL = 6,   // 荣誉巅峰排行
	TOWERTOTAL = 7,     // 天塔
	ACHIEVETOTAL = 8,   // 成就
	CAMPEONE = 9,
	CAMPETWO = 10,
	EVERDAYRECHARGE = 11,//每日充值
	GEMINTO = 12,       //宝石镶嵌排行榜
	WING = 13,          //翅膀排行
	ARENA = 14, // 竞技场
	Toppk = 120,		// 最强角逐
	BOXING = 121,		// 最强王者
	CrossServerKill = 201,//跨服击杀
}
