/// <summary>
/// 是否關注物品
/// </summary>
public enum GoodsAttentionType
{
	/// <summary>
	/// Numbering starts at 1, so the default 0 matches neither NO nor YES.
	/// </summary>
	NO = 1,
	YES = 2,
}
