/*
 * Holds the state of one recharge gift event from message d304: start and end times, four running
 * totals keyed by tier type, and all gift tiers with their picked flags. Update replaces
 * everything at once and then raises OnGiftRechargeDate, so listeners read the properties
 * afterwards. CanGetStars compares a type's total with each tier's starNum to list the tiers that
 * can be claimed.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 名人充值（分期充值）活动数据：活动时间、累计额度与各档奖励
/// </summary>
public class GiftRechargeInfo
{
    /// <summary>
    /// 数据更新
    /// </summary>
    public Action OnGiftRechargeDate;
    protected int startTime;
    protected int endTime;
    protected int allRecharge;
    protected List<gift_des> allRechargeList = new List<gift_des>();
    protected List<gift_des> gifts = new List<gift_des>();
    /// <summary> 各类档次的已达额度(按档次类型) </summary>
    protected Dictionary<int, int> reached = new Dictionary<int, int>();

    /// <summary>
    /// 档次类型：1 累计充值（依消息字段顺序：累计充值、累计消费、每日充值、每日消费）
    /// </summary>
    protected const int ALL_RECHARGE_TYPE = 1;
    public const int ALL_SPEND_TYPE = 2;
    public const int DAY_RECHARGE_TYPE = 3;
    public const int DAY_SPEND_TYPE = 4;

    public void Update(pt_gift_recharge_info_d304 _pt)
    {
        startTime = (int)_pt.startTime;
        endTime = (int)_pt.endTime;
        allRecharge = (int)_pt.allRecharge;
        reached[ALL_RECHARGE_TYPE] = allRecharge;
        reached[ALL_SPEND_TYPE] = (int)_pt.allSpend;
        reached[DAY_RECHARGE_TYPE] = (int)_pt.dayRecharge;
        reached[DAY_SPEND_TYPE] = (int)_pt.daySpend;
        gifts = _pt.gifts;
        allRechargeList = _pt.gifts.FindAll(x => x.type == ALL_RECHARGE_TYPE);
        // Sorted by ascending required amount, so the cumulative tiers show from smallest to
        // largest.
        allRechargeList.Sort((a, b) => a.starNum.CompareTo(b.starNum));
        if (OnGiftRechargeDate != null) OnGiftRechargeDate();
    }

    /// <summary>
    /// 开始时间戳（0 表示没有活动）
    /// </summary>
    public int HasStart { get { return startTime; } }
    public int HasEnd { get { return endTime; } }
    public string StartTime { get { return ToDate(startTime); } }
    public string EndTime { get { return ToDate(endTime); } }
    public int AllRecharge { get { return allRecharge; } }
    public List<gift_des> AllRechargeList { get { return allRechargeList; } }

    /// <summary>
    /// 该类档次里额度已达到、还没领取的档次(所需额度)
    /// </summary>
    public List<int> CanGetStars(int _type)
    {
        int num = reached.ContainsKey(_type) ? reached[_type] : 0;
        // Example: a total of 300 with tiers 100 (unpicked), 300 (picked) and 500 (unpicked) gives
        // [100].
        return gifts.FindAll(x => x.type == _type && x.picked == 0 && num >= x.starNum).ConvertAll(x => (int)x.starNum);
    }

    static string ToDate(int _time)
    {
        // Seconds are added to the local-time epoch, so 0 formats as midnight on 1 January 1970
        // shifted by the local offset.
        return TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)).AddSeconds(_time).ToString("yyyy-MM-dd HH:mm");
    }
}
