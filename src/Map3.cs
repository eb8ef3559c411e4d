/*
 * Drives a row of activity-entry buttons in a UIGrid, showing each button only while its activity
 * is live and reopening the matching window on click. Awake wires click handlers and sets the
 * first visibility, and Start runs the timer and state refreshes. OnEnable/OnDisable attach and
 * detach those refreshes to manager events. RefP11Active caches five recharge-info snapshots that
 * the celebration click handler and its red point later read, so it must run before either of
 * them. OnSceneStateChange reruns the whole refresh sequence, and every visibility change ends
 * with a grid Reposition so the row is laid out again.
 */
using UnityEngine;

public class Map3 : MonoBehaviour
{
    /// <summary>
    /// Grid that holds the entry buttons; most refresh methods call Reposition on it without a null
    /// check, so it must be assigned.
    /// </summary>
    public UIGrid activeGird;
    
    public GameObject treasuresActiveBtn;

    public UITimer treasureTime;

    public GameObject luckWheelBtn;

    public UITimer luckWheelTime;

    public GameObject forverCelebrationBtn;

    public GameObject forverCelebrationRedPoint;

    public UIButton HappyBuyerButton;

    public CanDisButton setWordsBtn;

    public UIButton mountIncreaseBtn;

    /// <summary>
    /// Snapshots copied from rechargeRewardMng by RefP11Active; they stay null until that method
    /// first runs, and OnClickForverCelebration and ForeverCelebrationRedPoint read these copies
    /// rather than the manager.
    /// </summary>
    protected SingleRechargeInfo curSingleRechargeInfo;
    protected RepeatRechargeInfo curRepeatRechargeInfo;
    protected GiftRechargeInfo curGiftRechargeInfo;
    protected ExchangeInfo curExchangeInfo;
    protected FestivalInfo curFestivalInfo;

    void Awake()
    {
        // Sends the set-word request up front; OpenSetWordBtn and SetWordRedTip later decide
        // visibility from setWordMng.Time.
        GameCenter.setWordMng.C2S_SetWord();

        if (treasuresActiveBtn != null) {
            // Assigning onClick with = replaces any delegate already on that listener instead of
            // adding to it.
            UIEventListener.Get(treasuresActiveBtn).onClick = OnClickOpenTrialWnd;
        }
        if (luckWheelBtn != null) {
            UIEventListener.Get(luckWheelBtn).onClick = OnClickOpenLuckWheelWnd;
        }
        if (forverCelebrationBtn != null) {
            UIEventListener.Get(forverCelebrationBtn).onClick = OnClickForverCelebration;
        }
        if (HappyBuyerButton != null)
        {
            UIEventListener.Get(HappyBuyerButton.gameObject).onClick = OnHappyBuyerClick;
        }
        if (setWordsBtn != null) {
            UIEventListener.Get(setWordsBtn.gameObject).onClick = (GameObject x) =>
            {
                GameCenter.uIMng.SwitchToUI(GUIType.SETWORDS);
            };
        }
        if (mountIncreaseBtn != null){
            UIEventListener.Get(mountIncreaseBtn.gameObject).onClick = x => 
            {
                GameCenter.uIMng.SwitchToUI(GUIType.MOUNTINCREASEWND);
            };
        }
        // Visibility for these two buttons is set here in Awake, while the timer-driven and
        // event-driven buttons wait for Start.
        RefreshHappyBuyerActive();
        OpenMountIncreaseBtn();
    }

    private void Start()
    {
        TreasureTime();
        LuckWheelTime();
        // RefP11Active must come before ForeverCelebrationRedPoint below, because the red point
        // reads the info fields it fills.
        RefP11Active();
        SetWordRedTip();
        OpenSetWordBtn();
        ForeverCelebrationRedPoint();
    }

    void OnEnable()
    {
        // Each subscription here has a matching removal in OnDisable; add or remove events in
        // pairs so a disabled object is never refreshed by a manager event.
        GameCenter.gmActivityMng.OnTreasureActivityTimeEvent += TreasureTime;
        GameCenter.randomChestMng.UpdateOpenActivity += LuckWheelTime;
        GameCenter.rechargeRewardMng.OnSingleChargeInfo        += RefP11Active;
        GameCenter.rechargeRewardMng.OnRepeatChargeInfo        += RefP11Active;
        GameCenter.rechargeRewardMng.OnGiftChargeInfo          += RefP11Active;
        GameCenter.gmActivityMng.OnRechargeActivityTimeEvent   += RefP11Active;
        GameCenter.gmActivityMng.OnConsumeActivityTimeEvent    += RefP11Active;
        GameCenter.gmActivityMng.OnLimitBagEndTimeEvent        += RefP11Active;
        GameCenter.gmActivityMng.OnConsumeActivityTimeEvent    += RefP11Active;
        GameCenter.gmActivityMng.OnRechargeActivityTimeEvent   += RefP11Active;
        GameCenter.gmActivityMng.OnTotalConsumeDataEvent   += RefP11Active;
        GameCenter.gmActivityMng.OnLimitTimeLimitbuyDataEvent   += RefP11Active;
        GameCenter.gmActivityMng.OnDoubleExpEndTimeEvent   += RefP11Active;
        GameCenter.gmActivityMng.OnRewardDoubleEndTimeEvent   += RefP11Active;
        // The celebration red point listens on its own events, separate from the RefP11Active
        // refreshes, so red-point data can update without the button visibility being recomputed.
        GameCenter.rechargeRewardMng.GMfestivalRedPiontEvent       += ForeverCelebrationRedPoint;
        GameCenter.rechargeRewardMng.GMchargeRedPiontEvent         += ForeverCelebrationRedPoint;
        GameCenter.gmActivityMng.OnTotalConsumeDataEvent       += ForeverCelebrationRedPoint;
        GameCenter.mainPlayerMng.rechargeRewardMng.OnGotHappyBuyerRewardInfo += RefreshHappyBuyerActive;
        GameCenter.rechargeRewardMng.OnFestivalLoginInfo       += RefP11Active;
        GameCenter.mainPlayerMng.UpdateRedPointFun += SetWordRedTip;
        GameCenter.setWordMng.SetWordSuccessEvent += OpenSetWordBtn;
    }

    void OnDisable()
    {
        // Mirrors OnEnable, removing the same handlers from the same events.
        GameCenter.gmActivityMng.OnTreasureActivityTimeEvent -= TreasureTime;
        GameCenter.randomChestMng.UpdateOpenActivity -= LuckWheelTime;
        GameCenter.rechargeRewardMng.OnSingleChargeInfo        -= RefP11Active;
        GameCenter.rechargeRewardMng.OnGiftChargeInfo          -= RefP11Active;
        GameCenter.rechargeRewardMng.OnRepeatChargeInfo        -= RefP11Active;
        GameCenter.gmActivityMng.OnRechargeActivityTimeEvent   -= RefP11Active;
        GameCenter.gmActivityMng.OnConsumeActivityTimeEvent    -= RefP11Active;
        GameCenter.gmActivityMng.OnLimitBagEndTimeEvent        -= RefP11Active;
        GameCenter.gmActivityMng.OnConsumeActivityTimeEvent    -= RefP11Active;
        GameCenter.gmActivityMng.OnRechargeActivityTimeEvent   -= RefP11Active;
        GameCenter.gmActivityMng.OnTotalConsumeDataEvent   -= RefP11Active;
        GameCenter.gmActivityMng.OnLimitTimeLimitbuyDataEvent   -= RefP11Active;
        GameCenter.gmActivityMng.OnDoubleExpEndTimeEvent   -= RefP11Active;
        GameCenter.gmActivityMng.OnRewardDoubleEndTimeEvent   -= RefP11Active;
        GameCenter.rechargeRewardMng.GMfestivalRedPiontEvent       -= ForeverCelebrationRedPoint;
        GameCenter.rechargeRewardMng.GMchargeRedPiontEvent         -= ForeverCelebrationRedPoint;
        GameCenter.gmActivityMng.OnTotalConsumeDataEvent       -= ForeverCelebrationRedPoint;
        GameCenter.mainPlayerMng.rechargeRewardMng.OnGotHappyBuyerRewardInfo -= RefreshHappyBuyerActive;
        GameCenter.rechargeRewardMng.OnFestivalLoginInfo       -= RefP11Active;
        GameCenter.mainPlayerMng.UpdateRedPointFun -= SetWordRedTip;
        GameCenter.setWordMng.SetWordSuccessEvent -= OpenSetWordBtn;
    }

    /// <summary>
    /// Click handlers only switch the UI manager to the matching window type.
    /// </summary>
    void OnClickOpenTrialWnd(GameObject _obj)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.TREASURESACTIVE);
    }

    void OnClickOpenLuckWheelWnd(GameObject _obj)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.JACKETPOTPLAYERCIRCLE);
    }

    /// <summary>
    /// Opens one window by fixed priority: festival, repeat, single, exchange, limit bag, consume
    /// rank, recharge rank, gift, total consume, limit buy, double exp, reward double. Only end
    /// time is compared with CurTime here, unlike RefP11Active, and if no branch matches the click
    /// does nothing.
    /// </summary>
    private void OnClickForverCelebration(GameObject go)
    {
        if (curFestivalInfo != null && curFestivalInfo.HasEnd > GameCenter.mainPlayerMng.CurTime)
        {
            // P11ActiveWndType is set before SwitchToUI so the opened window can read which
            // activity it was opened for.
            GameCenter.rechargeRewardMng.P11ActiveWndType = P11ActiveType.FESTIVALLOGIN;
            GameCenter.uIMng.SwitchToUI(GUIType.FESTIVAL);
        }
        else if (curRepeatRechargeInfo != null && curRepeatRechargeInfo.HasEnd > GameCenter.mainPlayerMng.CurTime)
        {
            GameCenter.rechargeRewardMng.P11ActiveWndType = P11ActiveType.REPEAT;
            GameCenter.uIMng.SwitchToUI(GUIType.REPEATRECHARGE);
        }
        else if (curSingleRechargeInfo != null && curSingleRechargeInfo.HasEnd > GameCenter.mainPlayerMng.CurTime)
        {
            GameCenter.rechargeRewardMng.P11ActiveWndType = P11ActiveType.SINGLE;
            GameCenter.uIMng.SwitchToUI(GUIType.SINGLERECHARGE);
        }
        else if (curExchangeInfo != null && curExchangeInfo.HasEnd > GameCenter.mainPlayerMng.CurTime)
        {
            GameCenter.rechargeRewardMng.P11ActiveWndType = P11ActiveType.EXCHANGE;
            GameCenter.uIMng.SwitchToUI(GUIType.EXCHANGE);
        }
        else if (GameCenter.gmActivityMng.LimitBagEndTime > GameCenter.mainPlayerMng.CurTime)
        {
            GameCenter.rechargeRewardMng.P11ActiveWndType = P11ActiveType.TIMEGIFT;
            GameCenter.uIMng.SwitchToUI(GUIType.TIMELIMITBAG);
        }
        else if (GameCenter.gmActivityMng.ConsumeEndTime > GameCenter.mainPlayerMng.CurTime)
        {
            GameCenter.rechargeRewardMng.P11ActiveWndType = P11ActiveType.CONSUMERANK;
            GameCenter.uIMng.SwitchToUI(GUIType.CONSUMERANKWND);
        }
        else if (GameCenter.gmActivityMng.RechargeEndTime > GameCenter.mainPlayerMng.CurTime)
        {
            GameCenter.rechargeRewardMng.P11ActiveWndType = P11ActiveType.RECHARGERANK;
            GameCenter.uIMng.SwitchToUI(GUIType.CHARGERANKWND);
        }
        else if (curGiftRechargeInfo != null && curGiftRechargeInfo.HasEnd > GameCenter.mainPlayerMng.CurTime)
        {
            GameCenter.rechargeRewardMng.P11ActiveWndType = P11ActiveType.CELEBRITYCHARGE;
            GameCenter.uIMng.SwitchToUI(GUIType.CELEBRITYCHARGE);
            // The gift window is shown first and its data is requested afterwards.
            GameCenter.rechargeRewardMng.C2S_RequestGiftRecharge();
        }
        else if (GameCenter.gmActivityMng.TotalConsumeEndTime > GameCenter.mainPlayerMng.CurTime)
        {
            GameCenter.rechargeRewardMng.P11ActiveWndType = P11ActiveType.TOTALCONSUME;
            // Clearing FirstTotalConsumeTip removes one of the conditions
            // ForeverCelebrationRedPoint uses to light the red point.
            GameCenter.gmActivityMng.FirstTotalConsumeTip = false;
            GameCenter.uIMng.SwitchToUI(GUIType.TOTALCONSUME);
        }
        else if (GameCenter.gmActivityMng.LimitTimeLimitbuyEndTime > GameCenter.mainPlayerMng.CurTime)
        {
            GameCenter.rechargeRewardMng.P11ActiveWndType = P11ActiveType.LIMITTIMELIMITBUY;
            GameCenter.uIMng.SwitchToUI(GUIType.LIMITTIMELIMITBUY);
        }
        else if (GameCenter.gmActivityMng.DoubleExpEndTime > GameCenter.mainPlayerMng.CurTime)
        {
            GameCenter.rechargeRewardMng.P11ActiveWndType = P11ActiveType.DOUBLEEXPACT;
            GameCenter.uIMng.SwitchToUI(GUIType.DOUBLEEXPACT);
        }
        else if (GameCenter.gmActivityMng.RewardDoubleEndTime > GameCenter.mainPlayerMng.CurTime)
        {
            GameCenter.rechargeRewardMng.P11ActiveWndType = P11ActiveType.REWARDDOUBLE;
            GameCenter.uIMng.SwitchToUI(GUIType.REWARDDOUBLE);
        }
    }

    void OnHappyBuyerClick(GameObject _obj)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.HAPPYBUYER);
    }

    /// <summary>
    /// Shows the treasure button, starts its countdown from TreasureEndTime, and hides it again
    /// when that value is not positive or when the timer runs out.
    /// </summary>
    void TreasureTime()
    {
        if (treasuresActiveBtn != null && treasureTime != null) {
            int _time =GameCenter.gmActivityMng.TreasureEndTime;
            treasuresActiveBtn.SetActive(true);
            // The timer is started even when _time is 0 or negative; in that case the else branch
            // hides the button at once.
            treasureTime.StartIntervalTimer(_time);
            if (_time > 0) {
                // The timeout callback hides the button and repositions the grid, so an expired
                // activity drops out of the row without another manager event.
                treasureTime.onTimeOut = (GameObject x) =>
                {
                    treasuresActiveBtn.SetActive(false);
                    activeGird.Reposition();
                };
            }else {
                treasuresActiveBtn.SetActive(false);
            }
            activeGird.Reposition();
        }
    }

    /// <summary>
    /// Same pattern as TreasureTime, but the countdown length is EndTime minus CurTime and the
    /// button stays only inside the open window.
    /// </summary>
    void LuckWheelTime()
    {
        if (luckWheelBtn != null && luckWheelTime != null) {
            luckWheelBtn.SetActive(true);
            // All three conditions must hold: a positive end time, now before the end, and now
            // strictly after OpenTime. For example, EndTime 1000, CurTime 900, OpenTime 800 gives
            // a 100 countdown, while CurTime equal to OpenTime hides the button.
            if (GameCenter.randomChestMng.EndTime > 0 && GameCenter.randomChestMng.EndTime > GameCenter.mainPlayerMng.CurTime && GameCenter.mainPlayerMng.CurTime > GameCenter.randomChestMng.OpenTime)
            {
                luckWheelTime.StartIntervalTimer(GameCenter.randomChestMng.EndTime - GameCenter.mainPlayerMng.CurTime);
                luckWheelTime.onTimeOut = (GameObject x) =>
                {
                    luckWheelBtn.SetActive(false);
                    activeGird.Reposition();
                };
            }else {
                luckWheelBtn.SetActive(false);
            } 
            activeGird.Reposition();
        }
    }

    /// <summary>
    /// Refreshes the cached recharge-info snapshots and shows the celebration button if any
    /// activity is currently running.
    /// </summary>
    void RefP11Active()
    {
        curSingleRechargeInfo = GameCenter.rechargeRewardMng.CurSingleRechargeInfo;
        curRepeatRechargeInfo = GameCenter.rechargeRewardMng.CurRepeatRechargeInfo;
        curGiftRechargeInfo = GameCenter.rechargeRewardMng.CurGiftRechargeInfo;
        curExchangeInfo = GameCenter.rechargeRewardMng.CurExchangeInfo;
        curFestivalInfo = GameCenter.rechargeRewardMng.CurFestivalInfo;
        if (forverCelebrationBtn != null) {
            // The first eight terms need HasStart or StartTime at or before CurTime and the end
            // strictly after it. With start 100 and end 200, CurTime 100 shows the button and
            // CurTime 200 does not. The last four terms check only the end time.
            forverCelebrationBtn.SetActive((curSingleRechargeInfo != null && curSingleRechargeInfo.HasEnd > GameCenter.mainPlayerMng.CurTime && curSingleRechargeInfo.HasStart <= GameCenter.mainPlayerMng.CurTime) 
            || (curRepeatRechargeInfo != null && curRepeatRechargeInfo.HasEnd > GameCenter.mainPlayerMng.CurTime && curRepeatRechargeInfo.HasStart <= GameCenter.mainPlayerMng.CurTime) 
            || (curFestivalInfo != null && curFestivalInfo.HasEnd > GameCenter.mainPlayerMng.CurTime && curFestivalInfo.HasStart <= GameCenter.mainPlayerMng.CurTime) ||
            (curExchangeInfo != null && curExchangeInfo.HasEnd > GameCenter.mainPlayerMng.CurTime && curExchangeInfo.HasStart <= GameCenter.mainPlayerMng.CurTime) ||
            (curGiftRechargeInfo != null && curGiftRechargeInfo.HasEnd > GameCenter.mainPlayerMng.CurTime && curGiftRechargeInfo.HasStart <= GameCenter.mainPlayerMng.CurTime) ||
            (GameCenter.gmActivityMng.LimitBagEndTime > GameCenter.mainPlayerMng.CurTime && GameCenter.gmActivityMng.LimitBagStartTime <= GameCenter.mainPlayerMng.CurTime) ||
            (GameCenter.gmActivityMng.ConsumeEndTime > GameCenter.mainPlayerMng.CurTime && GameCenter.gmActivityMng.ConsumeStartTime <= GameCenter.mainPlayerMng.CurTime) ||
            (GameCenter.gmActivityMng.RechargeEndTime > GameCenter.mainPlayerMng.CurTime && GameCenter.gmActivityMng.RechargeStartTime <= GameCenter.mainPlayerMng.CurTime) ||
            GameCenter.gmActivityMng.TotalConsumeEndTime > GameCenter.mainPlayerMng.CurTime || GameCenter.gmActivityMng.LimitTimeLimitbuyEndTime > GameCenter.mainPlayerMng.CurTime || GameCenter.gmActivityMng.DoubleExpEndTime > GameCenter.mainPlayerMng.CurTime || GameCenter.gmActivityMng.RewardDoubleEndTime > GameCenter.mainPlayerMng.CurTime);
        }
        activeGird.Reposition();
    }

    /// <summary>
    /// Lights the red point when one of festival, repeat, single or gift has a positive HasEnd and
    /// a non-empty red-point collection, or when either total-consume tip flag is set.
    /// </summary>
    void ForeverCelebrationRedPoint()
    {
        if (forverCelebrationRedPoint != null) {
            // HasEnd is compared with 0 here, not with CurTime, so a finished activity whose
            // red-point collection is still non-empty keeps the dot lit.
            forverCelebrationRedPoint.SetActive((curFestivalInfo != null && curFestivalInfo.HasEnd > 0 && GameCenter.rechargeRewardMng.FestivalRedPoint.Count > 0)
            || (curRepeatRechargeInfo != null && curRepeatRechargeInfo.HasEnd > 0 && GameCenter.rechargeRewardMng.RepeatRedPoint.Count > 0 )
            || (curSingleRechargeInfo != null && curSingleRechargeInfo.HasEnd > 0 && GameCenter.rechargeRewardMng.SingleRedPoint.Count > 0)
            || (curGiftRechargeInfo != null && curGiftRechargeInfo.HasEnd > 0 && GameCenter.rechargeRewardMng.AllChargeRedPoint.Count > 0)
            || GameCenter.gmActivityMng.FirstTotalConsumeTip || GameCenter.gmActivityMng.CanReceiveTotalConsumeTip);
        }
    }

    /// <summary>
    /// Shows the happy-buyer button only when its info exists and both ActiveState and ActiveTime
    /// are non-zero; a null info hides it.
    /// </summary>
    void RefreshHappyBuyerActive()
    {
        if (HappyBuyerButton != null)
        {
            if (GameCenter.mainPlayerMng.rechargeRewardMng.HappyBuyerActiveInfo != null)
            {
                HappyBuyerButton.gameObject.SetActive(GameCenter.mainPlayerMng.rechargeRewardMng.HappyBuyerActiveInfo.ActiveState != 0 && GameCenter.mainPlayerMng.rechargeRewardMng.HappyBuyerActiveInfo.ActiveTime != 0);
            }
            else
            {
                HappyBuyerButton.gameObject.SetActive(false);
            }
        }
        // Reposition runs even when HappyBuyerButton is unassigned.
        activeGird.Reposition();
    }

    /// <summary>
    /// The set-word button is visible while setWordMng.Time is positive; SetWordSuccessEvent reruns
    /// this.
    /// </summary>
    void OpenSetWordBtn()
    {
        setWordsBtn.gameObject.SetActive(GameCenter.setWordMng.Time > 0);
        activeGird.Reposition();
    }

    /// <summary>
    /// Shown only when curOpenServiceDay equals 3 and the player level is above 30, so level 30
    /// itself keeps it hidden.
    /// </summary>
    void OpenMountIncreaseBtn()
    {
        mountIncreaseBtn.gameObject.SetActive(GameCenter.openServiceMng.curOpenServiceDay == 3 && GameCenter.curMainPlayer.Level > 30 );    
        activeGird.Reposition();
    }

    /// <summary>
    /// The red point needs both the SETWORD tip flag and a positive setWordMng.Time, so it stays
    /// off whenever the button itself is hidden by OpenSetWordBtn.
    /// </summary>
    void SetWordRedTip()
    {
        if (setWordsBtn != null) {
            setWordsBtn.redPoint.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.SETWORD) && GameCenter.setWordMng.Time > 0);
        }
    }

    /// <summary>
    /// Public entry for scene changes: it resends the set-word request and repeats the Awake and
    /// Start refreshes in the same order, including RefP11Active before ForeverCelebrationRedPoint.
    /// </summary>
    public void OnSceneStateChange()
    {
        GameCenter.setWordMng.C2S_SetWord();
        RefreshHappyBuyerActive();
        OpenMountIncreaseBtn();
        TreasureTime();
        LuckWheelTime();
        RefP11Active();
        SetWordRedTip();
        OpenSetWordBtn();
        ForeverCelebrationRedPoint();
    }

}
