public enum PasswordRedBagState
{
	/// <summary>
	/// NoGet is 0 and is the default.
	/// </summary>
	NoGet = 0,// 未领取
	CanGot = 1, // 可领取
	HasGet = 2, // 已领取
}
