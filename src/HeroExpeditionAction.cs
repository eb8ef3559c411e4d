/// <summary>
/// 英雄远征所有接口
/// </summary>
public enum HeroExpeditionAction
{
	/// <summary>
	/// These codes run 64 to 69 in order.
	/// </summary>
	RENTMYHERO = 64, //出租英雄
	ASKHEROTASK = 65, //获取任务列表
	ASKHEROINFO = 66, //英雄出租信息
	ASKGETREWARD = 67, //获取奖励
	RESET = 68, //英雄重置
	CANCELRENT = 69, //取消出租
}
