/// <summary>
/// 战力奖励
/// </summary>
public class GSRewardInfo : RechargeRewardInfoBase
{
    /// <summary>
    /// Fills the shared reward fields from config, with the entry's gs value as the required amount
    /// needValue.
    /// </summary>
    public GSRewardInfo(GSRewardRef _ref, int _prof)
    {
        id = _ref.id;
        needValue = _ref.gs;
        dropContentId = _ref.reward;
        des = _ref.des;
        PlayerProf = _prof;
    }

    public int ID { get { return id; } }
}
