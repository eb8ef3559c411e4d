/// <summary>
/// 场景功能类型
/// </summary>
public enum SceneFunctionType
{
	/// <summary>
	/// NONE is 0 and is the default.
	/// </summary>
	NONE = 0,       //无功能
	BLOCK = 1,      //阻挡
	TRIGGER = 2,    //触发
	OTHER = 3,      //无分类
}
