/// <summary>
/// Five options numbered 0 to 4; the default value 0 is Hundred.
/// </summary>
public enum InscriptionChange
{
	Hundred = 0,
	Thousand = 1,
	ExcepTen = 2,
	Excepthundred = 3, // 排除千位弹出的对话框
	Unchanged = 4,
}
