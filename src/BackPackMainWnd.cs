/*
 * Hosts the backpack and warehouse tabs as a top-layer, mutually exclusive window and routes tab
 * clicks and closing through GameCenter.uIMng. Awake wires the close button and both toggles and
 * sets the backpack tab as the initial sub-window. InitSubWndState later ticks the toggle that
 * matches curSubGUIType. While bound, backpack updates from inventoryMng drive the expansion red
 * dot. When a RecycleWnd exists, tab switches and closing go through releasing the COMPOUND window
 * instead of the local sub-window switch.
 */
using UnityEngine;

/// <summary> 背包 </summary>
public class BackPackMainWnd : GUIBase
{
    public GameObject closeButton;

    public UIToggle backpackToggle;
    public UIToggle warehouseToggle;
    public GameObject backpackRed;

    private void Awake()
    {
        layer = GUIZLayer.TOPWINDOW;
        mutualExclusion = true;

        if (closeButton != null)
        {
            UIEventListener.Get(closeButton).onClick = OnClickClose;
        }

        if (backpackToggle != null)
        {
            // Both toggles share one handler, which reads their values after the click to decide
            // the target tab.
            UIEventListener.Get(backpackToggle.gameObject).onClick = OnClickChange; 
        }
        if (warehouseToggle != null)
        {
            UIEventListener.Get(warehouseToggle.gameObject).onClick = OnClickChange; 
        }

        InitSubGUIType = SubGUIType.BACKPACK;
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

        if (_bind)
        {
            GameCenter.inventoryMng.OnBackpackUpdate += Refresh;
        }
        else
        {
            GameCenter.inventoryMng.OnBackpackUpdate -= Refresh;
        }
    }

    protected override void InitSubWndState()
    {
        base.InitSubWndState();

        switch (curSubGUIType)
        {
            case SubGUIType.BACKPACK: if (backpackToggle != null) backpackToggle.value = true; break;
            case SubGUIType.WAREHOUSE:
            {
                if (warehouseToggle != null) warehouseToggle.value = true;
                // The warehouse case also flags inventoryMng and raises
                // OnOpenWarehouseUpdate(true) so listeners learn the warehouse view is shown; the
                // null check skips the call when nobody is subscribed.
                GameCenter.inventoryMng.isWarehouseWnd = true;
                if (GameCenter.inventoryMng.OnOpenWarehouseUpdate != null)
                {
                    GameCenter.inventoryMng.OnOpenWarehouseUpdate(true);
                }
                break;
            }
        }
    }

    private void OnClickChange(GameObject obj)
    {
        if (backpackToggle.value)
        {
            SwitchToSubWnd(SubGUIType.BACKPACK);
        }
        else if (warehouseToggle.value)
        {
            // With a RecycleWnd present, the compound window is released and the backpack is
            // reopened on its warehouse tab through uIMng rather than switched locally.
            if (GameCenter.uIMng.GetGui<RecycleWnd>() != null)
            {
                GameCenter.uIMng.ReleaseGUI(GUIType.COMPOUND);
                GameCenter.uIMng.SwitchToUI(GUIType.BACKPACK, SubGUIType.WAREHOUSE, GUIType.NONE);
            }
            else
            {
                SwitchToSubWnd(SubGUIType.WAREHOUSE);
            }
        }
    }

    private void OnClickClose(GameObject obj)
    {
        if (GameCenter.uIMng.GetGui<RecycleWnd>() != null)
        {
            GameCenter.uIMng.ReleaseGUI(GUIType.COMPOUND);
        }
        else
        {
            GameCenter.uIMng.HideGUI(GUIType.BACKPACK);
        }
    }

    protected void Refresh()
    {
        if (backpackRed != null)
        {
            backpackRed.SetActive(GameCenter.inventoryMng.CanExpansion);
        }
    }
}
