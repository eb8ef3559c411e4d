/// <summary>
/// 指引方向
/// </summary>
public enum GuideDirection
{
	/// <summary>
	/// Numbering starts at 1, so the default 0 is no direction.
	/// </summary>
	UP = 1 ,
	DOWN = 2,
	LEFT = 3,
	RIGHT = 4,
}

/// <summary>
/// 指引提示类型
/// </summary>
public enum GuideTipType
{
	/// <summary>
	/// ARROWANDTEXT has its own value, 3, and is not formed by combining ARROW and TEXT.
	/// </summary>
	ARROW = 1,     			//箭头
	TEXT = 2,      			//文本
	ARROWANDTEXT = 3,      	//箭头和文本
	SLIDE = 4,				//滑动指針
}

/// <summary>
/// 特效类型
/// </summary>
public enum GuideEffectType
{
	CIRCULAR = 1,       	//圆形
	RECT = 2,       		//矩形
	CARD = 3,				//卡牌
}
