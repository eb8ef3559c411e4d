/*
 * Holds the latest repeat-recharge activity snapshot from server message d303 and exposes it
 * read-only. Each Update replaces every field and then raises OnRepeatRechargeDate so listeners
 * can redraw. The two timestamps are Unix seconds, formatted as local-time text only when read.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 重复充值活动数据：每充值 RepeatNum 可领一次，最多 RepeatTimes 次
/// </summary>
public class RepeatRechargeInfo
{
    public Action OnRepeatRechargeDate;
    protected int startTime;
    protected int endTime;
    protected int allNum;//活动内累计充值
    protected int repeatNum;//每次需要充值额度
    protected int clientNum;//已达成次数
    protected int pickTimes;//已领次数
    protected int repeatTimes;//最大次数
    protected List<repeat_des> repeatRechargeList = new List<repeat_des>();

    public void Update(pt_repeat_recharge_info_d303 _pt)
    {
        startTime = (int)_pt.startTime;
        endTime = (int)_pt.endTime;
        allNum = (int)_pt.allRecharge;
        repeatNum = (int)_pt.repeatNum;
        clientNum = (int)_pt.getTimes;
        pickTimes = (int)_pt.pickTimes;
        repeatTimes = (int)_pt.maxTimes;
        repeatRechargeList = _pt.repeats;
        // The listener runs after all fields are set, so it never sees a half-updated snapshot.
        if (OnRepeatRechargeDate != null) OnRepeatRechargeDate();
    }

    /// <summary>
    /// 开始时间戳（0 表示没有活动）
    /// </summary>
    public int HasStart { get { return startTime; } }
    public int HasEnd { get { return endTime; } }
    public string StartTime { get { return ToDate(startTime); } }
    public string EndTime { get { return ToDate(endTime); } }
    public int AllNum { get { return allNum; } }
    public int RepeatNum { get { return repeatNum; } }
    public int ClientNum { get { return clientNum; } }
    public int PickTimes { get { return pickTimes; } }
    public int RepeatTimes { get { return repeatTimes; } }
    public List<repeat_des> RepeatRechargeList { get { return repeatRechargeList; } }

    static string ToDate(int _time)
    {
        // Shifts the 1970 epoch to local time and adds the seconds. For example, 3600 in a UTC+8
        // zone gives "1970-01-01 09:00".
        return TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)).AddSeconds(_time).ToString("yyyy-MM-dd HH:mm");
    }
}
