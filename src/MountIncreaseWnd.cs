/*
 * Shows a small popup whose close button hides it and whose other button switches to the mount
 * interface. On each opening it starts a countdown to the end time held by the open-service
 * manager. The timer is hidden when that data is absent or when the countdown runs out.
 */
using st.net.NetBase;
using UnityEngine;

public class MountIncreaseWnd : GUIBase
{
    public GameObject closeBtn;

    public GameObject openWndBtn;

    public UITimer timerLab;

    void Awake()
    {
        mutualExclusion = true;
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick = OnClickClose;
        }
        if (openWndBtn != null)
        {
            UIEventListener.Get(openWndBtn).onClick = OnClickOpen;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        RefreshTime();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    void OnClickClose(GameObject go)
    {
        GameCenter.uIMng.HideGUI(GUIType.MOUNTINCREASEWND);
    }

    void OnClickOpen(GameObject go)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.MOUNT, GUIType.NONE);
    }

    //刷新计时器
    void RefreshTime()
    {
        if (GameCenter.openServiceMng.curOpenServiceInfo != null)
        {
            if (timerLab != null)
            {
                timerLab.StartIntervalTimer(GameCenter.openServiceMng.curOpenServiceInfo.ServerEndTime);
                // The timeout handler is assigned, not added, on every opening, so repeated
                // openings do not stack handlers.
                timerLab.onTimeOut = (x) =>
                {
                    timerLab.gameObject.SetActive(false);
                };
            }
        }
        else
        {
            if(timerLab != null)
            {
                timerLab.gameObject.SetActive(false);
            }
        }
    }
}
