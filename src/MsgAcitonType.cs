public enum MsgAcitonType
{
	/// <summary>
	/// These codes are grouped by feature, not by value. Each number stands on its own, so the
	/// groups can be reordered freely.
	/// </summary>
	None = 0,
	AskSystemData = 1228, // 请求系统找回数据
	SystemFindBackBuySingle = 1229, // 购买单个物品
	SystemFindBackBuyAll = 1230, // 全部购买
	TowerCardTimesRequire = 8030,// 月卡累积奖励领取
	TowerCardTurnRequire = 8031,// 月卡每日领取

	EIORequireBeging = 1226, // 开局请求
	EIORequireGet = 1227,// 领取请求

	OutDeath = 1251,// 在副本死亡的强制离开副本的请求

	/// <summary>
	/// The pet codes 11 to 51 are much lower than the other codes in this enum.
	/// </summary>
	AskPetList = 11, //请求宠物列表
	ActivePet = 12, //请求激活主护法
	CancelActivePet = 13, //请求取消主护法
	GetPet = 31, //请求获取宠物
	UsingPetMetiers = 51, //请求使用宠物功能

	AchievementData = 8018, //请求各项成就数据
	AchieveReward = 8019,//领取成就奖励
	AchieveTotalData = 8020,//领取累积奖励
	AchieveLevel = 8021, //成就界面打开主角界面

	AbyssFly = 8024,//请求渊科技飞梯传送
}
