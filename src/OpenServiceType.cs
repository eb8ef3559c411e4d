public enum OpenServiceType
{
	/// <summary>
	/// Numbering starts at 1, so the default 0 is no type.
	/// </summary>
	UpLevHero = 1,//龙骑堂
	UpMountHero = 2,//时空战士
	EntourageRank = 3,//侍僧排行
	TodayRecharge = 4,//今日充值
	GemInto = 5,//宝石入

	FightRank = 6,//战力排行
	Pet = 7,//灵奇排行
}
