/// <summary>
/// 在线奖励
/// </summary>
public class OnlineRewardInfo : CommonRewardInfoBase
{
    public int id;

    /// <summary>
    /// The required online time goes into the shared needValue field, which Time reads back. id
    /// keeps the config row id.
    /// </summary>
    public OnlineRewardInfo(OnlineRewardRef _ref, int _prof)
    {
        id = _ref.id;
        needValue = _ref.time;
        dropContentId = _ref.boxId;
        des = _ref.des;
        PlayerProf = _prof;
    }

    /// <summary>
    /// 需要在线时间
    /// </summary>
    public int Time { get { return needValue; } }
}
