/*
 * Shows the double-experience event's date range and a countdown to its end. Both are read from
 * the activity manager each time the window opens, and nothing updates them while it stays open.
 */
using UnityEngine;
using st.net.NetBase;

public class DoubleExpActWnd : GUIBase
{
    public UILabel activeTime;
    public UITimer countDownTime;

    void Awake()
    {
        mutualExclusion = true;

    }

    protected override void OnOpen()
    {
        base.OnOpen();

        Refresh();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
    }


    void Refresh()
    {
        if (activeTime != null)
        {
            activeTime.text = TimeStamp.TimeToDayString(GameCenter.gmActivityMng.DoubleExpStartTime) + " ~ " + TimeStamp.TimeToDayString(GameCenter.gmActivityMng.DoubleExpEndTime);
        }

        if (countDownTime != null)
        {
            countDownTime.gameObject.SetActive(true);
            // The countdown runs only while the end time is still ahead of the player's current
            // time and hides itself on timeout; otherwise it is hidden at once.
            if (GameCenter.gmActivityMng.DoubleExpEndTime > GameCenter.mainPlayerMng.CurTime)
            {
                countDownTime.StartIntervalTimer((int)GameCenter.gmActivityMng.DoubleExpEndTime - GameCenter.mainPlayerMng.CurTime);
                countDownTime.onTimeOut = delegate(GameObject x)
                {
                    countDownTime.gameObject.SetActive(false);
                };
            }
            else
            {
                countDownTime.gameObject.SetActive(false);
            }
        }

    }
}
