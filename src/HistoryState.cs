/// <summary>
/// Numeric order is AddFriends 1, Enemy 2, Praise 4, unlike the declaration order.
/// </summary>
public enum HistoryState
{
	AddFriends = 1,
	Praise = 4,
	Enemy = 2
}
