public enum RebornType
{
	/// <summary>
	/// Numbering starts at 1, so the default 0 is no reborn type.
	/// </summary>
	REBORNTOCITY = 1,	// 原地复活到主城
	REBORNCURMAP = 2,	// 原场景复活（普通战场&跨服战场）
	REBORNCURPOINT = 3, // 原位置复活（公会领地boss）
}
