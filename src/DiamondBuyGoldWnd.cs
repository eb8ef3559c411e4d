/*
 * Top-layer window that shows the current diamond-for-gold exchange offer. OnOpen fills it from
 * the inventory manager's CurBuyGoldRef and purchase count, and HandEvent binds Refresh to
 * DiamondBuyGoldSuccessEvent so each successful purchase redraws it. When no offer is returned,
 * the cost and reward labels are blank and noneObj replaces haveObj.
 */
using UnityEngine;

public class DiamondBuyGoldWnd : GUIBase
{
    public UILabel times;
    public UILabel diamond;
    public UILabel gold;
    public GameObject haveObj;
    public GameObject noneObj;

	void Awake ()
    {
        mutualExclusion = false;
        layer = GUIZLayer.TOPWINDOW;
	}

    void OnEnable()
    {
    }

    void OnDisable()
    {
        // Also unsubscribes on disable; removing a handler that is not attached does nothing.
        GameCenter.inventoryMng.DiamondBuyGoldSuccessEvent -= Refresh;
    }

    private void Refresh()
    {
        BuyGoldRef buyGoldRef = GameCenter.inventoryMng.CurBuyGoldRef;
        times.text = GameCenter.inventoryMng.Times.ToString();
        diamond.text = buyGoldRef == null ? string.Empty : buyGoldRef.diamondCost.ToString();
        gold.text = buyGoldRef == null ? string.Empty : buyGoldRef.goldReward.ToString();
        haveObj.SetActive(buyGoldRef != null);
        noneObj.SetActive(buyGoldRef == null);
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        Refresh();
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
            GameCenter.inventoryMng.DiamondBuyGoldSuccessEvent += Refresh;
        }
        else
        {
            GameCenter.inventoryMng.DiamondBuyGoldSuccessEvent -= Refresh;
        }
    }

    public void DiamondBuyGold()
    {
        
    }

    public void CloseDiamondBuyGoldWnd()
    {
        // Hides only this window by its GUIType.
        GameCenter.uIMng.HideGUI(GUIType.DIAMONDBUYGOLD);
    }

}
