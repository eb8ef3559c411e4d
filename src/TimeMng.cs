/*
 * Builds Beijing-time dates and checks whether a moment lies inside a daily time window. isRunning
 * is set by CreateNew and cleared by EndTime.
 */
using System;

/// <summary>
/// 时间相关的判断(北京时间、时间段)
/// </summary>
public class TimeMng
{
    protected bool isRunning = false;

    public static TimeMng CreateNew()
    {
        if (GameCenter.timeMng == null)
        {
            TimeMng timeMng = new TimeMng();
            timeMng.isRunning = true;
            return timeMng;
        }
        GameCenter.timeMng.isRunning = true;
        return GameCenter.timeMng;
    }

    /// <summary>
    /// 游戏退出时结束
    /// </summary>
    public void EndTime()
    {
        isRunning = false;
    }

    /// <summary>
    /// 北京时间(UTC+8)
    /// </summary>
    public DateTime GetBeijingTime()
    {
        // Shifted from UTC by a fixed eight hours, independent of the device time zone.
        return DateTime.UtcNow.AddHours(8);
    }

    /// <summary>
    /// 组成时间;年月日为 0 时取北京时间的当天
    /// </summary>
    public DateTime ChangeToDateTime(int _year, int _month, int _day, int _hour, int _minute, int _second)
    {
        DateTime today = GetBeijingTime();
        // ChangeToDateTime(0, 0, 0, 20, 30, 0) gives today's Beijing date at 20:30:00;
        // out-of-range parts make the DateTime constructor throw.
        return new DateTime(_year > 0 ? _year : today.Year, _month > 0 ? _month : today.Month, _day > 0 ? _day : today.Day, _hour, _minute, _second);
    }

    /// <summary>
    /// 只比较一天中的时刻:早于开始返回 -1,在 [开始,结束] 内返回 0,晚于结束返回 1
    /// </summary>
    public int JugeMentTimeIsInside(DateTime _start, DateTime _end, DateTime _now)
    {
        // Dates are ignored: with start 10:00, end 12:00 and now 11:30 the result is 0, and at
        // exactly 12:00 it is still 0.
        TimeSpan now = _now.TimeOfDay;
        if (now < _start.TimeOfDay) return -1;
        if (now > _end.TimeOfDay) return 1;
        return 0;
    }
}
