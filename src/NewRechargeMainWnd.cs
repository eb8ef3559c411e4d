/*
 * Runs the tabbed recharge window, which switches between a recharge tab and several VIP and
 * investment sub-windows. Awake sends a click on any tab to OnClickChange, which reads the toggles
 * in a fixed order and calls SwitchToSubWnd. InitSubWndState does the reverse and turns on the
 * toggle that matches curSubGUIType. Sub-windows raise OnOpenChargeEvent or OnOpenVipEvent, and
 * this window answers by replaying a click on the matching tab. When the window opens it sets
 * which tabs are visible and their countdown first, then the red dots, which also refresh whenever
 * investmentMng raises ChargeP11RedPiontEvent.
 */
using UnityEngine;

public class NewRechargeMainWnd : GUIBase
{
    /// <summary>
    /// 永久会员
    /// </summary>
    public VipMemberWnd vipMemberWnd;
    /// <summary>
    /// 钻石投资
    /// </summary>
    public DiamondInvestmentWnd diamondInvestmentWnd;
    /// <summary>
    /// 月卡
    /// </summary>
    public MonthCardInvestmentWnd monthCardInvestmentWnd;
    /// <summary>
    /// VIP投资
    /// </summary>
    public VipInvestmentWnd vipInvestmentWnd;
    /// <summary>
    /// 累计充值
    /// </summary>
    public EightyeightinvestmentWnd eightyeightinvestmentWnd;
    /// <summary>
    /// 关闭
    /// </summary>
    public GameObject closeBtn;

    public UIGrid gridObj;

    public UIToggle chargeToggle;
    public UIToggle vipMenberToggle;
    public UIToggle diamondToggle;
    public UIToggle monthCardToggle;
    public UIToggle vipInvestmentToggle;
    public UIToggle cumulativeToggle;
    public UIToggle eightyeightToggle;

    public GameObject diamondRed;
    public GameObject monthCardRed;
    public GameObject vipInvestmentRed;
    public GameObject cumulativeRed;
    public GameObject eightyRed;

    public UITimer cumulativeTimeLab;

    private void Awake()
    {
        // Each toggle is checked for null before its listener is set, so a tab left unassigned in
        // the scene is simply not wired.
        layer = GUIZLayer.TOPWINDOW;
        mutualExclusion = true;

        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = OnClickClose;
        }
        if (chargeToggle != null)
        {
            UIEventListener.Get(chargeToggle.gameObject).onClick = OnClickChange;
        }
        if (vipMenberToggle != null)
        {
            UIEventListener.Get(vipMenberToggle.gameObject).onClick = OnClickChange;
        }
        if (diamondToggle != null)
        {
            UIEventListener.Get(diamondToggle.gameObject).onClick = OnClickChange;
        }
        if (monthCardToggle != null)
        {
            UIEventListener.Get(monthCardToggle.gameObject).onClick = OnClickChange;
        }
        if (vipInvestmentToggle != null)
        {
            UIEventListener.Get(vipInvestmentToggle.gameObject).onClick = OnClickChange;
        }
        if (cumulativeToggle != null)
        {
            UIEventListener.Get(cumulativeToggle.gameObject).onClick = OnClickChange;
        }
        if (eightyeightToggle != null)
        {
            UIEventListener.Get(eightyeightToggle.gameObject).onClick = OnClickChange;
        }

        // Makes the recharge tab the default sub-window; InitSubWndState later turns on the toggle
        // that matches curSubGUIType.
        InitSubGUIType = SubGUIType.RECHARGE;
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // Tab visibility is set before the red dots, so a dot can be switched on under a tab that
        // RefreshTime has just hidden.
        RefreshTime();
        RefRedPoint();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        // On bind, every handler is removed before it is added, so binding twice still leaves one
        // subscription and one call per event.
        if (_bind)
        {
            vipMemberWnd.OnOpenChargeEvent -= OpenRecharge;
            vipMemberWnd.OnOpenVipEvent -= OpenVipWnd;
            diamondInvestmentWnd.OnOpenChargeEvent -= OpenRecharge;
            monthCardInvestmentWnd.OnOpenChargeEvent -= OpenRecharge;
            vipInvestmentWnd.OnOpenChargeEvent -= OpenRecharge;
            eightyeightinvestmentWnd.OnOpenChargeEvent -= OpenRecharge;

            GameCenter.investmentMng.ChargeP11RedPiontEvent -= RefRedPoint;

            // Every investment sub-window routes its "go recharge" request to the same handler,
            // and only the VIP member window can also jump to the VIP tab.
            vipMemberWnd.OnOpenChargeEvent += OpenRecharge;
            vipMemberWnd.OnOpenVipEvent += OpenVipWnd;
            diamondInvestmentWnd.OnOpenChargeEvent += OpenRecharge;
            monthCardInvestmentWnd.OnOpenChargeEvent += OpenRecharge;
            vipInvestmentWnd.OnOpenChargeEvent += OpenRecharge;
            eightyeightinvestmentWnd.OnOpenChargeEvent += OpenRecharge;

            GameCenter.investmentMng.ChargeP11RedPiontEvent += RefRedPoint;
        }
        else
        {
            vipMemberWnd.OnOpenChargeEvent -= OpenRecharge;
            vipMemberWnd.OnOpenVipEvent -= OpenVipWnd;
            diamondInvestmentWnd.OnOpenChargeEvent -= OpenRecharge;
            monthCardInvestmentWnd.OnOpenChargeEvent -= OpenRecharge;
            vipInvestmentWnd.OnOpenChargeEvent -= OpenRecharge;
            eightyeightinvestmentWnd.OnOpenChargeEvent -= OpenRecharge;

            GameCenter.investmentMng.ChargeP11RedPiontEvent -= RefRedPoint;
        }
    }

    /// <summary>
    /// Sends the OnClick message to the charge toggle's GameObject, the same message a tap
    /// delivers, so components on that object react as if the tab were tapped. DontRequireReceiver
    /// means nothing happens if no component handles it.
    /// </summary>
    private void OpenRecharge()
    {
        if (chargeToggle != null)
        {
            chargeToggle.SendMessage("OnClick", chargeToggle.gameObject, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// Replays a tap on the VIP member tab in the same way OpenRecharge does for the charge tab.
    /// </summary>
    private void OpenVipWnd()
    {
        if (vipMenberToggle != null)
        {
            vipMenberToggle.SendMessage("OnClick", vipMenberToggle.gameObject, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// 初始化子窗口
    /// </summary>
    protected override void InitSubWndState()
    {
        // VIP and VIPMENBER both select the single VIP member tab; OnClickChange later picks which
        // of the two to show.
        base.InitSubWndState();

        switch (curSubGUIType)
        {
            case SubGUIType.RECHARGE:
                if (chargeToggle != null)
                {
                    chargeToggle.value = true;
                }
                break;
            case SubGUIType.VIPMENBER:
                if (vipMenberToggle != null)
                {
                    vipMenberToggle.value = true;
                }
                break;
            case SubGUIType.VIP:
                if (vipMenberToggle != null)
                {
                    vipMenberToggle.value = true;
                }
                break;
            case SubGUIType.DIAMONDINVESTMENT:
                if (diamondToggle != null)
                {
                    diamondToggle.value = true;
                }
                break;
            case SubGUIType.MONTHCARDINVESTMENT:
                if (monthCardToggle != null)
                {
                    monthCardToggle.value = true;
                }
                break;
            case SubGUIType.VIPINVESTMENT:
                if (vipInvestmentToggle != null)
                {
                    vipInvestmentToggle.value = true;
                }
                break;
            case SubGUIType.CUMULATIVECHARGE:
                if (cumulativeToggle != null)
                {
                    cumulativeToggle.value = true;
                }
                break;
            case SubGUIType.EIGHTYEIGHT:
                if (eightyeightToggle != null)
                {
                    eightyeightToggle.value = true;
                }
                break;
        }
    }

    private void OnClickChange(GameObject obj)
    {
        // The first toggle found on, in this order, wins. Unlike the other handlers, these reads
        // assume every toggle is assigned. The clicked object is not used, so the result depends
        // only on which toggle is on at that moment.
        if (chargeToggle.value == true)
        {
            SwitchToSubWnd(SubGUIType.RECHARGE);
        }
        else if (vipMenberToggle.value == true)
        {
            // One tab serves two sub-windows: an active VIP opens VIP, anyone else opens
            // VIPMENBER.
            if (GameCenter.mainPlayerMng.MainPlayerInfo.VipIsActive)
            {
                SwitchToSubWnd(SubGUIType.VIP);
            }
            else
            {
                SwitchToSubWnd(SubGUIType.VIPMENBER);
            }
        }
        else if (diamondToggle.value == true)
        {
            SwitchToSubWnd(SubGUIType.DIAMONDINVESTMENT);
        }
        else if (monthCardToggle.value == true)
        {
            SwitchToSubWnd(SubGUIType.MONTHCARDINVESTMENT);
        }
        else if (vipInvestmentToggle.value == true)
        {
            SwitchToSubWnd(SubGUIType.VIPINVESTMENT);
        }
        else if (cumulativeToggle.value == true)
        {
            SwitchToSubWnd(SubGUIType.CUMULATIVECHARGE);
        }
        else if (eightyeightToggle.value == true)
        {
            // Asks investmentMng to recompute the eighty-eight red-dot state before that
            // sub-window is shown.
            GameCenter.investmentMng.RefreshEightyRed();
            SwitchToSubWnd(SubGUIType.EIGHTYEIGHT);
        }
    }

    private void OnClickClose(GameObject obj)
    {
        TryClose();
    }

    /// <summary>
    /// 刷新倒计时
    /// </summary>
    private void RefreshTime()
    {
        // Tabs are gated by player level: diamond investment needs level 90 or more and month card
        // needs 60 or more. For example, at level 75 the month card tab shows and the diamond tab
        // is hidden.
        if (diamondToggle != null)
        {
            if (GameCenter.mainPlayerMng.MainPlayerInfo.Level >= 90)
            {
                diamondToggle.gameObject.SetActive(true);
            }
            else
            {
                diamondToggle.gameObject.SetActive(false);
                // Set(false) also clears the toggle, so a hidden tab cannot remain the selected
                // one.
                diamondToggle.Set(false);
            }
        }

        if (monthCardToggle != null)
        {
            if(GameCenter.mainPlayerMng.MainPlayerInfo.Level >= 60)
            {
                monthCardToggle.gameObject.SetActive(true);
            }
            else
            {
                monthCardToggle.gameObject.SetActive(false);
                monthCardToggle.Set(false);
            }
        }

        if (cumulativeTimeLab != null)
        {
            // A positive end time starts a countdown. A value of zero or less hides both the label
            // and the cumulative tab at once.
            if (GameCenter.investmentMng.cumulativeEndTime > 0)
            {
                cumulativeTimeLab.gameObject.SetActive(true);
                // Time left is the end time minus the player's current time. For example, an end
                // of 1000 with a current time of 400 gives 600 for the interval timer.
                int time = GameCenter.investmentMng.cumulativeEndTime - GameCenter.mainPlayerMng.CurTime;
                cumulativeTimeLab.StartIntervalTimer(time);

                // When the countdown runs out, the label hides itself and the cumulative tab is
                // cleared and hidden, so the tab disappears while the window is still open.
                cumulativeTimeLab.onTimeOut = delegate (GameObject x)
                {
                    cumulativeTimeLab.gameObject.SetActive(false);
                    if(cumulativeToggle != null)
                    {
                        cumulativeToggle.Set(false);
                        cumulativeToggle.gameObject.SetActive(false);
                    }
                };
            }
            else
            {
                cumulativeTimeLab.gameObject.SetActive(false);
                if (cumulativeToggle != null)
                {
                    cumulativeToggle.Set(false);
                    cumulativeToggle.gameObject.SetActive(false);
                }
            }
        }

        // Once the eighty-eight offer has been bought, its tab is hidden and cleared. This branch
        // does not check the toggle for null.
        if (GameCenter.mainPlayerMng.MainPlayerInfo.IsBuyEighty == true)
        {
            eightyeightToggle.gameObject.SetActive(false);
            eightyeightToggle.Set(false);
        }

        if (gridObj != null)
        {
            // Repositions the grid after the tabs above have been shown or hidden, so the visible
            // tabs close up the gaps.
            gridObj.Reposition();
        }

        // In audit mode, every tab except the charge tab is hidden.
        if(GameCenter.instance.isPassAuditModel)
        {
            vipMenberToggle.gameObject.SetActive(false);
            diamondToggle.gameObject.SetActive(false);
            monthCardToggle.gameObject.SetActive(false);
            vipInvestmentToggle.gameObject.SetActive(false);
            cumulativeToggle.gameObject.SetActive(false);
            eightyeightToggle.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 刷新红点
    /// </summary>
    private void RefRedPoint()
    {
        // Diamond and month card dots light up if their point list has entries or their tip flag
        // is set. VIP investment and cumulative dots depend only on their lists.
        if (GameCenter.investmentMng.DiamondInvestmentPoint.Count != 0 || GameCenter.investmentMng.diamondTip)
        {
            if (diamondRed != null)
            {
                diamondRed.SetActive(true);
            }
        }
        else
        {
            if (diamondRed != null)
            {
                diamondRed.SetActive(false);
            }
        }

        if (GameCenter.investmentMng.MonthInvestmentRedPoint.Count != 0 || GameCenter.investmentMng.monthTip)
        {
            if (monthCardRed != null)
            {
                monthCardRed.SetActive(true);
            }
        }
        else
        {
            if (monthCardRed != null)
            {
                monthCardRed.SetActive(false);
            }
        }

        if (GameCenter.investmentMng.VipInvestmentPoint.Count != 0)
        {
            if (vipInvestmentRed != null)
            {
                vipInvestmentRed.SetActive(true);
            }
        }
        else
        {
            if (vipInvestmentRed != null)
            {
                vipInvestmentRed.SetActive(false);
            }
        }

        if (GameCenter.investmentMng.CumulativeRedPoint.Count != 0)
        {
            if (cumulativeRed != null)
            {
                cumulativeRed.SetActive(true);
            }
        }
        else
        {
            if (cumulativeRed != null)
            {
                cumulativeRed.SetActive(false);
            }
        }

        // The eighty-eight dot can show only while the offer is unbought, and then only when
        // eightyTip is set. After purchase it is always off.
        if (GameCenter.mainPlayerMng.MainPlayerInfo.IsBuyEighty == false)
        {
            if (GameCenter.investmentMng.eightyTip)
            {
                if (eightyRed != null)
                {
                    eightyRed.SetActive(true);
                }
            }
            else
            {
                if (eightyRed != null)
                {
                    eightyRed.SetActive(false);
                }
            }
        }
        else
        {
            if (eightyRed != null)
            {
                eightyRed.SetActive(false);
            }
        }
    }
}
