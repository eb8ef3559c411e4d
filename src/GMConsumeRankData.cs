/*
 * Keeps only the starting rank of a server consume rank list entry.
 */
using st.net.NetBase;

/// <summary>
/// 消费排行的一段名次（按起始名次）
/// </summary>
public class GMConsumeRankData
{
    public int startRank;

    public GMConsumeRankData(consume_rank_list _info)
    {
        startRank = _info.start_rank;
    }
}
