/*
 * Hosts the wing window and its two sub-windows, levelling and skins, chosen by two toggles, plus
 * a close button and a button that shows or hides tkGo. While bound, it listens for red-point
 * changes and mirrors the Wing and WingIllusion red points onto each tab's marker; unbinding also
 * calls Utils.TryUnloadAssets.
 */
using UnityEngine;

public class WingWnd : GUIBase
{
    public UIToggle wingToggle;
    public UIToggle illusionToggle;

    public UIButton closeBtn;

    public UIButton tkBtn;

    public GameObject tkGo;

    public GameObject wingLevRed;
    public GameObject wingIllusionRed;

    void Awake()
    {
        mutualExclusion = true;
        layer = GUIZLayer.NORMALWINDOW;

        if (wingToggle != null)
        {
            UIEventListener.Get(wingToggle.gameObject).onClick = OnClickToggle;
        }
        if (illusionToggle != null)
        {
            UIEventListener.Get(illusionToggle.gameObject).onClick = OnClickToggle;
        }
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = TryClose;
        }
        if(tkBtn!=null)
        {
            UIEventListener.Get(tkBtn.gameObject).onClick = OnClickTkBtn;
        }

    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // Markers are refreshed on open because red-point changes made while the window was
        // unbound were not heard.
        RefreshRed();
    }
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if(_bind)
        {
            GameCenter.mainPlayerMng.UpdateRedPointFun += RefreshRed;
        }
        else
        {
            GameCenter.mainPlayerMng.UpdateRedPointFun -= RefreshRed;
            Utils.TryUnloadAssets();
        }
    }

    protected override void InitSubWndState()
    {
        base.InitSubWndState();
        // Turns on the toggle that matches the requested sub-window, so the tab state agrees with
        // the page that opens.
        switch (curSubGUIType)
        {
            case SubGUIType.WINGLEVEL:
                if (wingToggle != null) { wingToggle.value = true; }
                break;
            case SubGUIType.WINGILLUSION:
                if (illusionToggle != null) { illusionToggle.value = true; }
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Both toggles share this handler. It reads which toggle is now on rather than which one was
    /// clicked, and does nothing if neither is on.
    /// </summary>
    private void OnClickToggle(GameObject _go)
    {
        if (wingToggle!= null && wingToggle.value)
        {
            SwitchToSubWnd(SubGUIType.WINGLEVEL);
        }
        else if(illusionToggle != null && illusionToggle.value)
        {
            SwitchToSubWnd(SubGUIType.WINGILLUSION);
        }
    }


    private void OnClickTkBtn(GameObject _go)
    {
        if(tkGo != null)
        {
            // Each click flips tkGo between shown and hidden.
            tkGo.SetActive(!tkGo.activeSelf);
        }
    }

    private void RefreshRed()
    {
        if(wingLevRed != null)
        {
            wingLevRed.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Wing));
        }

        if(wingIllusionRed != null)
        {
            wingIllusionRed.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.WingIllusion));
        }
    }
    
}
