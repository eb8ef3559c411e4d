/*
 * Drives mirrored weekly and monthly recharge-card panels. Buy buttons request recharge ids 2 and
 * 3 and lock their collider for 3 seconds. Receive buttons only send a claim request to the
 * server. RefreshWeek and RefreshMonth choose the visible controls from the reward manager's Sort,
 * Reward and Reach values. They run on open and whenever the reward or recharge manager raises a
 * subscribed event.
 */
using UnityEngine;

public class ChargeWeekWnd : GUIBase
{
    //周活动
    public GameObject buyWeekBtn;
    public GameObject receiveWeek;
    public GameObject hasGotWeek;
    public GameObject weekItem;
    public UILabel weekTime;

    //月活动
    public GameObject buyMonthBtn;
    public GameObject receiveMonth;
    public GameObject hasGotMonth;
    public GameObject monthItem;
    public UILabel monthTime;

    protected ChargeWeekInfo weekInfo;
    protected ChargeMonthInfo monthInfo;

    private void Awake()
    {
        layer = GUIZLayer.TOPWINDOW;
        mutualExclusion = true;

        // Each button binding is skipped when that button is not assigned.
        if(buyWeekBtn != null)
        {
            UIEventListener.Get(buyWeekBtn.gameObject).onClick = OnClickBuyWeek;
        }
        if(receiveWeek != null)
        {
            UIEventListener.Get(receiveWeek.gameObject).onClick = OnClickReceiveWeek;
        }
        if(buyMonthBtn != null)
        {
            UIEventListener.Get(buyMonthBtn.gameObject).onClick = OnClickBuyMonth;
        }
        if(receiveMonth != null)
        {
            UIEventListener.Get(receiveMonth.gameObject).onClick = OnClickReceiveMonth;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        RefreshWeek();
        RefreshMonth();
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
            // Each refresh handler is subscribed to three events. The unbind branch removes the
            // same six so that repeated binding does not stack handlers.
            GameCenter.rechargeRewardMng.OnRechargeRewardEvent += RefreshWeek;
            GameCenter.rechargeRewardMng.OnReceiveEvent += RefreshWeek;
            GameCenter.rechargeRewardMng.OnRechargeRewardEvent += RefreshMonth;
            GameCenter.rechargeRewardMng.OnReceiveEvent += RefreshMonth;

            GameCenter.rechargeMng.OnRechargeSuccEvent += RefreshWeek;
            GameCenter.rechargeMng.OnRechargeSuccEvent += RefreshMonth;

        }
        else
        {
            GameCenter.rechargeRewardMng.OnRechargeRewardEvent -= RefreshWeek;
            GameCenter.rechargeRewardMng.OnReceiveEvent -= RefreshWeek;
            GameCenter.rechargeRewardMng.OnRechargeRewardEvent -= RefreshMonth;
            GameCenter.rechargeRewardMng.OnReceiveEvent -= RefreshMonth;

            GameCenter.rechargeMng.OnRechargeSuccEvent -= RefreshWeek;
            GameCenter.rechargeMng.OnRechargeSuccEvent -= RefreshMonth;
        }
    }

    private void OnClickBuyWeek(GameObject _obj)
    {
        // The weekly card requests recharge id 2, and the monthly one uses 3.
        GameCenter.rechargeMng.C2S_RequestRecharge(2);
        ForbidContinueClickWeek();
    }

    /// <summary>
    /// 禁止连续点击
    /// </summary>
    private void ForbidContinueClickWeek()
    {
        // Disabling the collider stops further clicks on the button. The string passed to Invoke
        // must match the delayWeek method name exactly. If the button has no BoxCollider, no lock
        // is applied.
        BoxCollider boxcollier = buyWeekBtn.GetComponent<BoxCollider>();
        if (boxcollier != null)
        {
            boxcollier.enabled = false;
            Invoke("delayWeek", 3);//3秒后把按钮设置为可用
        }
    }

    private void delayWeek()
    {
        // Looks the collider up again instead of keeping a reference from the lock step.
        BoxCollider boxcollier = buyWeekBtn.GetComponent<BoxCollider>();
        if (boxcollier != null)
        {
            boxcollier.enabled = true;
        }
    }

    private void OnClickReceiveWeek(GameObject _obj)
    {
        // Changes no visible state itself; only the subscribed refresh handlers update the panel.
        GameCenter.rechargeRewardMng.C2S_AskGetWeek();
    }

    private void OnClickBuyMonth(GameObject _obj)
    {
        GameCenter.rechargeMng.C2S_RequestRecharge(3);
        ForbidContinueClickMonth();
    }

    /// <summary>
    /// 禁止连续点击
    /// </summary>
    private void ForbidContinueClickMonth()
    {
        // Same lock as the weekly button, released by delayMonth.
        BoxCollider boxcollier = buyMonthBtn.GetComponent<BoxCollider>();
        if (boxcollier != null)
        {
            boxcollier.enabled = false;
            Invoke("delayMonth", 3);//3秒后把按钮设置为可用
        }
    }

    private void delayMonth()
    {
        BoxCollider boxcollier = buyMonthBtn.GetComponent<BoxCollider>();
        if (boxcollier != null)
        {
            boxcollier.enabled = true;
        }
    }

    private void OnClickReceiveMonth(GameObject _obj)
    {
        GameCenter.rechargeRewardMng.C2S_AskGetMonth();
    }

    private void RefreshWeek()
    {
        // A Sort of 0 shows the purchase layout: buy button and item preview, with the time label
        // hidden.
        if(GameCenter.rechargeRewardMng.WeekSort == 0)
        {
            if (buyWeekBtn != null)
            {
                buyWeekBtn.SetActive(true);
            }
            if (receiveWeek != null)
            {
                receiveWeek.SetActive(false);
            }
            if (hasGotWeek != null)
            {
                hasGotWeek.SetActive(false);
            }
            if (weekItem != null)
            {
                weekItem.SetActive(true);
            }
            if (weekTime != null)
            {
                weekTime.gameObject.SetActive(false);
            }
        }
        else
        {
            if (buyWeekBtn != null)
            {
                buyWeekBtn.SetActive(false);
            }
            if (weekItem != null)
            {
                weekItem.SetActive(false);
            }
            if (weekTime != null)
            {
                weekTime.gameObject.SetActive(true);
                // Shows the raw WeekReach number.
                weekTime.text = "[b]" + GameCenter.rechargeRewardMng.WeekReach.ToString();
            }
            // With a nonzero Sort, a Reward of 0 shows receive. A nonzero Reward with nonzero
            // Reach shows the claimed marker. Sort 1, Reward 1 and Reach 0 falls back to the buy
            // layout and hides the label just written.
            if (GameCenter.rechargeRewardMng.WeekReward == 0)
            {
                if (receiveWeek != null)
                {
                    receiveWeek.SetActive(true);
                }
                if (hasGotWeek != null)
                {
                    hasGotWeek.SetActive(false);
                }
            }
            else if (GameCenter.rechargeRewardMng.WeekReach != 0)
            {
                if (receiveWeek != null)
                {
                    receiveWeek.SetActive(false);
                }
                if (hasGotWeek != null)
                {
                    hasGotWeek.SetActive(true);
                }
            }
            else
            {
                if (buyWeekBtn != null)
                {
                    buyWeekBtn.SetActive(true);
                }
                if (receiveWeek != null)
                {
                    receiveWeek.SetActive(false);
                }
                if (hasGotWeek != null)
                {
                    hasGotWeek.SetActive(false);
                }
                if (weekItem != null)
                {
                    weekItem.SetActive(true);
                }
                if (weekTime != null)
                {
                    weekTime.gameObject.SetActive(false);
                }
            }
        }
    }

    private void RefreshMonth()
    {
        // Uses the same decision tree as RefreshWeek, driven by MonthSort, MonthReward and
        // MonthReach.
        if (GameCenter.rechargeRewardMng.MonthSort == 0)
        {
            if (buyMonthBtn != null)
            {
                buyMonthBtn.SetActive(true);
            }
            if (receiveMonth != null)
            {
                receiveMonth.SetActive(false);
            }
            if (hasGotMonth != null)
            {
                hasGotMonth.SetActive(false);
            }
            if (monthItem != null)
            {
                monthItem.SetActive(true);
            }
            if (monthTime != null)
            {
                monthTime.gameObject.SetActive(false);
            }
        }
        else
        {
            if (buyMonthBtn != null)
            {
                buyMonthBtn.SetActive(false);
            }
            if (monthItem != null)
            {
                monthItem.SetActive(false);
            }
            if (monthTime != null)
            {
                monthTime.gameObject.SetActive(true);
                // Shows the raw MonthReach number.
                monthTime.text = "[b]" + GameCenter.rechargeRewardMng.MonthReach.ToString();
            }
            if (GameCenter.rechargeRewardMng.MonthReward == 0)
            {
                if (receiveMonth != null)
                {
                    receiveMonth.SetActive(true);
                }
                if (hasGotMonth != null)
                {

                    hasGotMonth.SetActive(false);
                }
            }
            else if (GameCenter.rechargeRewardMng.MonthReach != 0)
            {
                if (receiveMonth != null)
                {
                    receiveMonth.SetActive(false);
                }
                if (hasGotMonth != null)
                {

                    hasGotMonth.SetActive(true);
                }
            }
            else
            {
                if (buyMonthBtn != null)
                {
                    buyMonthBtn.SetActive(true);
                }
                if (receiveMonth != null)
                {
                    receiveMonth.SetActive(false);
                }
                if (hasGotMonth != null)
                {
                    hasGotMonth.SetActive(false);
                }
                if (monthItem != null)
                {
                    monthItem.SetActive(true);
                }
                if (monthTime != null)
                {
                    monthTime.gameObject.SetActive(false);
                }
            }
        }
    }

}
