/// <summary>
/// SkillInfo.xml技能表的自我位移表现的类型
/// </summary>
public enum SelfShiftType
{
	/// <summary>
	/// BLINK is 0 and is the default. NO is 3.
	/// </summary>
	BLINK = 0,			// 瞬移
	PATH = 1,			// 直线路径
	DIRECTION = 2,		// 面对方向直接释放到目标位置
	NO = 3,				// 没有 
}
