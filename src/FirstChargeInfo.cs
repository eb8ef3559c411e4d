/// <summary>
/// 首充（id 1）与再充（id 2）奖励
/// </summary>
public class FirstChargeInfo : RechargeRewardInfoBase
{
    protected int entourage;

    /// <summary>
    /// Copies id, reward drop content, shown follower and description from the config entry, and
    /// stores the player profession in PlayerProf.
    /// </summary>
    public FirstChargeInfo(ChargeFirstRef _ref, int _prof)
    {
        id = _ref.id;
        dropContentId = _ref.reward;
        entourage = _ref.entourage;
        des = _ref.des;
        PlayerProf = _prof;
    }

    /// <summary>
    /// 展示的随从id
    /// </summary>
    public int Entourage { get { return entourage; } }
}
