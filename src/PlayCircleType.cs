public enum PlayCircleType
{
	/// <summary>
	/// Numbering starts at 1, so the default 0 is neither circle.
	/// </summary>
	BigCircle = 1,//大战园
	SmallCircle = 2,//战场迷中
}
