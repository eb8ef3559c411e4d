public enum PlayerPlayMode
{
	/// <summary>
	/// 普通挖矿
	/// </summary>
	NormalMode = 0,
	/// <summary>
	/// 雇佣模式
	/// </summary>
	MercenariesMode = 1,
}
