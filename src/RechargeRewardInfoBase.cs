/*
 * Holds the fields shared by recharge reward tiers and builds each tier's reward preview from a
 * drop package. A subclass fills the fields first and then sets PlayerProf, whose setter rebuilds
 * rewardList from the drop rows that match the given profession.
 */
using System.Collections.Generic;

/// <summary>
/// 充值奖励类数据的共同部分：配置行的id、前后id、需要值、掉落包、描述，按职业取得的奖励列表
/// </summary>
public class RechargeRewardInfoBase
{
    public int id;//奖励Id
    public int preId;//前置Id
    public int nextId;//后置Id
    public int needValue;//需要的值（天数、等级、金额）
    public int dropContentId;//掉落包
    public string des = string.Empty;//描述
    public List<EquipmentInfo> rewardList = new List<EquipmentInfo>();

    /// <summary>
    /// 按职业从掉落包取奖励（职业要求为0表示所有职业）
    /// </summary>
    protected int PlayerProf
    {
        set
        {
            int prof = value;
            // The list is cleared first, so setting the profession again does not add the rewards
            // twice.
            rewardList.Clear();
            List<DropContentRef> list = ConfigMng.Instance.GetDropItemListByDropId(dropContentId);
            if (list == null) return;
            for (int i = 0; i < list.Count; i++)
            {
                DropContentRef item = list[i];
                // A row with an empty profession list is skipped, and only its first entry is
                // checked; 0 in that entry admits every profession.
                if (item.profNeededList.Count > 0 && (item.profNeededList[0] == prof || item.profNeededList[0] == 0))
                {
                    rewardList.Add(new EquipmentInfo(item.rewardItemId, item.rewardNum, EquipmentBelongTo.PREVIEW));
                }
            }
        }
    }
}
