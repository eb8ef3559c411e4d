/*
 * Countdown label driven by real time. The start methods store an end moment and redraw at once,
 * Update redraws each frame and fires onTimeOut once when zero is reached, and FormatTime turns
 * the remaining seconds into text.
 */
using UnityEngine;

/// <summary>
/// 倒计时标签：StartTimer 传入结束时刻(Time.realtimeSinceStartup 的秒数)，StartIntervalTimer 传入剩余秒数；
/// 每秒按 timeShowMode 刷新同物体上的 UILabel，到时调用 onTimeOut。
/// </summary>
public class UITimer : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);

    public enum TimeShowMode
    {
        /// <summary> 00:00:00 </summary>
        Electron,
        /// <summary> 超过一天显示 X天00:00:00 </summary>
        Days,
        /// <summary> X分X秒 </summary>
        Chinese,
        /// <summary> X时X分X秒 </summary>
        ChineseForHour,
    }

    public TimeShowMode timeShowMode = TimeShowMode.Electron;
    public VoidDelegate onTimeOut;
    public UILabel label;
    protected int targetTime;
    /// <summary>
    /// The last value drawn; -1 forces the next Refresh to redraw.
    /// </summary>
    protected int lastShow = -1;
    /// <summary> 是否正在倒计时 </summary>
    public bool isCountDown = false;

    /// <summary> 开始倒计时，_targetTime 为结束时刻(realtimeSinceStartup 秒) </summary>
    public void StartTimer(int _targetTime)
    {
        targetTime = _targetTime;
        isCountDown = true;
        // Reset so that a restart redraws even when the remaining time equals the value last
        // drawn.
        lastShow = -1;
        Refresh();
    }

    /// <summary> 开始倒计时，_seconds 为剩余秒数 </summary>
    public void StartIntervalTimer(int _seconds)
    {
        StartTimer(_seconds + (int)Time.realtimeSinceStartup);
    }

    public void StopTimer()
    {
        isCountDown = false;
    }

    public int GetTargetTime()
    {
        return targetTime;
    }

    void Update()
    {
        // 到时检查放在帧更新里：调用方在 StartTimer 之后才设置 onTimeOut
        if (isCountDown && Refresh() <= 0)
        {
            isCountDown = false;
            if (onTimeOut != null)
            {
                onTimeOut(gameObject);
            }
        }
    }

    protected int Refresh()
    {
        // Whole seconds left, never below zero; the current time is truncated to an int.
        int left = Mathf.Max(0, targetTime - (int)Time.realtimeSinceStartup);
        if (left != lastShow)
        {
            lastShow = left;
            if (label == null)
            {
                label = GetComponent<UILabel>();
            }
            if (label != null)
            {
                label.text = FormatTime(left);
            }
        }
        return left;
    }

    protected string FormatTime(int _seconds)
    {
        // For example, 3725 seconds gives h 1, m 2 and s 5.
        int h = _seconds / 3600, m = _seconds % 3600 / 60, s = _seconds % 60;
        switch (timeShowMode)
        {
            case TimeShowMode.Days:
                if (_seconds >= 86400)
                {
                    // For example, 90061 seconds gives 1天01:01:01, with the hours taken modulo 24.
                    return _seconds / 86400 + "天" + string.Format("{0:D2}:{1:D2}:{2:D2}", h % 24, m, s);
                }
                // Anything under a day falls through to the plain format.
                break;
            case TimeShowMode.Chinese:
                // Minutes are not capped at 60, so 3725 seconds shows 62分5秒.
                return _seconds / 60 + "分" + s + "秒";
            case TimeShowMode.ChineseForHour:
                return h + "时" + m + "分" + s + "秒";
        }
        // Hours are not wrapped here, so 90061 seconds shows 25:01:01.
        return string.Format("{0:D2}:{1:D2}:{2:D2}", h, m, s);
    }
}
