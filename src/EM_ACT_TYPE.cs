/// <summary>
/// 运营活动类型 (the sort field of pt_activity_time_com_d293). Numbered in order; no caller shows the numbers.
/// </summary>
public enum EM_ACT_TYPE
{
    OA_TIME_DOUBLE_EXP = 1,
    OA_TIME_DOUBLE_REWARD = 2,
}
