/*
 * Hosts the team window with three tabs that switch among the MYTEAM, FINDTEAM and AROUNDTEAM
 * sub-windows. Awake wires the close button, the tab toggles and a help panel's open and close
 * buttons. InitSubWndState ticks the toggle matching curSubGUIType when the window sets up its
 * sub-window, and OnClickToggle maps the first ticked toggle's index through OpenType to a
 * SubGUIType. Toggle order in the array must therefore match the OpenType values.
 */
using UnityEngine;

public class NewTeamWnd : GUIBase
{
    /// <summary>
    /// Values equal toggle array indexes; OnClickToggle casts the index straight to this enum.
    /// </summary>
    public enum OpenType
    {
        MyTeam = 0,
        FindTeam,
        AroundTeam,
    }
    public UIToggle[] toggle = new UIToggle[3];
    public UIButton closeBtn;
    
    public UIButton desBtn;
    public GameObject desGo;
    public UIButton desCloseBtn;
    #region Mono
    private void Awake()
    {
        mutualExclusion = true;
        Layer = GUIZLayer.NORMALWINDOW;
        if(closeBtn!=null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = (GameObject a) =>
             {
                 // Closing passes GUIType.NONE for both arguments of SwitchToUI.
                 GameCenter.uIMng.SwitchToUI(GUIType.NONE, GUIType.NONE);
             };
        }
        for (int i = 0; i < toggle.Length; i++)
        {
            if(toggle[i]!=null)
            {
                UIEventListener.Get(toggle[i].gameObject).onClick = OnClickToggle;
            }
        }
        if(desBtn!=null)
        {
            UIEventListener.Get(desBtn.gameObject).onClick = (GameObject a) =>
              {
                  if(desGo!=null)
                  {
                      desGo.SetActive(true);
                  }
              };
        }
        if(desCloseBtn!=null)
        {
            UIEventListener.Get(desCloseBtn.gameObject).onClick = (GameObject a) =>
             {
                 if(desGo!=null)
                 {
                     desGo.SetActive(false);
                 }
             };
        }
    }
    #endregion
    #region 接口
    protected override void InitSubWndState()
    {
        base.InitSubWndState();
        // Each case checks the array length before touching its toggle, so a shorter array just
        // skips the selection.
        switch (curSubGUIType)
        {
            case SubGUIType.MYTEAM:
                if(toggle.Length>=1&&toggle[0].gameObject!=null)
                {
                    toggle[0].value = true;
                }
                break;
            case SubGUIType.FINDTEAM:
                if (toggle.Length >= 2 && toggle[1].gameObject != null)
                {
                    toggle[1].value = true;
                }
                break;
            case SubGUIType.AROUNDTEAM:
                if (toggle.Length >= 3 && toggle[2].gameObject != null)
                {
                    toggle[2].value = true;
                }
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Reads toggle state after the click; the first toggle whose value is true decides, and if
    /// none is true MyTeam is used. E.g. toggle[1] on gives index 1, FindTeam, then
    /// SwitchToSubWnd(FINDTEAM).
    /// </summary>
    private void OnClickToggle(GameObject _go)
    {
        OpenType currentType = OpenType.MyTeam;
        for (int i = 0; i < toggle.Length; i++)
        {
            if(toggle[i].value)
            {
                currentType = (OpenType)i;
                break;
            }
        }
        switch (currentType)
        {
            case OpenType.MyTeam:
                SwitchToSubWnd(SubGUIType.MYTEAM);
                break;
            case OpenType.FindTeam:
                SwitchToSubWnd(SubGUIType.FINDTEAM);
                break;
            case OpenType.AroundTeam:
                SwitchToSubWnd(SubGUIType.AROUNDTEAM);
                break;
            default:
                break;
        }
    }
    #endregion
}
