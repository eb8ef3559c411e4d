/// <summary>
/// None is 0 and is the default, so an unset gift shows no effect.
/// </summary>
public enum GiftType
{
	None = 0,//无
	EffctCommon = 1,//通用界面效果
	EffectRewardBox = 2,//领取宝箱界面效果
	EffectArtifac = 3,//神器界面（与领取宝箱界面一样）
	WithModel = 4,//特殊翻牌的宝箱
}
