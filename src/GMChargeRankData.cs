/*
 * Keeps only the starting rank of a server charge rank list entry.
 */
using st.net.NetBase;

/// <summary>
/// 充值排行的一段名次（按起始名次）
/// </summary>
public class GMChargeRankData
{
    public int startRank;

    public GMChargeRankData(recharge_rank_list _info)
    {
        startRank = (int)_info.start_rank;
    }
}
