using st.net.NetBase;

/// <summary>
/// 充值排行的一段名次
/// </summary>
public class GMChargeRankData
{
    public int startRank;
    public int endRank;
    public string rankName = string.Empty;
    public int rankRecharge;

    public GMChargeRankData(recharge_rank_list _info)
    {
        startRank = (int)_info.start_rank;
        endRank = (int)_info.end_rank;
        rankName = _info.rank_name;
        rankRecharge = (int)_info.rank_recharge;
    }
}
