/// <summary>
/// 英雄换装界面：已选附加数量(0~4)对应点亮的特效序号
/// </summary>
public enum woodenWidgetEffectNumbers
{
	/// <summary>
	/// Each value equals its count, so a count from 0 to 4 casts straight to a member.
	/// </summary>
	ZEROEFFECTS = 0,
	ONEEFFECTS = 1,
	TWOEFFECTS = 2,
	THREEEFFECTS = 3,
	FOUREFFECTS = 4,
}
