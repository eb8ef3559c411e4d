/*
 * One class serves two entry kinds: each constructor fills only its own id and leaves the other
 * field at 0.
 */
using st.net.NetBase;

/// <summary>
/// 宝藏活动3：豪华礼包条目（按奖励id）或排行条目（按排行id）
/// </summary>
public class GMTreasureActiveThreeData
{
    public int treasureThreeRewardId;
    public int treasureThreeRankId;

    public GMTreasureActiveThreeData(extreme_luxury_gift_info _info)
    {
        treasureThreeRewardId = (int)_info.treasure_rewards_id;
    }

    public GMTreasureActiveThreeData(extreme_ranklist _info)
    {
        treasureThreeRankId = (int)_info.ranklist_id;
    }
}
