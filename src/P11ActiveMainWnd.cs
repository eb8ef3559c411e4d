/*
 * Drives a tabbed activity menu in which each tab opens a separate activity window. Awake sends
 * data requests to the recharge-reward and GM-activity managers, wires the close button and every
 * assigned toggle, checks the tab that matches the manager's stored P11ActiveWndType, and caches
 * the current info objects. OnOpen, and the manager events bound in HandEvent, keep each tab's red
 * dot and visibility current. A tab stays visible only while the current time lies strictly
 * between its activity's start and end, and a countdown hides the tab and closes the open activity
 * window when it expires. Clicking a different tab records the new type on the manager, hides the
 * window of the current type and switches to the new one.
 */
using UnityEngine;

public class P11ActiveMainWnd : GUIBase
{

    /// <summary>
    /// Clicking it runs CloseWnd, which hides the activity window for the type that was current at
    /// Awake rather than acting on this menu itself.
    /// </summary>
    public GameObject closeBtn;
    /// <summary>
    /// Re-laid out after every tab is shown or hidden so that the remaining tabs are arranged
    /// again.
    /// </summary>
    public UIGrid grid;

    public UIToggle festivalLoginToggle;//7日活动

    /// <summary>
    /// Each Tip object is a red dot switched by its own refresh method; null tips are skipped, so
    /// any dot may be left unassigned.
    /// </summary>
    public GameObject festivalLoginTip;//红点

    /// <summary>
    /// Toggles come in sets with a Tip and a Time field per activity; each toggle maps to one
    /// P11ActiveType in the switches of Awake, SetCheckChange and CloseWnd, so adding an activity
    /// means extending all three consistently.
    /// </summary>
    public UIToggle repeatToggle;

    public GameObject repeatTip;

    public UIToggle singleToggle;

    public GameObject singleTip;

    public UIToggle exchangeToggle;

    public GameObject exchangeTip;

    public UIToggle timeGiftToggle;

    public GameObject timeGiftTip;

    public UIToggle consumeRankToggle;

    public GameObject consumeRankTip;

    public UIToggle rechargeRankToggle;

    public GameObject rechargeRankTip;

    public UIToggle celebrityGiftToggle;

    public GameObject celebrityGiftTip;

    public UIToggle totalConsumeToggle;

    public GameObject totalConsumeTip;

    public UIToggle limitTimelimitBuyToggle;

    public UIToggle doubleExpToggle;

    public UIToggle rewardDoubleToggle;

    /// <summary>
    /// Each UITimer counts down to its activity's end; when a timer field is null, its refresh
    /// block is skipped entirely and the paired toggle keeps whatever visibility the scene gave it.
    /// </summary>
    public UITimer festivalTimeLab;

    public UITimer repeatTime;

    public UITimer singleTime;

    public UITimer exchangeTimeLab;

    public UITimer timeLimitBagTime;

    public UITimer consumeRankTime;

    public UITimer rechargeRankTime;

    public UITimer totalConsumeTime;

    public UITimer limitTimelimitBuyTime;

    public UITimer doubleExpTime;

    public UITimer rewardDoubleTime;

    //充值礼包信息
    protected SingleRechargeInfo curSingleRechargeInfo;
    /// <summary>
    /// Single and repeat info are read again from the manager in HideSingleRecharge, and the gift
    /// info in HideChargeGiftToggle, so these caches are refreshed on those events.
    /// </summary>
    protected RepeatRechargeInfo curRepeatRechargeInfo;
    protected GiftRechargeInfo curGiftRechargeInfo;
    //兑换信息
    protected ExchangeInfo curExchangeInfo;
    //7日登录数据
    protected FestivalInfo curFestivalInfo;

    //选择的toggle
    protected P11ActiveType curSelectToggle;

    /// <summary>
    /// Requests are only sent here and not awaited; the refresh methods bound in HandEvent run
    /// again when the managers raise their events, which is how later replies reach the tabs.
    /// </summary>
    void Awake()
    {
        // Set before the requests and listener wiring, as the first step of Awake.
        mutualExclusion = true;
        // The values cached at the end of Awake are whatever the manager holds at that moment,
        // which may still be from before these requests are answered.
        GameCenter.rechargeRewardMng.C2S_RequestSingleRecharge();
        GameCenter.rechargeRewardMng.C2S_RequestRepeatRecharge();
        GameCenter.rechargeRewardMng.C2S_RequestGiftRecharge();
        GameCenter.rechargeRewardMng.C2S_RequestExchangeData();
        GameCenter.rechargeRewardMng.C2S_RequestFestivalData();
        GameCenter.gmActivityMng.C2S_RequestBagTime();

        // Each listener is attached only when its reference is assigned, so a prefab may leave any
        // button or toggle out; every toggle shares OnCheckChange, which decides by toggle values
        // rather than by which object was clicked.
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick = OncloseWnd;
        }
        if (festivalLoginToggle != null)
            UIEventListener.Get(festivalLoginToggle.gameObject).onClick = OnCheckChange;
        if (repeatToggle != null)
            UIEventListener.Get(repeatToggle.gameObject).onClick = OnCheckChange;
        if (singleToggle != null)
            UIEventListener.Get(singleToggle.gameObject).onClick = OnCheckChange;
        if (exchangeToggle != null)
            UIEventListener.Get(exchangeToggle.gameObject).onClick = OnCheckChange;
        if(timeGiftToggle != null)
            UIEventListener.Get(timeGiftToggle.gameObject).onClick = OnCheckChange;
        if (consumeRankToggle != null)
            UIEventListener.Get(consumeRankToggle.gameObject).onClick = OnCheckChange;
        if (rechargeRankToggle != null)
            UIEventListener.Get(rechargeRankToggle.gameObject).onClick = OnCheckChange;
        if (celebrityGiftToggle != null)
            UIEventListener.Get(celebrityGiftToggle.gameObject).onClick = OnCheckChange;
        if (totalConsumeToggle != null)
            UIEventListener.Get(totalConsumeToggle.gameObject).onClick = OnCheckChange;
        if (limitTimelimitBuyToggle != null)
            UIEventListener.Get(limitTimelimitBuyToggle.gameObject).onClick = OnCheckChange;
        if (doubleExpToggle != null)
            UIEventListener.Get(doubleExpToggle.gameObject).onClick = OnCheckChange;
        if (rewardDoubleToggle != null)
            UIEventListener.Get(rewardDoubleToggle.gameObject).onClick = OnCheckChange;

        // The stored type is the one written by SetCheckChange when a tab was last chosen; it
        // decides which tab starts checked and, as curSelectToggle, which window CloseWnd hides
        // and which click is ignored for this menu's lifetime.
        curSelectToggle = GameCenter.rechargeRewardMng.P11ActiveWndType;
        switch (curSelectToggle)
        {
            case P11ActiveType.FESTIVALLOGIN:
                // Unlike the click wiring above, these cases read the toggle without a null check,
                // so the toggle for the stored type must be assigned.
                festivalLoginToggle.GetComponent<UIToggle>().value = true;
                break;
            case P11ActiveType.REPEAT:
                repeatToggle.GetComponent<UIToggle>().value = true;
                break;
            case P11ActiveType.SINGLE:
                singleToggle.GetComponent<UIToggle>().value = true;
                break;
            case P11ActiveType.EXCHANGE:
                exchangeToggle.GetComponent<UIToggle>().value = true;
                break;
            case P11ActiveType.TIMEGIFT:
                timeGiftToggle.GetComponent<UIToggle>().value = true;
                break;
            case P11ActiveType.CONSUMERANK:
                consumeRankToggle.GetComponent<UIToggle>().value = true;
                break;
            case P11ActiveType.RECHARGERANK:
                rechargeRankToggle.GetComponent<UIToggle>().value = true;
                break;
            case P11ActiveType.CELEBRITYCHARGE:
                celebrityGiftToggle.GetComponent<UIToggle>().value = true;
                break;
            case P11ActiveType.TOTALCONSUME:
                totalConsumeToggle.GetComponent<UIToggle>().value = true;
                break;
            case P11ActiveType.LIMITTIMELIMITBUY:
                limitTimelimitBuyToggle.GetComponent<UIToggle>().value = true;
                break;
            case P11ActiveType.DOUBLEEXPACT:
                doubleExpToggle.GetComponent<UIToggle>().value = true;
                break;
            case P11ActiveType.REWARDDOUBLE:
                rewardDoubleToggle.GetComponent<UIToggle>().value = true;
                break;
            // A type with no case leaves every toggle unchecked, and SetCheckChange then acts only
            // after some tab becomes checked.
            default:
                break;

        }




        // Exchange and festival info are only read here, so HideSingleRecharge compares times
        // against these Awake-time references for those two tabs.
        curSingleRechargeInfo = GameCenter.rechargeRewardMng.CurSingleRechargeInfo;
        curRepeatRechargeInfo = GameCenter.rechargeRewardMng.CurRepeatRechargeInfo;
        curGiftRechargeInfo = GameCenter.rechargeRewardMng.CurGiftRechargeInfo;
        curExchangeInfo = GameCenter.rechargeRewardMng.CurExchangeInfo;
        curFestivalInfo = GameCenter.rechargeRewardMng.CurFestivalInfo;
    }

    /// <summary>
    /// Runs every refresh once so the tabs reflect data the managers already hold, without waiting
    /// for any event bound in HandEvent.
    /// </summary>
    protected override void OnOpen()
    {
        base.OnOpen();

        RefFestivalRedPoint();
        // Red dots are refreshed first, then each visibility method hides tabs whose activity is
        // not running.
        RefSingleRepeatGift();
        RefTotalConsumeTip();
        // HideSingleRecharge also covers the repeat, exchange and festival tabs, and
        // HideTotalConsumeToggle also covers limit-buy, double-exp and reward-double.
        HideSingleRecharge();
        HideGmChargeRankToggle();
        HideGmConsumeRankToggle();
        HideTimeLimitBag();
        HideChargeGiftToggle();
        HideTotalConsumeToggle();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    /// <summary>
    /// Called with true to subscribe and false to unsubscribe; each += has a matching -= below, so
    /// any handler added to one branch must be added to the other or it keeps running on manager
    /// events after the menu unbinds.
    /// </summary>
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);

        if (_bind)
        {
            GameCenter.rechargeRewardMng.GMfestivalRedPiontEvent += RefFestivalRedPoint;
            GameCenter.rechargeRewardMng.GMchargeRedPiontEvent += RefSingleRepeatGift;
            // Both the single and repeat info events map to HideSingleRecharge, because that one
            // method re-reads single and repeat info and redraws four tabs.
            GameCenter.rechargeRewardMng.OnSingleChargeInfo += HideSingleRecharge;
            GameCenter.rechargeRewardMng.OnRepeatChargeInfo += HideSingleRecharge;
            GameCenter.rechargeRewardMng.OnGiftChargeInfo += HideChargeGiftToggle;
            GameCenter.gmActivityMng.OnRechargeActivityTimeEvent += HideGmChargeRankToggle;
            GameCenter.gmActivityMng.OnConsumeActivityTimeEvent += HideGmConsumeRankToggle;
            GameCenter.gmActivityMng.OnLimitBagEndTimeEvent += HideTimeLimitBag;
            GameCenter.gmActivityMng.OnTotalConsumeDataEvent += RefTotalConsumeTip;
        }
        else
        {
            GameCenter.rechargeRewardMng.GMfestivalRedPiontEvent -= RefFestivalRedPoint;
            GameCenter.rechargeRewardMng.GMchargeRedPiontEvent -= RefSingleRepeatGift;
            GameCenter.rechargeRewardMng.OnSingleChargeInfo -= HideSingleRecharge;
            GameCenter.rechargeRewardMng.OnRepeatChargeInfo -= HideSingleRecharge;
            GameCenter.rechargeRewardMng.OnGiftChargeInfo -= HideChargeGiftToggle;
            GameCenter.gmActivityMng.OnRechargeActivityTimeEvent -= HideGmChargeRankToggle;
            GameCenter.gmActivityMng.OnConsumeActivityTimeEvent -= HideGmConsumeRankToggle;
            GameCenter.gmActivityMng.OnLimitBagEndTimeEvent -= HideTimeLimitBag;
            GameCenter.gmActivityMng.OnTotalConsumeDataEvent -= RefTotalConsumeTip;
        }
    }

    /// <summary>
    /// The clicked object is ignored; SetCheckChange reads the toggle states instead.
    /// </summary>
    void OnCheckChange(GameObject _go)
    {
        SetCheckChange();
    }

    /// <summary>
    /// Tests toggles in a fixed order and acts on the first whose value is true. Example: with
    /// singleToggle checked and current type REPEAT, it stores SINGLE, hides the REPEATRECHARGE
    /// window and switches to SINGLERECHARGE. Choosing the tab that is already current returns
    /// early, and if no toggle is on, nothing happens.
    /// </summary>
    void SetCheckChange()
    {
        if (festivalLoginToggle.value)
        {
            if (curSelectToggle == P11ActiveType.FESTIVALLOGIN)
                return;

            // Stored on the manager so the next Awake of this menu reads it back and checks the
            // matching tab.
            GameCenter.rechargeRewardMng.P11ActiveWndType = P11ActiveType.FESTIVALLOGIN;
            // Hides the window for the old type, since curSelectToggle is not changed here, before
            // the new window is switched to.
            CloseWnd();

         
            GameCenter.uIMng.SwitchToUI(GUIType.FESTIVAL);
             
        }
        else if (repeatToggle.value)
        {
            if (curSelectToggle == P11ActiveType.REPEAT)
                return;

            GameCenter.rechargeRewardMng.P11ActiveWndType = P11ActiveType.REPEAT;
            CloseWnd();
            GameCenter.uIMng.SwitchToUI(GUIType.REPEATRECHARGE);

        }
        else if (singleToggle.value)
        {
            if (curSelectToggle == P11ActiveType.SINGLE)
                return;

            GameCenter.rechargeRewardMng.P11ActiveWndType = P11ActiveType.SINGLE;
            CloseWnd();
            GameCenter.uIMng.SwitchToUI(GUIType.SINGLERECHARGE);

        }
        else if (exchangeToggle.value)
        {
            if (curSelectToggle == P11ActiveType.EXCHANGE)
                return;

            GameCenter.rechargeRewardMng.P11ActiveWndType = P11ActiveType.EXCHANGE;
            CloseWnd();
            GameCenter.uIMng.SwitchToUI(GUIType.EXCHANGE);
        }
        else if (timeGiftToggle.value)
        {
            if (curSelectToggle == P11ActiveType.TIMEGIFT)
                return;

            GameCenter.rechargeRewardMng.P11ActiveWndType = P11ActiveType.TIMEGIFT;
            CloseWnd();
            GameCenter.uIMng.SwitchToUI(GUIType.TIMELIMITBAG);
        }
        else if (consumeRankToggle.value)
        {
            if (curSelectToggle == P11ActiveType.CONSUMERANK)
                return;

            GameCenter.rechargeRewardMng.P11ActiveWndType = P11ActiveType.CONSUMERANK;
            CloseWnd();
            GameCenter.uIMng.SwitchToUI(GUIType.CONSUMERANKWND);
        }
        else if (rechargeRankToggle.value)
        {
            if (curSelectToggle == P11ActiveType.RECHARGERANK)
                return;

            GameCenter.rechargeRewardMng.P11ActiveWndType = P11ActiveType.RECHARGERANK;
            CloseWnd();
            GameCenter.uIMng.SwitchToUI(GUIType.CHARGERANKWND);
        }
        else if(celebrityGiftToggle.value)
        {
            if (curSelectToggle == P11ActiveType.CELEBRITYCHARGE)
                return;

            GameCenter.rechargeRewardMng.P11ActiveWndType = P11ActiveType.CELEBRITYCHARGE;
            CloseWnd();
            GameCenter.uIMng.SwitchToUI(GUIType.CELEBRITYCHARGE);
        }
        else if (totalConsumeToggle.value)
        {
            if (curSelectToggle == P11ActiveType.TOTALCONSUME)
                return;

            GameCenter.rechargeRewardMng.P11ActiveWndType = P11ActiveType.TOTALCONSUME;
            // Clearing this flag removes the first-time half of the condition in
            // RefTotalConsumeTip, so the dot then shows only while a reward can be received.
            GameCenter.gmActivityMng.FirstTotalConsumeTip = false;
            CloseWnd();
            GameCenter.uIMng.SwitchToUI(GUIType.TOTALCONSUME);
        }
        else if (limitTimelimitBuyToggle.value)
        {
            if (curSelectToggle == P11ActiveType.LIMITTIMELIMITBUY)
                return;

            GameCenter.rechargeRewardMng.P11ActiveWndType = P11ActiveType.LIMITTIMELIMITBUY;
            CloseWnd();
            GameCenter.uIMng.SwitchToUI(GUIType.LIMITTIMELIMITBUY);
        }
        else if (doubleExpToggle.value)
        {
            if (curSelectToggle == P11ActiveType.DOUBLEEXPACT)
                return;

            GameCenter.rechargeRewardMng.P11ActiveWndType = P11ActiveType.DOUBLEEXPACT;
            CloseWnd();
            GameCenter.uIMng.SwitchToUI(GUIType.DOUBLEEXPACT);
        }
        else if (rewardDoubleToggle.value)
        {
            if (curSelectToggle == P11ActiveType.REWARDDOUBLE)
                return;

            GameCenter.rechargeRewardMng.P11ActiveWndType = P11ActiveType.REWARDDOUBLE;
            CloseWnd();
            GameCenter.uIMng.SwitchToUI(GUIType.REWARDDOUBLE);
        }
    }

    void OncloseWnd(GameObject _obj)
    {
        CloseWnd();
    }

    /// <summary>
    /// Maps the type chosen at Awake to its GUIType and hides that window; it mirrors the mapping
    /// SetCheckChange uses to open windows, so the two must change together. A type with no case
    /// hides nothing.
    /// </summary>
    void CloseWnd()
    {
        switch (curSelectToggle)
        {
            case P11ActiveType.FESTIVALLOGIN:
                GameCenter.uIMng.HideGUI(GUIType.FESTIVAL);
                break;
            case P11ActiveType.REPEAT:
                GameCenter.uIMng.HideGUI(GUIType.REPEATRECHARGE);
                break;
            case P11ActiveType.SINGLE:
                GameCenter.uIMng.HideGUI(GUIType.SINGLERECHARGE);
                break;
            case P11ActiveType.EXCHANGE:
                GameCenter.uIMng.HideGUI(GUIType.EXCHANGE);
                break;
            case P11ActiveType.TIMEGIFT:
                GameCenter.uIMng.HideGUI(GUIType.TIMELIMITBAG);
                break;
            case P11ActiveType.CONSUMERANK:
                GameCenter.uIMng.HideGUI(GUIType.CONSUMERANKWND);
                break;
            case P11ActiveType.RECHARGERANK:
                GameCenter.uIMng.HideGUI(GUIType.CHARGERANKWND);
                break;
            case P11ActiveType.CELEBRITYCHARGE:
                GameCenter.uIMng.HideGUI(GUIType.CELEBRITYCHARGE);
                break;
            case P11ActiveType.TOTALCONSUME:
                GameCenter.uIMng.HideGUI(GUIType.TOTALCONSUME);
                break;
            case P11ActiveType.LIMITTIMELIMITBUY:
                GameCenter.uIMng.HideGUI(GUIType.LIMITTIMELIMITBUY);
                break;
            case P11ActiveType.DOUBLEEXPACT:
                GameCenter.uIMng.HideGUI(GUIType.DOUBLEEXPACT);
                break;
            case P11ActiveType.REWARDDOUBLE:
                GameCenter.uIMng.HideGUI(GUIType.REWARDDOUBLE);
                break;
            default:
                break;          
        }
    }


    /// <summary>
    /// The dot shows when the manager's FestivalRedPoint collection has any entry and hides when it
    /// is empty.
    /// </summary>
    void RefFestivalRedPoint()
    {
        if (GameCenter.rechargeRewardMng.FestivalRedPoint.Count == 0)
        {
            if (festivalLoginTip != null)
            {
                festivalLoginTip.SetActive(false);
            }
        }
        else
        {
            if (festivalLoginTip != null)
            {
                festivalLoginTip.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Applies the same count rule to three dots: RepeatRedPoint drives repeatTip, SingleRedPoint
    /// drives singleTip and AllChargeRedPoint drives celebrityGiftTip. Each is null-checked on its
    /// own, so a missing tip skips only its own update.
    /// </summary>
    void RefSingleRepeatGift()
    {
        if (GameCenter.rechargeRewardMng.RepeatRedPoint.Count != 0)
        {
            if (repeatTip != null)
            {
                repeatTip.SetActive(true);
            }
        }
        else
        {
            if (repeatTip != null)
            {
                repeatTip.SetActive(false);
            }
        }

        if (GameCenter.rechargeRewardMng.SingleRedPoint.Count != 0)
        {
            if (singleTip != null)
            {
                singleTip.SetActive(true);
            }
        }
        else
        {
            if (singleTip != null)
            {
                singleTip.SetActive(false);
            }
        }

        if (celebrityGiftTip != null)
        {
            celebrityGiftTip.SetActive(GameCenter.rechargeRewardMng.AllChargeRedPoint.Count == 0 ? false : true);
        }
        

        
    }

    /// <summary>
    /// Shows the dot while either the first-time flag or the can-receive flag is set;
    /// SetCheckChange clears the first-time flag when the total-consume tab is chosen.
    /// </summary>
    void RefTotalConsumeTip()
    {
        if (totalConsumeTip != null)
        {
            totalConsumeTip.SetActive(GameCenter.gmActivityMng.FirstTotalConsumeTip || GameCenter.gmActivityMng.CanReceiveTotalConsumeTip);
        }
    }


    /// <summary>
    /// Applies one rule to four tabs: the countdown label is set active, and the tab stays only
    /// while HasStart &lt; CurTime &lt; HasEnd. Both bounds are strict, so a time equal to either
    /// bound hides the tab.
    /// </summary>
    void HideSingleRecharge()
    {
        curSingleRechargeInfo = GameCenter.rechargeRewardMng.CurSingleRechargeInfo;
        curRepeatRechargeInfo = GameCenter.rechargeRewardMng.CurRepeatRechargeInfo;

        // Example: with HasStart 100, HasEnd 1000 and CurTime 400, a 600-unit countdown starts, in
        // CurTime's units. With CurTime 1000 or 100, the else branch hides the tab at once.
        if (singleTime != null)
        {
            singleTime.gameObject.SetActive(true);

            if (curSingleRechargeInfo.HasEnd > GameCenter.mainPlayerMng.CurTime && curSingleRechargeInfo.HasStart < GameCenter.mainPlayerMng.CurTime)
            {
                singleTime.StartIntervalTimer(curSingleRechargeInfo.HasEnd - GameCenter.mainPlayerMng.CurTime);
                grid.Reposition();
                // Assigning with = replaces any handler from an earlier call, so repeated
                // refreshes do not stack expiry actions. On expiry the label and tab are hidden,
                // the tab is unchecked, the grid is re-laid out and the window for curSelectToggle
                // is closed.
                singleTime.onTimeOut = delegate(GameObject obj)
                {
                    singleTime.gameObject.SetActive(false);
                    singleToggle.gameObject.SetActive(false);
                    singleToggle.Set(false);
                    grid.Reposition();
                    CloseWnd();
                };
            }
            else
            {
                // Outside the time range the tab is hidden and unchecked; the countdown label was
                // already set active above and is left that way.
                singleToggle.gameObject.SetActive(false);
                singleToggle.Set(false);
                grid.Reposition();
            }
        }

        if (repeatTime != null)
        {
            repeatTime.gameObject.SetActive(true);

            // Same rule as the single tab, applied to the repeat info re-read at the top of this
            // method.
            if (curRepeatRechargeInfo.HasEnd > GameCenter.mainPlayerMng.CurTime && curRepeatRechargeInfo.HasStart < GameCenter.mainPlayerMng.CurTime)
            {
                repeatTime.StartIntervalTimer(curRepeatRechargeInfo.HasEnd - GameCenter.mainPlayerMng.CurTime);
                grid.Reposition();
                repeatTime.onTimeOut = delegate(GameObject obj)
                {
                    repeatTime.gameObject.SetActive(false);
                    repeatToggle.gameObject.SetActive(false);
                    repeatToggle.Set(false);
                    grid.Reposition();
                    CloseWnd();
                };
            }
            else
            {
                repeatToggle.gameObject.SetActive(false);
                repeatToggle.Set(false);
                grid.Reposition();
            }
        }

        //exchange
        if (exchangeTimeLab != null)
        {
            exchangeTimeLab.gameObject.SetActive(true);

            // Compares against curExchangeInfo as cached in Awake, not a fresh read from the
            // manager.
            if (curExchangeInfo.HasEnd > GameCenter.mainPlayerMng.CurTime && curExchangeInfo.HasStart < GameCenter.mainPlayerMng.CurTime)
            {
                exchangeTimeLab.StartIntervalTimer(curExchangeInfo.HasEnd - GameCenter.mainPlayerMng.CurTime);
              
                exchangeTimeLab.onTimeOut = delegate(GameObject obj)
                {
                    exchangeTimeLab.gameObject.SetActive(false);
                    exchangeToggle.gameObject.SetActive(false);
                    exchangeToggle.Set(false);
                    grid.Reposition();
                    CloseWnd();
                };
            }
            else
            {
                exchangeToggle.gameObject.SetActive(false);
                exchangeToggle.Set(false);
                grid.Reposition();
            }
        }

        //7日登陆
        if (festivalTimeLab != null)
        {
            festivalTimeLab.gameObject.SetActive(true);

            // Compares against curFestivalInfo as cached in Awake, not a fresh read from the
            // manager.
            if (curFestivalInfo.HasEnd > GameCenter.mainPlayerMng.CurTime && curFestivalInfo.HasStart < GameCenter.mainPlayerMng.CurTime)
            {
                festivalTimeLab.StartIntervalTimer(curFestivalInfo.HasEnd - GameCenter.mainPlayerMng.CurTime);
                festivalTimeLab.onTimeOut = delegate(GameObject obj)
                {
                    festivalTimeLab.gameObject.SetActive(false);
                    festivalLoginToggle.gameObject.SetActive(false);
                    festivalLoginToggle.Set(false);
                    grid.Reposition();
                    CloseWnd();
                };
            }
            else
            {
                festivalLoginToggle.gameObject.SetActive(false);
                festivalLoginToggle.Set(false);
                grid.Reposition();
            }
        }
    }

    /// <summary>
    /// Unlike the other tabs, this one has no start bound: it is visible whenever HasEnd is later
    /// than CurTime. It keeps the tab checked only when the celebrity type is current. Null info
    /// logs an error and leaves the tab as it was.
    /// </summary>
    void HideChargeGiftToggle()
    {
        curGiftRechargeInfo = GameCenter.rechargeRewardMng.CurGiftRechargeInfo;
        if (curGiftRechargeInfo != null)
        {
            if (celebrityGiftToggle != null)
            {
                celebrityGiftToggle.gameObject.SetActive(curGiftRechargeInfo.HasEnd > GameCenter.mainPlayerMng.CurTime ? true : false);
                // Re-asserts the checked state from curSelectToggle, so a refresh leaves this tab
                // unchecked while another window is current.
                celebrityGiftToggle.Set(curSelectToggle == P11ActiveType.CELEBRITYCHARGE ? true : false);
                grid.Reposition();
            }
        }
        else
        {
            Debug.LogError("Method----->HideChargeGiftToggle:curGiftRechargeInfo is null");
        }

        
    }

    /// <summary>
    /// Same strict start/end rule as HideSingleRecharge, using the GM manager's recharge-rank
    /// times; bound to OnRechargeActivityTimeEvent so a new time range redraws the tab.
    /// </summary>
    void HideGmChargeRankToggle()
    {
        if (rechargeRankTime != null)
        {
            rechargeRankTime.gameObject.SetActive(true);
            if (GameCenter.gmActivityMng.RechargeEndTime > GameCenter.mainPlayerMng.CurTime && GameCenter.gmActivityMng.RechargeStartTime < GameCenter.mainPlayerMng.CurTime)
            {
                rechargeRankTime.StartIntervalTimer(GameCenter.gmActivityMng.RechargeEndTime - GameCenter.mainPlayerMng.CurTime);
                grid.Reposition();
                rechargeRankTime.onTimeOut = delegate(GameObject obj)
                {
                    rechargeRankTime.gameObject.SetActive(false);
                    rechargeRankToggle.gameObject.SetActive(false);
                    rechargeRankToggle.Set(false);
                    grid.Reposition();
                    CloseWnd();
                };
            }
            else
            {
                rechargeRankToggle.gameObject.SetActive(false);
                rechargeRankToggle.Set(false);
                grid.Reposition();
            }

        }
    }

    /// <summary>
    /// Same strict start/end rule, using the consume-rank times; bound to
    /// OnConsumeActivityTimeEvent.
    /// </summary>
    void HideGmConsumeRankToggle()
    {
        if (consumeRankTime != null)
        {
            consumeRankTime.gameObject.SetActive(true);
            if (GameCenter.gmActivityMng.ConsumeEndTime > GameCenter.mainPlayerMng.CurTime && GameCenter.gmActivityMng.ConsumeStartTime < GameCenter.mainPlayerMng.CurTime)
            {
                consumeRankTime.StartIntervalTimer(GameCenter.gmActivityMng.ConsumeEndTime - GameCenter.mainPlayerMng.CurTime);
                grid.Reposition();
                consumeRankTime.onTimeOut = delegate(GameObject obj)
                {
                    consumeRankTime.gameObject.SetActive(false);
                    consumeRankToggle.gameObject.SetActive(false);
                    consumeRankToggle.Set(false);
                    grid.Reposition();
                    CloseWnd();
                };
            }
            else
            {
                consumeRankToggle.gameObject.SetActive(false);
                consumeRankToggle.Set(false);
                grid.Reposition();
            }
        }
    }

    /// <summary>
    /// Same rule for the timeGiftToggle tab, whose window is TIMELIMITBAG, using the limit-bag
    /// times; bound to OnLimitBagEndTimeEvent.
    /// </summary>
    void HideTimeLimitBag()
    {
        if (timeLimitBagTime != null)
        {
            timeLimitBagTime.gameObject.SetActive(true);
            if (GameCenter.gmActivityMng.LimitBagEndTime > GameCenter.mainPlayerMng.CurTime && GameCenter.gmActivityMng.LimitBagStartTime < GameCenter.mainPlayerMng.CurTime)
            {
                timeLimitBagTime.StartIntervalTimer(GameCenter.gmActivityMng.LimitBagEndTime - GameCenter.mainPlayerMng.CurTime);
                grid.Reposition();
                timeLimitBagTime.onTimeOut = delegate(GameObject obj)
                {
                    timeLimitBagTime.gameObject.SetActive(false);
                    timeGiftToggle.gameObject.SetActive(false);
                    timeGiftToggle.Set(false);
                    grid.Reposition();
                    CloseWnd();
                };
            }
            else
            {
                timeGiftToggle.gameObject.SetActive(false);
                timeGiftToggle.Set(false);
                grid.Reposition();
            }
        }
    }

    /// <summary>
    /// Applies the strict start/end rule to four tabs: total consume, limit-time limit-buy, double
    /// exp and reward double. Each block runs only when its timer field is assigned.
    /// </summary>
    void HideTotalConsumeToggle()
    {
        if (totalConsumeTime != null)
        {
            totalConsumeTime.gameObject.SetActive(true);
            
            if (GameCenter.gmActivityMng.TotalConsumeEndTime > GameCenter.mainPlayerMng.CurTime && GameCenter.gmActivityMng.TotalConsumeStartTime < GameCenter.mainPlayerMng.CurTime)
            {
                totalConsumeTime.StartIntervalTimer(GameCenter.gmActivityMng.TotalConsumeEndTime - GameCenter.mainPlayerMng.CurTime);
                grid.Reposition();
                totalConsumeTime.onTimeOut = delegate(GameObject obj)
                {
                    totalConsumeTime.gameObject.SetActive(false);
                    totalConsumeToggle.gameObject.SetActive(false);
                    totalConsumeToggle.Set(false);
                    grid.Reposition();
                    CloseWnd();
                };
            }
            else
            {
                totalConsumeToggle.gameObject.SetActive(false);
                totalConsumeToggle.Set(false);
                grid.Reposition();
            }
        }

        if (limitTimelimitBuyTime != null)
        {

            limitTimelimitBuyTime.gameObject.SetActive(true);
            // HideTotalConsumeToggle is not bound to any event in HandEvent, so these tabs are
            // drawn from the GM manager's times as they are when OnOpen runs.
            if (GameCenter.gmActivityMng.LimitTimeLimitbuyEndTime >  GameCenter.mainPlayerMng.CurTime  && GameCenter.gmActivityMng.LimitTimeLimitbuyStartTime  < GameCenter.mainPlayerMng.CurTime)
            {
                limitTimelimitBuyTime.StartIntervalTimer(GameCenter.gmActivityMng.LimitTimeLimitbuyEndTime - GameCenter.mainPlayerMng.CurTime);
                grid.Reposition();
                limitTimelimitBuyTime.onTimeOut = delegate(GameObject obj)
                {
                    limitTimelimitBuyTime.gameObject.SetActive(false);
                    limitTimelimitBuyToggle.gameObject.SetActive(false);
                    limitTimelimitBuyToggle.Set(false);
                    grid.Reposition();
                    CloseWnd();
                };
            }
            else
            {
                limitTimelimitBuyToggle.gameObject.SetActive(false);
                limitTimelimitBuyToggle.Set(false);
                grid.Reposition();
            }
        }

        if (doubleExpTime != null)
        {

            doubleExpTime.gameObject.SetActive(true);
            // Example: DoubleExpStartTime 50, DoubleExpEndTime 300 and CurTime 120 start a
            // 180-unit countdown; at expiry the double-exp tab disappears and the current window
            // is closed.
            if (GameCenter.gmActivityMng.DoubleExpEndTime > GameCenter.mainPlayerMng.CurTime && GameCenter.gmActivityMng.DoubleExpStartTime < GameCenter.mainPlayerMng.CurTime)
            {
                doubleExpTime.StartIntervalTimer(GameCenter.gmActivityMng.DoubleExpEndTime - GameCenter.mainPlayerMng.CurTime);
                grid.Reposition();
                doubleExpTime.onTimeOut = delegate(GameObject obj)
                {
                    doubleExpTime.gameObject.SetActive(false);
                    doubleExpToggle.gameObject.SetActive(false);
                    doubleExpToggle.Set(false);
                    grid.Reposition();
                    CloseWnd();
                };
            }
            else
            {
                doubleExpToggle.gameObject.SetActive(false);
                doubleExpToggle.Set(false);
                grid.Reposition();
            }
        }

        if (rewardDoubleTime != null)
        {

            rewardDoubleTime.gameObject.SetActive(true);
            // Same rule for reward double; like the other blocks here, its expiry handler also
            // closes the window for curSelectToggle, even when that window belongs to another tab.
            if ( GameCenter.gmActivityMng.RewardDoubleEndTime >  GameCenter.mainPlayerMng.CurTime && GameCenter.gmActivityMng.RewardDoubleStartTime < GameCenter.mainPlayerMng.CurTime)
            {
                rewardDoubleTime.StartIntervalTimer(GameCenter.gmActivityMng.RewardDoubleEndTime - GameCenter.mainPlayerMng.CurTime);
                grid.Reposition();
                rewardDoubleTime.onTimeOut = delegate(GameObject obj)
                {
                    rewardDoubleTime.gameObject.SetActive(false);
                    rewardDoubleToggle.gameObject.SetActive(false);
                    rewardDoubleToggle.Set(false);
                    grid.Reposition();
                    CloseWnd();
                };
            }
            else
            {
                rewardDoubleToggle.gameObject.SetActive(false);
                rewardDoubleToggle.Set(false);
                grid.Reposition();
            }
        }
    }

}
