/*
 * Holds the latest festival login message: Update copies its fields, keeps the message's loginacts
 * list by reference, then fires OnFestivalDate so listeners read the new values.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 节日登录活动数据
/// </summary>
public class FestivalInfo
{
    public Action OnFestivalDate;
    protected int startTime;
    protected int endTime;
    protected int loginDays;
    protected int diamonds;
    protected List<loginact_des> festivalList = new List<loginact_des>();

    public void Update(pt_loginact_info_d30c _pt)
    {
        startTime = (int)_pt.startTime;
        endTime = (int)_pt.endTime;
        loginDays = (int)_pt.loginDays;
        diamonds = (int)_pt.diamond;
        festivalList = _pt.loginacts;
        if (OnFestivalDate != null) OnFestivalDate();
    }

    /// <summary>
    /// 开始时间戳（0 表示没有活动）
    /// </summary>
    public int HasStart { get { return startTime; } }
    public int HasEnd { get { return endTime; } }
    /// <summary>
    /// The date string is formatted again on every read.
    /// </summary>
    public string StartTime { get { return ToDate(startTime); } }
    public string EndTime { get { return ToDate(endTime); } }
    public int LoginDays { get { return loginDays; } }
    public int Diamonds { get { return diamonds; } }
    public List<loginact_des> FestivalList { get { return festivalList; } }

    static string ToDate(int _time)
    {
        // Converts the 1970-01-01 epoch through the current time zone, adds _time seconds and
        // formats as year-month-day hour:minute; 0 gives the epoch itself in local time.
        return TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)).AddSeconds(_time).ToString("yyyy-MM-dd HH:mm");
    }
}
