/// <summary>
/// Two-state flag numbered from 1, so the default value 0 matches neither member.
/// </summary>
public enum GoodsRecycleType
{
	NO = 1,
	YES = 2,
}
