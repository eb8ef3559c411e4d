/*
 * Runs the tabbed camp-activity window: Awake makes it a mutually exclusive normal-layer window,
 * Start wires up to three toggles, and OnOpen turns on the toggle whose index matches the active
 * sub-window. Only the third toggle has click behavior, switching to the DARTALONGSUBWND
 * sub-window.
 */
using UnityEngine;

public class CampActiveWnd : GUIBase
{
    public UIToggle[] toggles;
    public GameObject close;


    void Awake()
    {
        mutualExclusion = true;
        layer = GUIZLayer.NORMALWINDOW;
    }
    void Start()
    {
        // Each toggle is wired only if the array is long enough, so fewer than three toggles does
        // not throw.
        if (toggles.Length > 0) {
            UIEventListener.Get(toggles[0].gameObject).onClick = OnClick1;
        }
        if (toggles.Length > 1) {
            UIEventListener.Get(toggles[1].gameObject).onClick = OnClick2;
        }
        if (toggles.Length > 2) {
            UIEventListener.Get(toggles[2].gameObject).onClick = OnClick3;
        }
        if (close != null) {
            UIEventListener.Get(close).onClick = (GameObject x) =>{
                TryClose();
            };
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        
        SetToggleValue();
    }

    void OnClick1(GameObject gg) { }
    void OnClick2(GameObject gg) { }

    void OnClick3(GameObject _go)
    {
        SwitchToSubWnd(SubGUIType.DARTALONGSUBWND);
    }

    /// <summary>
    /// All toggles are turned off, then each toggle whose index matches an active sub-window is
    /// turned on. If subWndArray[1] is active, toggles[1] ends up on. This needs a toggle at each
    /// index where a sub-window is active.
    /// </summary>
    void SetToggleValue()
    {
        for (int i = 0; i < toggles.Length; i++)
        {
            toggles[i].Set(false); 
        }
        for (int i = 0; i < subWndArray.Length; i++)
        {
            if (subWndArray[i].gameObject.activeSelf)
            {
                toggles[i].Set(true);
            }
        }
    }
}
