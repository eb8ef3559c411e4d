/// <summary>
/// 限制类型
/// </summary>
public enum LimitType
{
	/// <summary>
	/// NONE and NO are two different values, 0 and 1.
	/// </summary>
	NONE = 0,   		//无限制
	NO = 1,          	//非限时
	PRIVATE = 2,       	//个人活动限时
	SERVER = 3,			//全服活动限时
}
