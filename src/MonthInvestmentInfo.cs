/*
 * Wraps one monthly-fund table row. The constructor applies the row through the write-only RefDate
 * setter and then stores the player's profession. Read-only properties expose the id, the
 * neighbouring ids, the required login days and the claim text.
 */
using UnityEngine;
/// <summary>
/// 月基金投资数据
/// </summary>
public class MonthInvestmentInfo : RechargeRewardInfoBase {

    protected string getRewardDes;
    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="_refDate"></param>
    /// <param name="_playerProf"></param>
    public MonthInvestmentInfo(MonthInvestRewardRef _refDate,int _playerProf)
    {
        this.RefDate = _refDate;
        this.PlayerProf = _playerProf;
    }
    /// <summary>
    /// 解析table数据
    /// </summary>
    protected MonthInvestRewardRef RefDate
    {
        set
        {
            MonthInvestRewardRef _refDate = value;
            // Every field falls back to 0 or an empty string when the row is null.
            this.id = _refDate == null ? 0 : _refDate.id;
            this.preId = _refDate == null ? 0 : _refDate.preId;
            this.nextId = _refDate == null ? 0 : _refDate.nextId;
            // The base needValue holds the login-day requirement, which NeedDays reads back.
            this.needValue = _refDate == null ? 0 : _refDate.needLoginDay;
            // dropContentId is stored in the base class and has no accessor in this class.
            this.dropContentId = _refDate == null ? 0 : _refDate.dropContentId;
            this.des = _refDate == null ? string.Empty : _refDate.des;
            // The claim text is kept in a field of this class, not in the base.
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
    /// 奖励领取说明
    /// </summary>
    public string GetRewardDes { get { return getRewardDes; } }
}
