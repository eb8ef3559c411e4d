/// <summary>
/// 月卡数据（窗口只持有引用）
/// </summary>
public class ChargeMonthInfo
{
}
