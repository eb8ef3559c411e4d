/*
 * Keeps one reward entry's goal, server progress and claim state, and builds its item list from a
 * drop id filtered by profession. Subclasses must set dropContentId before they assign PlayerProf;
 * the Updata* methods then move rewardState as server data arrives.
 */
using System.Collections.Generic;

/// <summary>
/// 七日登录、等级奖励、在线奖励的共同数据：需要值、当前值、领取状态、奖励列表
/// </summary>
public class CommonRewardInfoBase
{
    public int needValue;//需要的天数、等级或在线时间
    public int curValue;//服务器给的当前值
    public RewardState rewardState = RewardState.CannotGet;
    public List<EquipmentInfo> rewardList = new List<EquipmentInfo>();
    protected int dropContentId;
    protected string des = string.Empty;
    protected bool isGoted = false;

    /// <summary>
    /// 奖励描述
    /// </summary>
    public string RewardDes { get { return des; } }

    /// <summary>
    /// 按职业从掉落表取奖励（职业要求为0表示所有职业）
    /// </summary>
    protected int PlayerProf
    {
        set
        {
            int prof = value;
            rewardList.Clear();
            List<DropContentRef> list = ConfigMng.Instance.GetDropItemListByDropId(dropContentId);
            if (list == null) return;
            for (int i = 0; i < list.Count; i++)
            {
                DropContentRef item = list[i];
                // Only the first listed profession counts, and a row with an empty list is
                // skipped. For example, profession 2 keeps rows whose first entry is 2 or 0.
                if (item.profNeededList.Count > 0 && (item.profNeededList[0] == prof || item.profNeededList[0] == 0))
                {
                    rewardList.Add(new EquipmentInfo(item.rewardItemId, item.rewardNum, EquipmentBelongTo.PREVIEW));
                }
            }
        }
    }

    /// <summary>
    /// 服务器告知已领取
    /// </summary>
    public void UpdataServerData()
    {
        isGoted = true;
        rewardState = RewardState.IsGoted;
    }

    /// <summary>
    /// 服务器给的当前值：达到需要值即可领取
    /// </summary>
    public void UpdataServerDataValue(int _curValue)
    {
        curValue = _curValue;
        // Once claimed, later progress can't undo the state. For example, with needValue 7, a
        // curValue of 7 gives CanGet and a curValue of 5 gives CannotGet.
        if (isGoted)
            rewardState = RewardState.IsGoted;
        else
            rewardState = curValue >= needValue ? RewardState.CanGet : RewardState.CannotGet;
    }

    /// <summary>
    /// 领取成功
    /// </summary>
    public void UpdataServerDataAfterGoted()
    {
        UpdataServerData();
    }
}
