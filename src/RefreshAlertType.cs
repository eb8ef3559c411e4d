/// <summary>
/// 刷新通报小怪类型 
/// </summary> 
public enum RefreshAlertType
{
	/// <summary>
	/// NO is 0 and is the default.
	/// </summary>
	NO = 0, //不需要发送数据
	WORLD = 1, //世界
	AREA = 2, //区域 
	SCENE = 3, //场景
}
