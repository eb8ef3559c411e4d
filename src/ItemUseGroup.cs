//使用物品不同处理情况
public enum ItemUseGroup
{
	/// <summary>
	/// None is 0 and is the default group.
	/// </summary>
	None = 0,
	FightTask = 1,//主线任务战斗物品
}
