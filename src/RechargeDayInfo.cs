/// <summary>
/// 连续充值天数奖励
/// </summary>
public class RechargeDayInfo : RechargeRewardInfoBase
{
    /// <summary>
    /// The config row is copied first and PlayerProf is set last, because its setter reads
    /// dropContentId to build rewardList.
    /// </summary>
    public RechargeDayInfo(RechargeDaysRewardRef _ref, int _prof)
    {
        id = _ref.id;
        preId = _ref.preId;
        // needValue holds the required day count, which CanGet compares with the activity's
        // reached value.
        needValue = _ref.rechargeDays;
        dropContentId = _ref.reward;
        des = _ref.des;
        PlayerProf = _prof;
    }

    public int ID { get { return id; } }
    /// <summary>
    /// 需要连续充值天数
    /// </summary>
    public int Days { get { return needValue; } }
    public string Des { get { return des; } }
}
