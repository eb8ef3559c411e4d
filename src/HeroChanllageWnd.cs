/*
 * Tab window with two toggles: a click on either toggle switches to the challenge or shop
 * sub-window, depending on which toggle is now on, and the close button calls TryClose.
 */
using UnityEngine;

public class HeroChanllageWnd : GUIBase
{
    public UIToggle[] toggles;
    public GameObject close;
    
    void Awake()
    {
        for (int i = 0; i < toggles.Length; i++)
        {
            if (toggles[i] != null)
                UIEventListener.Get(toggles[i].gameObject).onClick += ClickToggle;
        }

        if (close != null)
            UIEventListener.Get(close).onClick = delegate(GameObject x)
            {
                TryClose();
            };
    }

    void ClickToggle(GameObject gg)
    {
        if (toggles[0].value)
        {
            SwitchToSubWnd(SubGUIType.HeroChanllage);
        }

        if (toggles[1].value)
        {
            SwitchToSubWnd(SubGUIType.SollShop);
        }
    }
}
