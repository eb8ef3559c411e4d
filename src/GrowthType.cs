/// <summary>
/// The values run 1 to 27 with no gaps. The default 0 is not a growth type.
/// </summary>
public enum GrowthType
{
	LEVELEXP = 1,       // 角色
	SWORDLEVEL = 2,     // 天使之剑熟练度
	SWORDENERGY = 3,    // 天使之剑能量
	DIMENSITY = 4,      // 天赋
	SKILL = 5,          // 技能 
	INSCRIPTION = 6,    // 符文熟练度
	MASTERY = 7,        // 修炼
	RING = 8,           // 魔戒等级
	FILIATIONLEVEL = 9, // 羁绊等级
	MOUNTLEVEL = 10,    // 坐骑等级 
	MOUNTSKIN = 11,     // 坐骑皮肤 
	MOUNTEQUIP = 12,    // 坐骑装备 
	RELIC = 13,         // 圣物等级 
	EQUIPMENT = 14,     // 装备品阶
	STRENGTHEN = 15,    // 装备强化
	CHARGESTAR = 16,    // 宝石等级
	DIAMONDS = 17,      // 钻石
	RUNES = 18,         // 灵晶 
	PETGROWTH = 19,     // 宠物成长 
	PETSKILL = 20,      // 宠物技能 
	WINGLEVEL = 21,     // 翅膀等级 
	WINGSKIN = 22,      // 翅膀皮肤 
	ACHIEVEMENT = 23,   // 成就 
	TITLE = 24,         // 称号 
	PLAYERSKIN = 25,    // 玩家皮肤 
	STARSOUL = 26,      // 圣魂星级 
	YUANSHEN = 27,		//圣物元神
}
