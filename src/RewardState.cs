/// <summary>
/// 领取状态
/// </summary>
public enum RewardState
{
	/// <summary>
	/// Numbering starts at 1, so the default 0 is no state.
	/// </summary>
	CanGet = 1, //可领取
	IsGoted = 2, //已领取
	CannotGet = 3, //不可领取
	CannotGetAdvanceReward = 4//不满足领取条件 不可领取优秀奖励
}
