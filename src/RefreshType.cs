/// <summary>
/// 刷怪类型
/// </summary>
public enum RefreshType
{
	/// <summary>
	/// CYCLE is 0 and is the default.
	/// </summary>
	CYCLE = 0, //根据周期时间
	TIME = 1, //根据固定时间点
	SCRIPT = 2, //帧时间
}
