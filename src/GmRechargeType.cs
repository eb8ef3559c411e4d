/// <summary>
/// 活动类型
/// </summary>
public enum GmRechargeType
{
	/// <summary>
	/// Numbering starts at 1, so the default 0 is not one of these activity types.
	/// </summary>
	SingleRecharge = 1, //单笔充值
	RepeatRecharge = 2, //循环充值 
	DayCharge = 3,      //每日充值 
	DaySpend = 4,       //每日消费 
	AllCharge = 5,      //累计充值 
	AllSpend = 6,       //累计消费
}
