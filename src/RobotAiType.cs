/// <summary>
/// 机器人Ai走位类型
/// </summary>
public enum RobotAiType
{
	/// <summary>
	/// IDLE is 1 and MOVE is 2.
	/// </summary>
	NONE = 0,

	/// <summary>
	/// 休息
	/// </summary>
	IDLE,

	/// <summary>
	/// 走位
	/// </summary>
	MOVE
}
