/// <summary>
/// 刷怪范围
/// 根据线路
/// </summary>
public enum RefreshRange
{
	/// <summary>
	/// ALLLINE is 0 and is the default.
	/// </summary>
	ALLLINE = 0, //全线
	RANDOMLINE = 1, //随机线路 
	NOBOSSLINE = 2, //非BOSS线路 
}
