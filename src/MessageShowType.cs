/// <summary>
/// 进入类型
/// </summary>
public enum MessageShowType
{
	/// <summary>
	/// Numbering starts at 1, so the default 0 is no animation.
	/// </summary>
	StartDelay = 1,//延时开始动画
	MovingAnim = 2,//移动动画
	EndStay = 3,//停留动画
	FadeIn = 4,//淡入效果
	FadeLoop = 5,//淡出淡入
	Bounce = 6,//弹跳效果
	OverToPoint = 7,//飞行到定点
	InitFixed = 8,//初始化之后不消失
}
