/// <summary>
/// 符文排序类型
/// </summary>
public enum InscriptionSort
{
	/// <summary>
	/// PowerOne is 0 and is the default sort.
	/// </summary>
	PowerOne = 0,
	PowerTwo = 1,
	BuffPower = 2,
	BuffTime = 3,
}
