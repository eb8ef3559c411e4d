/*
 * Shows the purchasable login-reward list, with a buy button that requests recharge id 5. Opening
 * the window and the manager's reward-info, reward-received and recharge-success events all run
 * Refresh. Refresh toggles the buy button against the activated marker, sorts chargeLoginRedList
 * with RedComparer, fills one ChargeGetRewardItem per entry by reusing rows by index, and then
 * scrolls toward the first claimable reward.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChargeLoginRedWnd : GUIBase
{
    public GameObject buyBtn;
    public GameObject hasActive;
    public UIScrollView view;
    public UIPanel panel;
    public UIGrid grid;
    public ChargeGetRewardItem prefab;
    /// <summary>
    /// Panel distance per row, used by SetPaneloffset to scroll down to a reward.
    /// </summary>
    public float panelDiffValue;
    protected Vector3 panelLocalPosition;
    public ChargeRewardType rewardType;

    Dictionary<int, ChargeGetRewardItem> allItems = new Dictionary<int, ChargeGetRewardItem>();

    void Awake()
    {
        layer = GUIZLayer.TOPWINDOW;
        mutualExclusion = true;
        if (buyBtn != null)
        {
            UIEventListener.Get(buyBtn.gameObject).onClick = OnClickBuy;
        }
        // Captured before any refresh, so scroll offsets are always measured from the panel's
        // starting position.
        panelLocalPosition = panel.transform.localPosition;
    }

    void OnEnable()
    {

    }

    void OnDisable()
    {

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
            GameCenter.rechargeRewardMng.OnRechargeRewardEvent += Refresh;
            GameCenter.rechargeRewardMng.OnReceiveEvent += Refresh;
            GameCenter.rechargeMng.OnRechargeSuccEvent += Refresh;
        }
        else
        {
            GameCenter.rechargeRewardMng.OnRechargeRewardEvent -= Refresh;
            GameCenter.rechargeRewardMng.OnReceiveEvent -= Refresh;
            GameCenter.rechargeMng.OnRechargeSuccEvent -= Refresh;
        }
    }

    void OnClickBuy(GameObject _obj)
    {
        // RefreshList tests RechargeIDList for the same id 5, so both must agree.
        GameCenter.rechargeMng.C2S_RequestRecharge(5);
        ForbidContinueClick();
    }

    /// <summary>
    /// Blocks repeat purchase clicks by turning off the collider for 3 seconds. delay is invoked by
    /// its string name, so it must keep that name. There is no lockout when the button has no
    /// BoxCollider.
    /// </summary>
    void ForbidContinueClick()
    {
        BoxCollider box = buyBtn.GetComponent<BoxCollider>();
        if (box != null)
        {
            box.enabled = false;
            Invoke("delay", 3.0f);
        }
    }

    void delay()
    {
        BoxCollider box = buyBtn.GetComponent<BoxCollider>();
        if (box != null)
        {
            box.enabled = true;
        }
    }

    void Refresh()
    {
        RefreshList();
        SetPaneloffset();
    }
    void RefreshList()
    {
        // A nonzero LoginRedSort or id 5 in RechargeIDList means the package is owned: the buy
        // button hides and hasActive shows.
        if (GameCenter.rechargeRewardMng.LoginRedSort != 0 || GameCenter.rechargeMng.RechargeIDList.Contains(5))
        {
            if (buyBtn != null)
            {
                buyBtn.SetActive(false);
            }
            if (hasActive != null)
            {
                hasActive.SetActive(true);
            }
        }
        else
        {
            if (buyBtn != null)
            {
                buyBtn.SetActive(true);
            }
            if (hasActive != null)
            {
                hasActive.SetActive(false);
            }
        }
        // The sort reorders the manager's list itself. Each row index then maps to the sorted
        // position, and rows past a shorter list are left untouched.
        GameCenter.rechargeRewardMng.chargeLoginRedList.Sort(RedComparer.Instance);
        List<ChargeLoginRewardInfo> sortList = GameCenter.rechargeRewardMng.chargeLoginRedList;
        for (int i = 0; i < sortList.Count; i++)
        {
            if (!allItems.ContainsKey(i))
            {
                ChargeGetRewardItem item = CreateNew(sortList[i], grid.transform);
                item.SetData(sortList[i]);
                allItems.Add(i, item);
            }
            else
            {
                allItems[i].SetData(sortList[i]);
                allItems[i].gameObject.SetActive(true);
            }
        }
        if (grid != null)
        {
            grid.Reposition();
        }
    }

    /// <summary>
    /// Example: with panelDiffValue 120, firstRewardId 4 and 12 entries, 4 &lt; 10 gives offset
    /// 360. The clip offset becomes (0, -360) and the panel rises 360. An id of 10 or more drags to
    /// the bottom if the view scrolls. An id of 1 or less does nothing.
    /// </summary>
    void SetPaneloffset()
    {
        int firstRewardId = GameCenter.rechargeRewardMng.UpdateFirstRewardCanGet(rewardType);
        if (firstRewardId > 1)
        {
            if (firstRewardId < GameCenter.rechargeRewardMng.chargeLoginRedList.Count - 2)
            {
                float offset = panelDiffValue * (firstRewardId - 1);
                panel.clipOffset = new Vector2(0, -offset);
                panel.transform.localPosition = new Vector3(panelLocalPosition.x,
                                                           panelLocalPosition.y + offset,
                                                           panelLocalPosition.z);
            }
            else
            {
                if (view.shouldMoveVertically)
                { view.SetDragAmount(0.01f, 1f, false); }
            }
        }
    }

    public ChargeGetRewardItem CreateNew(ChargeLoginRewardInfo _info, Transform _parent)
    {
        // Placed under the grid at zero position and unit scale so that grid.Reposition sets its
        // slot.
        ChargeGetRewardItem item = Instantiate(prefab) as ChargeGetRewardItem;
        item.transform.parent = _parent;
        item.transform.localPosition = Vector3.zero;
        item.transform.localScale = Vector3.one;
        item.gameObject.SetActive(true);

        return item;
    }
}
