/// <summary>
/// 剧情动画 中断类型
/// </summary>
public enum SceneAnimBreakType
{
	/// <summary>
	/// End is 0 and is the default.
	/// </summary>
	End,		// 不可被打断
	CanBreak,	// 可被打断
	Sequence,	// 打断...初始帧继续播放自身的剩余逻辑,
	HoldOn,  	// 打断...从断点继续播放
}
