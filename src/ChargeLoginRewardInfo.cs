/// <summary>
/// 登录红利
/// </summary>
public class ChargeLoginRewardInfo : RechargeRewardInfoBase
{
    /// <summary>
    /// dropContentId must be assigned before PlayerProf, whose setter reads it to fill rewardList
    /// for this profession; the row's day count becomes needValue.
    /// </summary>
    public ChargeLoginRewardInfo(ChargeLoginRedRewardRef _ref, int _prof)
    {
        id = _ref.id;
        preId = _ref.preId;
        needValue = _ref.day;
        dropContentId = _ref.reward;
        des = _ref.des;
        PlayerProf = _prof;
    }

    public int ID { get { return id; } }
    /// <summary>
    /// 需要累计登录天数
    /// </summary>
    public int Day { get { return needValue; } }
    public string Des { get { return des; } }
}
