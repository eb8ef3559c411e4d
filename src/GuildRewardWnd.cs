/*
 * Looks up the items a reward ID gives the main player's profession and shows them in the assigned
 * container.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 公会签到宝箱奖励预览：ShowReward 按奖励 ID 列出本职业可得的物品。
/// </summary>
public class GuildRewardWnd : MonoBehaviour
{
    public ItemUIContainer container;

    public void ShowReward(int _rewardID)
    {
        List<EquipmentInfo> list = GameCenter.mainPlayerMng.MainPlayerInfo.GetRewardListAlongProf(_rewardID);
        if (container != null && list != null)
        {
            // The count is passed as both cells per line and cell count, so the items sit in one
            // row with as many cells as items.
            container.RefreshItems(list, list.Count, list.Count);
        }
    }
}
