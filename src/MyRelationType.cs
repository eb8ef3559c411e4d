/// <summary>
/// 社会关系类型
/// </summary>
public enum MyRelationType
{
	/// <summary>
	/// FRIEND is 0 and is the default relation.
	/// </summary>
	FRIEND = 0,     // 好友
	ENEMY = 1,      // 仇敌
	BLACKLIST = 2,      //黑名单
}
