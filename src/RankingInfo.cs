/// <summary>
/// 排行榜的一行：名次、玩家（或公会）、等级与排行数值；坐骑/随从榜另带配置id，公会榜另带名称
/// </summary>
public class RankingInfo
{
    /// <summary>
    /// Every field is set once in the constructor and only read through getters, so an entry does
    /// not change after it is created.
    /// </summary>
    protected NewRankType rankType;
    protected int rank;
    protected ulong rankID;
    protected string rankName = string.Empty;
    protected int rankProp;
    /// <summary>
    /// Camp 1 or 2 also puts the entry into RankingMng's camp lists; any other value appears only
    /// in the full list.
    /// </summary>
    protected int rankCamp;
    protected int rankLev;
    protected int rankValue;
    protected int otherId;
    protected string otherName = string.Empty;

    public RankingInfo(NewRankType _type, int _rank, ulong _id, string _name, int _prof, int _camp, int _lev, int _value, int _otherId, string _otherName)
    {
        rankType = _type;
        rank = _rank;
        rankID = _id;
        rankName = _name;
        rankProp = _prof;
        rankCamp = _camp;
        rankLev = _lev;
        rankValue = _value;
        otherId = _otherId;
        otherName = _otherName;
    }

    /// <summary>
    /// The board this row came from. RankingMng gives every row of one message the same type.
    /// </summary>
    public NewRankType NewMyRankingDataType { get { return rankType; } }
    /// <summary>
    /// 名次（从 1 起）
    /// </summary>
    public int Rank { get { return rank; } }
    public ulong RankID { get { return rankID; } }
    public string RankName { get { return rankName; } }
    /// <summary>
    /// 职业
    /// </summary>
    public int RankProp { get { return rankProp; } }
    public int RankCamp { get { return rankCamp; } }
    public int RankLev { get { return rankLev; } }
    /// <summary>
    /// RankingMng casts the board value to int, so its meaning depends on the board type.
    /// </summary>
    public int RankValue { get { return rankValue; } }
    /// <summary>
    /// 坐骑或随从的配置id
    /// </summary>
    public int OtherId { get { return otherId; } }
    public string OtherName { get { return otherName; } }
}
