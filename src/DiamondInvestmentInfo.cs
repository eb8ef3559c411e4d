
/// <summary>
/// 钻石投资数据
/// </summary>
public class DiamondInvestmentInfo : RechargeRewardInfoBase
{
    protected int custId;//充值自定义Id
    protected int castNum;//钻石充值金额
    /// <summary>
    /// Diamond reward amount copied from the row's diamondReward field; it is 0 when the row is
    /// null.
    /// </summary>
    protected int diamondReward;//与钻石相关的奖励
    /// <summary>
    /// Reward-claim text, which is empty when the row is null.
    /// </summary>
    protected string getRewardDes;
    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="_refDate"></param>
    /// <param name="_playerProf"></param>
    public DiamondInvestmentInfo(DiamondInvestRewardRef _refDate, int _playerProf)
    {
        // The table row is applied first, and then the player's profession is stored in the base
        // PlayerProf.
        RefDate = _refDate;
        PlayerProf = _playerProf;
    }

    /// <summary>
    /// 解析table数据
    /// </summary>
    protected DiamondInvestRewardRef RefDate{
        set
        {
            // Every field falls back to 0 or an empty string when the row is null, so a missing
            // row produces an entry with id 0 rather than an exception.
            DiamondInvestRewardRef _refDate = value;
            this.id = _refDate == null ? 0 : _refDate.id;
            // preId and nextId are stored unchanged; this class does not resolve them to other
            // entries.
            this.preId = _refDate == null ? 0 : _refDate.preId;
            this.nextId = _refDate == null ? 0 : _refDate.nextId;
            // Here the shared needValue slot holds the required player level, which is why Level
            // returns needValue.
            this.needValue = _refDate == null ? 0 : _refDate.needplayerLv;
            this.diamondReward = _refDate == null ? 0 : _refDate.diamondReward;
            this.des = _refDate == null ? string.Empty : _refDate.des;
            this.custId = _refDate == null ? 0 : _refDate.custId;
            this.castNum = _refDate == null ? 0 : _refDate.castNum;
            this.getRewardDes = _refDate == null ? string.Empty : _refDate.getRewardDes;
        }
    }
    /// <summary>
    /// 奖励Id
    /// </summary>
    public int ID
    {
        get
        {
            return id;
        }
    }
    /// <summary>
    /// 前置关卡Id
    /// </summary>
    public int PreID
    {
        get
        {
            return preId;
        }
    }
    /// <summary>
    /// 后置关卡Id
    /// </summary>
    public int NextID
    {
        get
        {
            return nextId;
        }
    }
    /// <summary>
    /// 角色等级要求
    /// </summary>
    public int Level
    {
        get
        {
            // Reads the base needValue, which RefDate fills from the row's needplayerLv.
            return needValue;
        }
    }

    /// <summary>
    /// Id
    /// </summary>
    public int CustId
    {
        get
        {
            return custId;
        }
    }

    /// <summary>
    /// 充值钻石金额
    /// </summary>
    public int CastNum
    {
        get
        {
            return castNum;
        }
    }

    /// <summary>
    /// 与钻石相关的奖励
    /// </summary>
    public int DiamondReward
    {
        get
        {
            return diamondReward;
        }
    }

    /// <summary>
    /// 奖励领取说明
    /// </summary>
    public string GetRewardDes
    {
        get
        {
            return getRewardDes;
        }
    }
}
