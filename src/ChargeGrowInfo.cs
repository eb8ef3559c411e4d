/// <summary>
/// 成长基金
/// </summary>
public class ChargeGrowInfo : RechargeRewardInfoBase
{
    /// <summary>
    /// dropContentId is set before PlayerProf because the setter reads it to build this
    /// profession's rewardList; the row's level becomes needValue, which is compared with curValue.
    /// </summary>
    public ChargeGrowInfo(ChargeGrowRewardRef _ref, int _prof)
    {
        id = _ref.id;
        preId = _ref.preId;
        needValue = _ref.level;
        dropContentId = _ref.reward;
        des = _ref.des;
        PlayerProf = _prof;
    }

    public int ID { get { return id; } }
    /// <summary>
    /// 需要等级
    /// </summary>
    public int Level { get { return needValue; } }
    public string Des { get { return des; } }
}
