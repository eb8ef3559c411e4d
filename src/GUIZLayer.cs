/// <summary>
/// Named depth bands for UI layers, 1000 apart except TIP at 5700.
/// </summary>
public enum GUIZLayer
{
	BASE = 0,
	NORMALWINDOW = 1000,
	TOPWINDOW = 2000,
	SYSDAILOG = 3000,
	COVER = 4000,
	TIP = 5700
}
