public enum P11ActiveType
{
	/// <summary>
	/// No member is numbered, so FESTIVALLOGIN is 0 and REWARDDOUBLE is 11.
	/// </summary>
	FESTIVALLOGIN,//节日
	REPEAT,//循环充值
	SINGLE,//单笔充值
	EXCHANGE,//兑换码
	TIMEGIFT,//时限礼包
	CONSUMERANK,
	RECHARGERANK,
	CELEBRITYCHARGE, //大佬充值
	TOTALCONSUME,  // 累计消费
	LIMITTIMELIMITBUY,    //限时购买
	DOUBLEEXPACT, // 双倍经验
	REWARDDOUBLE, // 前N天所有奖励翻倍
}
