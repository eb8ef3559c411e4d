/// <summary>
/// 此枚举标志: 场景标记类型
/// </summary> 
public enum SceneMarkType
{
	//以下为场景标记类型
	None = 0,//空
	/// <summary>
	/// Login is 1, and the values run to 7.
	/// </summary>
	Login = 1,//登录界面
	City = 2,//主城界面
	NewBie = 3,//新手场景界面
	Normal = 4,//普通挖矿
	infinite = 5,//无限地下城
	arena = 6,//斗技场
	activity = 7,//活动
}
