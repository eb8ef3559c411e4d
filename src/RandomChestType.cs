public enum RandomChestType
{
	/// <summary>
	/// Numbering starts at 1, so the default 0 is no chest type.
	/// </summary>
	Rune = 1,
	DiamomdOneSelect = 2,//钻石单回召唤
	DiamondTenSelect = 3,//钻石十连召唤
	CoinSelect = 4,//金币单回召唤
}
