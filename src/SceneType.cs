/// <summary>
/// 场景类型
/// </summary>
public enum SceneType
{
	/// <summary>
	/// NONE is 100, so the default 0 is PEACEFIELD. The members after PEACEFIELD count up from it:
	/// CAMPFIELD is 1 and SKYLADDER is 8.
	/// </summary>
	NONE = 100,
	PEACEFIELD = 0,		// 和平场景
	CAMPFIELD,			// 阵营场景
	SCUFFLEFIELD,		// 混战场景
	CITY,				// 城镇场景
	DUNGEONS,			// 撸兽练级场景
	ARENA,				// 竞技场场景
	BATTLEFIELD,		// 战场副本场景
	COUNTRYWARFIELD,	// 国战场景
	SKYLADDER,		// 星艦天梯场景
}
