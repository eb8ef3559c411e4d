/// <summary>
/// 阵营战阶段(CampInfo.FightState,1-6)
/// </summary>
public static class CampPvpState
{
    public const int UnFight = 1;   //未开战,积累荣誉
    /// <summary>
    /// UnFight and TimeOut are the two ends of the 1-6 range.
    /// </summary>
    public const int TimeOut = 6;   //阶段结束
}
