/// <summary>
/// 角色玩家行走动作类型
/// </summary>
public enum PlayerActionType
{
	/// <summary>
	/// NONE is 0 and is the default.
	/// </summary>
	NONE = 0,
	NORMAL = 1,//普通状态
	DIG = 2,//挖矿状态
	FISH = 3,//钓鱼状态
}
