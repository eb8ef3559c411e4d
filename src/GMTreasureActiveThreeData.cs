using st.net.NetBase;

/// <summary>
/// 宝藏活动3：豪华礼包条目或排行条目（两种来源各填一半字段）
/// </summary>
public class GMTreasureActiveThreeData
{
    public int treasureThreeRewardId;//礼包奖励id
    public int rewardsConditionTime;//条件次数
    public int treasureThreeRankId;//排行id
    public string rankName = string.Empty;
    public int rankProf;
    public int rankTime;

    public GMTreasureActiveThreeData(extreme_luxury_gift_info _info)
    {
        treasureThreeRewardId = (int)_info.treasure_rewards_id;
        rewardsConditionTime = (int)_info.rewards_condition_time;
    }

    public GMTreasureActiveThreeData(extreme_ranklist _info)
    {
        treasureThreeRankId = (int)_info.ranklist_id;
        rankName = _info.ranklist_name;
        rankProf = (int)_info.ranklist_prof;
        rankTime = (int)_info.ranklist_time;
    }
}
