/// <summary>
/// 英雄觉醒奖励（只按id排序显示）
/// </summary>
public class HeroAwakeRewardInfo : RechargeRewardInfoBase
{
    public HeroAwakeRewardInfo(int _id)
    {
        id = _id;
    }

    public int ID { get { return id; } }
}
