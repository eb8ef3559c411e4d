/*
 * Wraps one VIPexp row as a reward entry: the level becomes id, vipexp the needed value and
 * vipreward the drop content id, for the given profession.
 */
using System.Collections.Generic;

/// <summary>
/// 一个VIP等级：特权说明与等级礼包
/// </summary>
public class VipRechargeInfo : RechargeRewardInfoBase
{
    protected List<string> vipDesList = new List<string>();

    public VipRechargeInfo(VIPexpRef _ref, int _prof)
    {
        id = _ref.level;
        needValue = _ref.vipexp;
        dropContentId = _ref.vipreward;
        vipDesList = _ref.vipDes;
        PlayerProf = _prof;
    }

    public int Level { get { return id; } }
    public List<EquipmentInfo> RewardList { get { return rewardList; } }
    public List<string> VipDesList { get { return vipDesList; } }
}
