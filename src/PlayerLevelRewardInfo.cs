/// <summary>
/// 等级奖励
/// </summary>
public class PlayerLevelRewardInfo : CommonRewardInfoBase
{
    /// <summary>
    /// The needed level goes into the base class's needValue, which Level returns. The reward comes
    /// from dropContentId.
    /// </summary>
    public PlayerLevelRewardInfo(LevelRewardRef _ref, int _prof)
    {
        needValue = _ref.level;
        dropContentId = _ref.dropContentId;
        des = _ref.des;
        PlayerProf = _prof;
    }

    /// <summary>
    /// 需要等级
    /// </summary>
    public int Level { get { return needValue; } }
}
