//回城类型
public enum KickType
{
	/// <summary>
	/// KICKBACK is 0 and is the default, even though KICKDOWN is the member commented as default.
	/// </summary>
	KICKBACK = 0, //退回上一个场景
	KICKDOWN = 1, //默认
	KICKFLY = 2, //传送到当前场景的坐标点
	NO = 3, //不走回城
}
