/// <summary>
/// 宠物弹窗类型
/// </summary>
public enum PetWndType
{
	/// <summary>
	/// Devour is 0 and is the default.
	/// </summary>
	Devour = 0,
	Skill = 1
}
