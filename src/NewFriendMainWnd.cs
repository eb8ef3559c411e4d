/*
 * Friend main window: mutually exclusive, on the normal window layer, closed by TryClose from its
 * close button.
 */
using UnityEngine;

/// <summary> 好友主界面(GUIType.FRIEND)，页签由子窗口切换 </summary>
public class NewFriendMainWnd : GUIBase
{
    public GameObject closeBtn;

    void Awake()
    {
        mutualExclusion = true;
        layer = GUIZLayer.NORMALWINDOW;
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick = TryClose;
        }
    }
}
