/// <summary>
/// 宠物类型
/// </summary>
public enum PetType
{
	/// <summary>
	/// None is 0 and is the default.
	/// </summary>
	None = 0,
	FoundationE = 1,
	ImprovementE = 2,
}
