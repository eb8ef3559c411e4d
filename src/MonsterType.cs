/// <summary>
/// 怪物部分类型
/// </summary>
public enum MonsterType
{
	/// <summary>
	/// The values are sparse: 0, 1, 2, 5, 9 and 10.
	/// </summary>
	Normal = 0,		//普通怪
	Elite  = 1,		//精英怪
	Leader = 2,		//首领怪
	RareElite = 5,	//稀有精英
	ServerVest = 9, //世界boss
	Dart = 10,		//悬赏令怪物
}
