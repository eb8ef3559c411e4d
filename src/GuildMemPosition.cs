/// <summary>
/// 公会职位（会长：1，副会长：2，长老：3，成员：4）
/// </summary>
public enum GuildMemPosition
{
	/// <summary>
	/// A lower value means a higher rank. The members are listed from 4 down to 1, but each value
	/// is explicit.
	/// </summary>
	MEMBER			= 4, // 成员
	ELDER			= 3, // 长老
	VICECHAIRMAN	= 2, // 副会长
	CHAIRMAN		= 1, // 会长
}
