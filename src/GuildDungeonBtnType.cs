/// <summary>
/// DESBTN is 0, so it is the default button.
/// </summary>
public enum GuildDungeonBtnType
{
	DESBTN = 0,		// 主描述按钮
	DAMAGEBTN = 1,	// 伤害统计按钮
}
