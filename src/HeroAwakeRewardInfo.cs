/// <summary>
/// 英雄觉醒奖励（只按id排序显示）
/// </summary>
public class HeroAwakeRewardInfo : RechargeRewardInfoBase
{
    /// <summary>
    /// Fields come from one HeroStarRewardRef row, plus the given profession.
    /// </summary>
    public HeroAwakeRewardInfo(HeroStarRewardRef _ref, int _prof)
    {
        id = _ref.id;
        dropContentId = _ref.reward;
        des = _ref.des;
        PlayerProf = _prof;
    }

    /// <summary>
    /// Exposes the base id read-only so HeroAwakeComparer can sort by it.
    /// </summary>
    public int ID { get { return id; } }
}
