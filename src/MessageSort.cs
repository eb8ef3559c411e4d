public enum MessageSort
{
	/// <summary>
	/// The values 1, 2, 4 and 8 come first, then the sequence continues with 9.
	/// </summary>
	ChatBarAdd = 1,		// 聊天栏聊天
	TextTip = 2,		// 文字提示
	ModelBox = 4,       // 提示确定框
	ModelessBox = 8,    // 无模式确定框
	ChatContent = 9,	// 聊天内容(6.11.1需求)
	LevelUp = 11,		// 升级
	GetItem = 12,		// 获得物品
	PowerUp = 13,		// 战力提升
	PowerDown = 14,		// 战力下降
	TaskFinish = 15,	// 完成任务
	StoryBox	= 20,	// 剧情
	HonorBox	= 21, //荣誉对决
	RingLvUp	= 22, //灭魂备戒升级
}
