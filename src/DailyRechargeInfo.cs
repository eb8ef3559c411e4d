/*
 * Wraps one daily-charge table row. The constructor passes it to the write-only RefDate setter,
 * which copies the id, the required day count, the reward item, its amount and the description
 * into fields, and read-only properties expose them; NeedDays reuses the base needValue slot.
 */
using UnityEngine;


/// <summary>
/// 每日充值数据
/// </summary>
public class DailyRechargeInfo : RechargeRewardInfoBase {

    protected int itemId;//物品Id
    protected int itemNum;//数量
    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="_refDate"></param>
    public DailyRechargeInfo(DailyChargeRef _refDate)
    {
        // Unlike the cumulative, diamond, monthly and VIP wrappers here, this constructor never
        // assigns PlayerProf.
        RefDate = _refDate;
    }
    /// <summary>
    /// 解析table数据
    /// </summary>
    protected DailyChargeRef RefDate
    {
        set
        {
            // A null row gives zeros and an empty description instead of an exception.
            DailyChargeRef _refDate = value;
            this.id = _refDate == null ? 0 : _refDate.id;
            this.needValue = _refDate == null ? 0 : _refDate.day;
            this.itemId = _refDate == null ? 0 : _refDate.itemId;
            this.itemNum = _refDate == null ? 0 : _refDate.itemNum;
            this.des = _refDate == null ? string.Empty : _refDate.des;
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
    /// 物品Id
    /// </summary>
    public int ItemId
    {
        get
        {
            return itemId;
        }
    }
    /// <summary>
    /// 数量
    /// </summary>
    public int ItemNum
    {
        get
        {
            return itemNum;
        }
    }
    /// <summary>
    /// 需要充值天数
    /// </summary>
    public int NeedDays { get { return needValue; } }
}
