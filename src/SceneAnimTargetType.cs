/// <summary>
/// 动画对象类型
/// </summary>
public enum SceneAnimTargetType
{
	/// <summary>
	/// None is 0 and is the default.
	/// </summary>
	None,			// 空
	MainPlayer,		// 玩家自己
	OtherPlayer,	// 其他玩家
	NPC,			// 场景NPC
	Monster,		// 场景怪物
	MainCamera,		// 摄像机
}
