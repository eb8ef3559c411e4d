/// <summary>
/// 修行类型
/// </summary>
public enum MountPracticeType
{
	/// <summary>
	/// Numbering starts at 1, so the default 0 is no practice type.
	/// </summary>
	Normal = 1,// 普通修行
	Better = 2,// 高级修行
	Best = 3,// 超级修行
}
