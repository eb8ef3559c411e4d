/// <summary>
/// No member is numbered, so RANDCHEST is 0 and GOLDBOX is 5.
/// </summary>
public enum JacketPotType
{
	RANDCHEST,
	TINYSTORE,//微型宝藏
	PLAYERCIRCLE,//玩家成就（图腾召唤）
	LUCKYCIRCLE,//命运之轮（幸运占卜）
	SYSTEMFINDBACK,//系统找回
	GOLDBOX,//金宝箱
}
