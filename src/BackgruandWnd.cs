/*
 * Base window with a background that, on close, waits 0.1 seconds and then opens whatever window
 * InventoryUtility has queued, with or without a sub-window. It then clears that queue.
 */
using UnityEngine;

/// <summary> 带背景界面的基类 </summary>
public class BackgruandWnd : GUIBase
{
    public UIButton CloseButton;

    void Awake()
    {
        if (CloseButton != null)
        {
            UIEventListener.Get(CloseButton.gameObject).onClick += OnClickCloseBtn;
        }
        layer = GUIZLayer.NORMALWINDOW;
        mutualExclusion = true;
        needCloaseMainCamera = true;
        GameCenter.inventoryMng.SetIsNeedTipWhenQuickBuy(true);
    }

    void OnClickCloseBtn(GameObject obj)
    {
        // Invoke finds CloseWndDelay by name, so renaming that method silently stops the close.
        base.Invoke("CloseWndDelay", 0.1f);
    }

    void CloseWndDelay()
    {
        if (InventoryUtility.nextSubWndType == SubGUIType.NONE)
        {
            GameCenter.uIMng.SwitchToUI(InventoryUtility.nextWndType, GUIType.NONE);
        }
        else
        {
            GameCenter.uIMng.SwitchToUI(InventoryUtility.nextWndType, InventoryUtility.nextSubWndType, GUIType.NONE);
        }
        // Resetting to NONE keeps a later close from reusing this target.
        InventoryUtility.SetNextWndType(GUIType.NONE, SubGUIType.NONE);
    }
}
