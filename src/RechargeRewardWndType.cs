//领取奖励类型
public enum RechargeRewardWndType
{
	/// <summary>
	/// FRIST is 0 and is the default.
	/// </summary>
	FRIST = 0,//首充
	WEEK = 1,//活动
	LOGINRED = 2,//登录返利
	GROW = 3,//每日奖励领取培养返利
	DAYCHARGE = 4,//每日充值
	REPEAT = 5,//循环充值
	SINGLE = 6,//单笔充值
	CHARGEGIFT = 7,//充值礼包
	RECHARGERANK =8,//充值排行
	CONSUMERANK = 9,//消费排行
	CONTINUERECHARGE = 10,//连续充值
}
