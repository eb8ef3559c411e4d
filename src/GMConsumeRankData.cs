using st.net.NetBase;

/// <summary>
/// 消费排行的一段名次
/// </summary>
public class GMConsumeRankData
{
    public int startRank;
    public int endRank;
    public string rankName = string.Empty;
    public int rankConsume;

    public GMConsumeRankData(consume_rank_list _info)
    {
        startRank = _info.start_rank;
        endRank = _info.end_rank;
        rankName = _info.rank_name;
        rankConsume = (int)_info.rank_consume;
    }
}
