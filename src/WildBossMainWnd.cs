/*
 * Hosts the wild boss window with two tabs: toggle 0 switches to the world wild boss sub-window
 * and toggle 1 to the boss home sub-window. The toggle matching the requested sub-window is
 * checked on open, and the second tab is shown only when the player has that function unlocked.
 */
using UnityEngine;

public class WildBossMainWnd : GUIBase
{
    public UnityEngine.GameObject close;
    public UIToggle[] toggles = new UIToggle[2];

    void Awake()
    {
        // The window takes part in mutual exclusion and sits on the normal window layer.
        mutualExclusion = true;
        layer = GUIZLayer.NORMALWINDOW;
        for (int i = 0; i < toggles.Length; i++)
        {
        	if(toggles[i] != null)
            	UIEventListener.Get(toggles[i].gameObject).onClick = OnClickToggle;
        }

        if (close != null)
            UIEventListener.Get(close).onClick = TryClose;
    }
    protected override void OnOpen()
    {
        base.OnOpen();

        SetSystemOpen();
    }
    protected override void InitSubWndState()
    {
        base.InitSubWndState();
        // Checking the toggle that matches the requested sub-window keeps the tabs in step with
        // the sub-window shown.
        switch(curSubGUIType)
        {
            case SubGUIType.WOLRDWILDBOSS:
                if (toggles.Length > 0)
                    toggles[0].value = true;
                break;
            case SubGUIType.WILDBOSSHOME:
                if (toggles.Length > 1)
                    toggles[1].value = true;
                break;
        }
    }

    void OnClickToggle(GameObject obj)
    {
        // The first checked toggle decides which sub-window to show; a click that leaves neither
        // checked changes nothing.
        if(toggles.Length > 0 && toggles[0].value)
        {
            SwitchToSubWnd(SubGUIType.WOLRDWILDBOSS);
        }
        else if(toggles.Length > 1 && toggles[1].value)
        {
            SwitchToSubWnd(SubGUIType.WILDBOSSHOME);
        }
    }

    /// <summary>
    /// 设置开启状态
    /// </summary>
    private void SetSystemOpen()
    {
        if (toggles.Length > 1 && toggles[1] != null)
        {
            // Visibility depends on IsOpenFun for FunctionType.Boss with argument 2.
            toggles[1].gameObject.SetActive(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Boss, 2));
        }
    }
}
