/// <summary>
/// 参数表(paraConfig)里按id读取的行
/// </summary>
public enum paraType
{
	/// <summary>
	/// 公会工资可领取奖励的掉落包(val)。No file of the tree names this row's id: 0 is a placeholder,
	/// and the wage window lists no reward unless row 0 holds that drop id.
	/// </summary>
	CAN_GET_SALARY_DROP = 0,
}
