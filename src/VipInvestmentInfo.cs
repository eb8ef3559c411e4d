/*
 * Wraps one VIP investment table row. RefDate copies the ids, the login-day requirement, the drop
 * id, the description, the cycle type and the claim text, and the constructor then stores the
 * player's profession.
 */
using UnityEngine;

/// <summary>
/// vip投资数据
/// </summary>
public class VipInvestmentInfo : RechargeRewardInfoBase {

    /// <summary>
    /// Reward cycle type taken from the row and exposed through Cycletype.
    /// </summary>
    protected int cycletype;
    protected string getRewardDes;
    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="_refDate"></param>
    /// <param name="_playerProf"></param>
    public VipInvestmentInfo(VipInvestRewardRef _refDate,int _playerProf)
    {
        this.RefDate = _refDate;
        this.PlayerProf = _playerProf;
    }
    /// <summary>
    /// 解析table数据
    /// </summary>
    protected VipInvestRewardRef RefDate
    {
        set
        {
            VipInvestRewardRef _refDate = value;
            // For a null row, the ids, days and drop id become 0 and the text fields become empty.
            this.id = _refDate == null ? 0 : _refDate.id;
            this.preId = _refDate == null ? 0 : _refDate.preId;
            this.nextId = _refDate == null ? 0 : _refDate.nextId;
            // needLoginDay goes into the base needValue, which NeedDays reads.
            this.needValue = _refDate == null ? 0 : _refDate.needLoginDay;
            this.dropContentId = _refDate == null ? 0 : _refDate.dropContentId;
            this.des = _refDate == null ? string.Empty : _refDate.des;
            // Unlike the other fields, cycletype falls back to 1 for a null row, so a missing row
            // still reports cycle 1 rather than 0.
            this.cycletype = _refDate == null ? 1 : _refDate.cycletype;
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
    /// 需要登录天数
    /// </summary>
    public int NeedDays { get { return needValue; } }

    /// <summary>
    /// 奖励周期
    /// </summary>
    public int Cycletype { get { return cycletype; } }
        /// <summary>
    /// 奖励领取说明
    /// </summary>
    public string GetRewardDes { get { return getRewardDes; } }
}
