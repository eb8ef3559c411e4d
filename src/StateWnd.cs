/*
 * Runs a top-layer, mutually exclusive window whose five tab toggles map by index to INFORMATION,
 * PlayerUpSubWnd, PEAKLV, CLOTH and YUANGODSUBWND. Toggle clicks switch the sub window, and
 * InitSubWndState sets the toggle for the current one. Opening and player-manager events show or
 * hide tabs and red dots and re-lay out the tab grid.
 */
using UnityEngine;

public class StateWnd : GUIBase
{
    public GameObject close;
    public UIGrid togGird;
    public GameObject peakRedPoint;
    public GameObject fashionRedPoint;

    /// <summary>
    /// The inspector can replace this size; InitSubWndState and OnClickToggle index 0 to 4 directly
    /// and need all five entries, while the other methods check the length.
    /// </summary>
    public UIToggle[] toggles = new UIToggle[5];
    void Awake()
    {
        this.layer = GUIZLayer.TOPWINDOW;
        this.mutualExclusion = true;

        for (int i = 0; i < toggles.Length; i++)
        {
            if (toggles[i] != null)
            {
                UIEventListener.Get(toggles[i].gameObject).onClick = OnClickToggle;
            }
        }

        if (close != null)
        {
            UIEventListener.Get(close).onClick = TryClose;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        SetSysOpen();
        RefreshRedPoint();
    }

    /// <summary>
    /// Each handler added on bind is removed on unbind, so repeated opens do not stack
    /// subscriptions.
    /// </summary>
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.mainPlayerMng.OnGetPlayerStageEvent += RefreshAddPointTog;
            GameCenter.mainPlayerMng.UpdateRedPointFun += RefreshRedPoint;
        }
        else
        {
            GameCenter.mainPlayerMng.OnGetPlayerStageEvent -= RefreshAddPointTog;
            GameCenter.mainPlayerMng.UpdateRedPointFun -= RefreshRedPoint;
        }
    }

    protected override void InitSubWndState()
    {
        base.InitSubWndState();
        switch (curSubGUIType)
        {
            case SubGUIType.INFORMATION:
                toggles[0].value = true;
                break;

            case SubGUIType.PlayerUpSubWnd:
                toggles[1].value = true;
                break;

            case SubGUIType.PEAKLV:
                toggles[2].value = true;
                break;
            case SubGUIType.CLOTH:
                toggles[3].value = true;
                break;
            case SubGUIType.YUANGODSUBWND:
                toggles[4].value = true;
                break;
            default:
                break;
        }  
    }

    void OnClickToggle(GameObject obj)
    {
        // The first toggle found on, checking index 0 upward, picks the sub window; with none on
        // nothing happens.
        if (toggles[0].value == true)
        {
            SwitchToSubWnd(SubGUIType.INFORMATION);
        }
        else if (toggles[1].value == true)
        {
            SwitchToSubWnd(SubGUIType.PlayerUpSubWnd);
        }
        else if (toggles[2].value == true)
        {
            SwitchToSubWnd(SubGUIType.PEAKLV);
        }
        else if (toggles[3].value == true)
        {
            SwitchToSubWnd(SubGUIType.CLOTH);
        }
        else if (toggles[4].value == true)
        {
            SwitchToSubWnd(SubGUIType.YUANGODSUBWND);
        }
    }

    void SetSysOpen()
    {
        if (toggles.Length > 1 && toggles[1] != null)
        {
            // Tabs 1 and 4 appear only when Role function entries 2 and 5 are open, checked on
            // each open.
            toggles[1].gameObject.SetActive(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Role, 2));
        }
        if (toggles.Length > 4 && toggles[4] != null)
        {
            toggles[4].gameObject.SetActive(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Role, 5));
        }
        RefreshAddPointTog();
    }

    void RefreshAddPointTog()
    {
        if (toggles.Length > 2 && toggles[2] != null)
        {
            // The peak-level tab shows once curPlayerStage reaches 1, rechecked on each stage
            // event before the grid is laid out again.
            toggles[2].gameObject.SetActive( GameCenter.mainPlayerMng.curPlayerStage>= 1);
        }
        if (togGird != null)
        {
            togGird.Reposition();
        }
    }

    void RefreshRedPoint()
    {
        if (peakRedPoint != null)
        {
            peakRedPoint.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.PEAKLV));
        }
        if (fashionRedPoint != null)
        {
            fashionRedPoint.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.FashionUp));
        }
    }
}
