/// <summary>
/// Numbering starts at 1, so the default 0 is neither state.
/// </summary>
public enum HeroTaskType
{
	Task = 1,		// 、委托英雄
	DoingTask = 2,	// 出征历史记录
}
