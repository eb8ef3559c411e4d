/*
 * Limited-time gift bag window that counts down to the activity end. It closes itself when the
 * timer runs out or the close button is pressed.
 */
using UnityEngine;

/// <summary>
/// 限时礼包界面：显示活动剩余时间，到时关闭；活动结束时 GMActivityMng 关闭本界面。
/// </summary>
public class TimeLimitBagWnd : GUIBase
{
    public GameObject closeBtn;
    public UITimer leftTime;

    void Awake()
    {
        mutualExclusion = true;
        layer = GUIZLayer.NORMALWINDOW;
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick = TryClose;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        if (leftTime != null)
        {
            // Remaining time is the end time minus the player's current time, so an end of 1000
            // and a current time of 400 counts down 600.
            leftTime.StartIntervalTimer(GameCenter.gmActivityMng.LimitBagEndTime - GameCenter.mainPlayerMng.CurTime);
            // The timeout handler is set again on each open, right after the timer starts.
            leftTime.onTimeOut = (x) => { TryClose(); };
        }
    }
}
