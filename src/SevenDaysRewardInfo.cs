/// <summary>
/// 七日登录奖励
/// </summary>
public class SevenDaysRewardInfo : CommonRewardInfoBase
{
    /// <summary>
    /// Copies the required login day, drop content id and text from _ref, and keeps _prof as
    /// PlayerProf.
    /// </summary>
    public SevenDaysRewardInfo(DailyRewardRef _ref, int _prof)
    {
        needValue = _ref.day;
        dropContentId = _ref.dropContentId;
        des = _ref.des;
        PlayerProf = _prof;
    }

    /// <summary>
    /// 第几天
    /// </summary>
    public int Days { get { return needValue; } }
}
