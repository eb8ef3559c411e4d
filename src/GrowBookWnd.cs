/*
 * Runs the growth-book window as a top-layer, mutually exclusive GUI whose toggles map by position
 * to sub-windows: toggle 0 to ACTIVITYEVERYDAYS, 1 to TREASUERBOOKSUBWND and 2 to FINDBACKWND. A
 * toggle change goes through SelectToggle to SwitchToSubWnd. InitSubWndState works the other way
 * and ticks the toggle that matches the requested sub-window. A red dot shows whether the
 * daily-activity info has rewards to collect or activity days, and it is recomputed on open and on
 * each GetCheckSucEvent.
 */
using UnityEngine;

public class GrowBookWnd : GUIBase 
{
    public UIToggle[] togggle;
    public GameObject redPoint;
    public GameObject closeBtn;

    void Awake()
    {
        mutualExclusion = true;
        layer = GUIZLayer.TOPWINDOW;
        for (int i = 0; i < togggle.Length;i++)
        {
            if (togggle[i] != null)
            {
                // Every toggle shares the one handler, which reads the values of all toggles
                // instead of checking which one fired.
                EventDelegate.Set(togggle[i].onChange, SelectToggle);
            }
        }

        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick = (a) =>
            {
                GameCenter.uIMng.SwitchToUI(GUIType.NONE, GUIType.NONE);
            };
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        SetRedPoint();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.treasureBookMng.GetCheckSucEvent += SetRedPoint;
        }
        else
        {
            GameCenter.treasureBookMng.GetCheckSucEvent -= SetRedPoint;
        }
    }

    protected override void InitSubWndState()
    {
        base.InitSubWndState();
        // Ticks the tab for the requested sub-window, after checking that the array is long
        // enough. Any other SubGUIType leaves all toggles as they are.
        switch (curSubGUIType)
        {
            case SubGUIType.ACTIVITYEVERYDAYS:
                if (togggle.Length > 0 && togggle[0].gameObject != null)
                {
                    togggle[0].value = true;
                }
                break;
            case SubGUIType.TREASUERBOOKSUBWND:
                if (togggle.Length > 1 && togggle[1].gameObject != null)
                {
                    togggle[1].value = true;
                }
                break;
            case SubGUIType.FINDBACKWND:
                if (togggle.Length > 2 && togggle[2].gameObject != null)
                {
                    togggle[2].value = true;
                }
                break;
        }
    }

    /// <summary>
    /// Tests the toggles in order and switches to the first one that is on. A change that only
    /// turns a toggle off, leaving none on, switches nothing.
    /// </summary>
    private void SelectToggle()
    {
        if (togggle.Length > 0 && togggle[0].value)
        {
            SwitchToSubWnd(SubGUIType.ACTIVITYEVERYDAYS);
        }
        else if (togggle.Length > 1 && togggle[1].value)
        {
            SwitchToSubWnd(SubGUIType.TREASUERBOOKSUBWND);
        }
        else if (togggle.Length > 2 && togggle[2].value)
        {
            SwitchToSubWnd(SubGUIType.FINDBACKWND);
        }
    }

    private void SetRedPoint()
    {
        // With no current daily-activity info the dot is off. Otherwise it is on if either flag is
        // true.
        bool curRed = GameCenter.treasureBookMng.CurActivityEveryDaysInfo == null ? false : (GameCenter.treasureBookMng.CurActivityEveryDaysInfo.IsHaveRewardCanGet ||
            GameCenter.treasureBookMng.CurActivityEveryDaysInfo.IsHaveActivityDays);

        if (redPoint != null)
        {
            redPoint.SetActive(curRed);
        }
    }
}
