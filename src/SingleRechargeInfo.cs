/*
 * Keeps the latest single-recharge activity snapshot from server message d302. Update replaces the
 * times and reward list, then raises OnSingleRechargeDate. The timestamps are Unix seconds,
 * formatted as local-time text only when read.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 单笔充值活动数据
/// </summary>
public class SingleRechargeInfo
{
    public Action OnSingleRechargeDate;
    protected int startTime;
    protected int endTime;
    protected List<single_des> singleRechargeList = new List<single_des>();

    public void Update(pt_single_recharge_info_d302 _pt)
    {
        startTime = (int)_pt.startTime;
        endTime = (int)_pt.endTime;
        singleRechargeList = _pt.singles;
        if (OnSingleRechargeDate != null) OnSingleRechargeDate();
    }

    /// <summary>
    /// 开始时间戳（0 表示没有活动）
    /// </summary>
    public int HasStart { get { return startTime; } }
    public int HasEnd { get { return endTime; } }
    public string StartTime { get { return ToDate(startTime); } }
    public string EndTime { get { return ToDate(endTime); } }
    public List<single_des> SingleRechargeList { get { return singleRechargeList; } }

    static string ToDate(int _time)
    {
        // Shifts the 1970 epoch to local time and adds the seconds. For example, 0 in a UTC+8 zone
        // gives "1970-01-01 08:00".
        return TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)).AddSeconds(_time).ToString("yyyy-MM-dd HH:mm");
    }
}
