/// <summary>
/// 显示角标类型
/// </summary>
public enum LogoType
{
	/// <summary>
	/// The values are 1, 2 and 4, so each one has its own bit.
	/// </summary>
	FristTeam = 1,
	XXX = 2,
	YYY = 4,
}
