/*
 * Shows a VIP-expired prompt: closing only hides it, and the get button opens the recharge window
 * on the VIP member sub-window.
 */
using UnityEngine;

public class VipExpireWnd : GUIBase
{
    /// <summary>
    /// 关闭按钮
    /// </summary>
    public GameObject closeBtn;
    /// <summary>
    /// 领取按钮
    /// </summary>
    public GameObject getBtn;

    private void Awake()
    {
        mutualExclusion = true;

        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick = delegate (GameObject x)
            {
                GameCenter.uIMng.HideGUI(GUIType.VIPEXPIREWND);
            };
        }
        if (getBtn != null)
        {
            UIEventListener.Get(getBtn).onClick = delegate (GameObject x)
            {
                // Opens the recharge window on its VIPMENBER sub-window with GUIType.NONE;
                // NewRechargeMainWnd's InitSubWndState then turns on its VIP member tab.
                GameCenter.uIMng.SwitchToUI(GUIType.NEWRECHARGEWND, SubGUIType.VIPMENBER, GUIType.NONE);
            };
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
    }

    private void Refresh()
    {
        
    }
}
