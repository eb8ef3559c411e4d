/// <summary>
/// 关系类型
/// </summary>
public enum RelationType
{
	/// <summary>
	/// NO_ATTAK is 0 and is the default.
	/// </summary>
	NO_ATTAK = 0,//和平模式
	AUTOMATEDATTACKS = 1,//自动模式
	NOAUTOMATEDATTACKS = 2,//自定义模式
}
