/*
 * Converts second-based Unix timestamps to local DateTime values and display strings. It also
 * formats remaining seconds as day, hour and minute text.
 */
using System;

/// <summary>
/// 时间戳(秒)与显示文本的转换
/// </summary>
public static class TimeStamp
{
    /// <summary>
    /// 时间戳转为本地时间
    /// </summary>
    public static DateTime GetUinxTime(int _time)
    {
        // Converted to the device's local time zone, unlike TimeMng's fixed Beijing offset.
        return DateTimeOffset.FromUnixTimeSeconds(_time).LocalDateTime;
    }

    /// <summary>
    /// 当前时间戳
    /// </summary>
    public static int TimeNowToInt()
    {
        return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    }

    /// <summary>
    /// 剩余秒数转为 "X天X小时X分"
    /// </summary>
    public static string TimeHowLong(int _seconds)
    {
        // Negative input counts as zero, giving 0小时0分.
        if (_seconds < 0) _seconds = 0;
        TimeSpan span = TimeSpan.FromSeconds(_seconds);
        // Hours and minutes are what is left after whole days, and seconds are dropped: 90061
        // seconds gives 1天1小时1分, and 3599 gives 0小时59分.
        string str = span.Hours + "小时" + span.Minutes + "分";
        return span.Days > 0 ? span.Days + "天" + str : str;
    }

    /// <summary>
    /// 例:2016年05月20日 20:30
    /// </summary>
    public static string TimeToChineseString(int _time)
    {
        return GetUinxTime(_time).ToString("yyyy年MM月dd日 HH:mm");
    }

    /// <summary>
    /// 例:2016-05-20
    /// </summary>
    public static string TimeToDayString(int _time)
    {
        return GetUinxTime(_time).ToString("yyyy-MM-dd");
    }

    /// <summary>
    /// 电子钟格式,例:20:30:00
    /// </summary>
    public static string TimeToElectronicString(int _time)
    {
        return GetUinxTime(_time).ToString("HH:mm:ss");
    }
}
