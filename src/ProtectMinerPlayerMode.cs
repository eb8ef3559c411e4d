public enum ProtectMinerPlayerMode
{
	/// <summary>
	/// 护送模式
	/// </summary>
	NormalMode = 0,
	/// <summary>
	/// 雇佣模式
	/// </summary>
	MercenariesMode = 1,
}
