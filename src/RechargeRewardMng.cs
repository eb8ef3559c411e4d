/*
 * Keeps the client's copy of the recharge reward activities and turns server messages into state,
 * red-point lists and events for the windows. Init registers one handler per message id and
 * rebuilds the reward tiers from config for the player's profession. CreateNew reuses the existing
 * GameCenter instance by unregistering and then running Init again. Each S2C handler stores the
 * message's values, recomputes the red-point lists it affects and only then raises its events, so
 * listeners read lists that are already updated. C2S methods only send requests, and the results
 * come back through the handlers.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 充值奖励活动: first charge, week/month card, login rebate, growth fund, daily and continuous
/// recharge (pt_ret_charge_active_e11c per activity), the operator's single/repeat/gift recharge,
/// exchange and festival login activities, and the happy buyer (抢购).
/// Each activity keeps three values: Sort (0 = not bought/not open), Reach (days, level or amount
/// reached) and Reward (the last reward id claimed, or 0 for none).
/// </summary>
public class RechargeRewardMng
{
    #region 数据
    /// <summary>
    /// Which tab the P11 and recharge reward windows open on; Init does not reset these two.
    /// </summary>
    public P11ActiveType P11ActiveWndType = P11ActiveType.FESTIVALLOGIN;
    public RechargeRewardWndType ChargeRewardWndType = RechargeRewardWndType.FRIST;
    /// <summary>True until the recharge reward window was closed once.</summary>
    public bool FirstInto = true;

    /// <summary>充值次数, 0 before the first recharge</summary>
    public int ChargeTimes = 0;
    /// <summary>1 首充, 2 重复充值</summary>
    public int ChargeFirstID = 0;
    /// <summary>1 可领, 2 已领</summary>
    public int FirstRewardState = 0;
    /// <summary>
    /// Built by Init, with one entry per first-charge config row and rewards chosen for the
    /// player's profession.
    /// </summary>
    public List<FirstChargeInfo> firstChargeList = new List<FirstChargeInfo>();

    /// <summary>
    /// The week and month cards are single rewards: a red point shows when Sort is nonzero, Reward
    /// is 0 and Reach is nonzero, whatever Reach's value.
    /// </summary>
    public int WeekSort = 0, WeekReach = 0, WeekReward = 0;
    public int MonthSort = 0, MonthReach = 0, MonthReward = 0;
    public int LoginRedSort = 0, LoginRedReach = 0, LoginRedReward = 0;
    public int GrowSort = 0, GrowReach = 0, GrowReward = 0;
    public int ContinueSort = 0, ContinueReach = 0, ContinueReward = 0;
    /// <summary>
    /// Daily recharge state; DayCanGet reads Reach as an amount against 300 and treats any nonzero
    /// Reward as claimed.
    /// </summary>
    public int DaysSort = 0, DaysReach = 0, DaysReward = 0;
    public List<ChargeLoginRewardInfo> chargeLoginRedList = new List<ChargeLoginRewardInfo>();
    /// <summary>
    /// UpdateFirstRewardCanGet returns 1-based positions into these lists as they currently stand,
    /// so a window that sorts a list changes what those positions mean.
    /// </summary>
    public List<ChargeGrowInfo> chargeGrowList = new List<ChargeGrowInfo>();
    /// <summary>
    /// Holds both the daily tier (id 1) and the continuous tiers; id 1 is tested with DayCanGet and
    /// every other id with the Continue triple.
    /// </summary>
    public List<RechargeDayInfo> rechargeDayList = new List<RechargeDayInfo>();
    /// <summary>连续充值活动 start and end (server seconds)</summary>
    public int startTime = 0;
    /// <summary>
    /// Set only by S2C_ContinueRechargeTime; both stay 0 until that message arrives, and Init
    /// clears them.
    /// </summary>
    public int endTime = 0;

    /// <summary>
    /// Init replaces all five with fresh objects, so nothing from before a re-init reaches the red
    /// points.
    /// </summary>
    public SingleRechargeInfo CurSingleRechargeInfo = new SingleRechargeInfo();
    public RepeatRechargeInfo CurRepeatRechargeInfo = new RepeatRechargeInfo();
    public GiftRechargeInfo CurGiftRechargeInfo = new GiftRechargeInfo();
    /// <summary>
    /// S2C_Exchange swaps in a new object instead of updating this one, so a reference a window
    /// kept earlier goes stale.
    /// </summary>
    public ExchangeInfo CurExchangeInfo = new ExchangeInfo();
    public FestivalInfo CurFestivalInfo = new FestivalInfo();
    /// <summary>
    /// Null until the first happy-buyer message; both happy-buyer handlers create it on demand, so
    /// readers must check for null.
    /// </summary>
    public HappyBuyerActiveInfo HappyBuyerActiveInfo = null;
    #endregion

    #region 红点 (ids of the rewards that can be claimed)
    /// <summary>
    /// Holds at most one entry, the ChargeRewardType.Week value; MonthRedPoint likewise holds only
    /// the Month value.
    /// </summary>
    public List<int> WeekRedPoint = new List<int>();
    public List<int> MonthRedPoint = new List<int>();
    public List<int> LoginRedPoint = new List<int>();
    public List<int> GrowRedPoint = new List<int>();
    public List<int> ContinueRedPoint = new List<int>();
    public List<int> DayRedPoint = new List<int>();
    /// <summary>
    /// Holds the single-recharge tier types, not ids or indexes.
    /// </summary>
    public List<int> SingleRedPoint = new List<int>();
    public List<int> RepeatRedPoint = new List<int>();
    public List<int> FestivalRedPoint = new List<int>();
    /// <summary>
    /// DayCharge, DaySpend and AllSpend are replaced by the lists CanGetStars returns instead of
    /// being cleared and refilled, so a reference held elsewhere keeps the old entries.
    /// </summary>
    public List<int> DayChargeRedPoint = new List<int>();
    public List<int> DaySpendRedPoint = new List<int>();
    /// <summary>
    /// Holds the starNum values of claimable gift tiers.
    /// </summary>
    public List<int> AllChargeRedPoint = new List<int>();
    public List<int> AllSpendRedPoint = new List<int>();
    #endregion

    #region 事件
    public Action OnFirstChargeEvent;
    public Action OnFirstSuccUpdate;
    public Action OnRechargeRewardEvent;
    public Action OnReceiveEvent;
    /// <summary>
    /// Raised by the first-charge and recharge-activity handlers after their state and red points
    /// are updated.
    /// </summary>
    public Action ChargeRewardRedPiontEvent;
    /// <summary>
    /// Raised by the single, repeat and gift handlers; festival data raises GMfestivalRedPiontEvent
    /// instead.
    /// </summary>
    public Action GMchargeRedPiontEvent;
    public Action GMfestivalRedPiontEvent;
    public Action OnSingleChargeInfo;
    public Action OnRepeatChargeInfo;
    public Action OnGiftChargeInfo;
    public Action OnFestivalLoginInfo;
    public Action OnGotHappyBuyerInfo;
    public Action OnGotHappyBuyerRewardInfo;
    public Action UpdateOpenActivity;
    /// <summary>
    /// Carries no data; raised when the continue-recharge message arrives.
    /// </summary>
    public Action updateContinueRecharge;
    #endregion

    /// <summary>
    /// When an instance already exists it is re-initialised instead of replaced, so objects holding
    /// it and its event subscribers stay attached, because Init does not clear the events.
    /// </summary>
    public static RechargeRewardMng CreateNew(MainPlayerMng _main)
    {
        if (GameCenter.rechargeRewardMng == null)
        {
            RechargeRewardMng mng = new RechargeRewardMng();
            // Init needs the main player for the profession used to pick each tier's rewards.
            mng.Init(_main);
            return mng;
        }
        // UnRegist has to run before Init, which registers every handler again.
        GameCenter.rechargeRewardMng.UnRegist();
        GameCenter.rechargeRewardMng.Init(_main);
        return GameCenter.rechargeRewardMng;
    }

    protected void Init(MainPlayerMng _main)
    {
        MsgHander.Regist(0xD14B, S2C_FirstRecharge);
        MsgHander.Regist(0xD151, S2C_FirstRechargeSucc);
        MsgHander.Regist(0xE11C, S2C_ChargeActive);
        MsgHander.Regist(0xE11D, S2C_ChargeActiveUpdate);
        MsgHander.Regist(0xD302, S2C_SingleRecharge);
        MsgHander.Regist(0xD303, S2C_RepeatRecharge);
        MsgHander.Regist(0xD304, S2C_GiftRecharge);
        MsgHander.Regist(0xD307, S2C_PickedSingle);
        MsgHander.Regist(0xD308, S2C_PickedRepeat);
        MsgHander.Regist(0xD30A, S2C_Exchange);
        MsgHander.Regist(0xD30C, S2C_FestivalLogin);
        MsgHander.Regist(0xD30D, S2C_PickedFestival);
        MsgHander.Regist(0xD25C, S2C_ContinueRecharge);
        MsgHander.Regist(0xD25D, S2C_ContinueRechargeTime);
        MsgHander.Regist(0xD537, S2C_HappyBuyerReward);
        MsgHander.Regist(0xD538, S2C_HappyBuyerRecord);
        // The profession is read once here; the tier reward lists reflect it until the next Init.
        int prof = _main.MainPlayerInfo.Prof;
        firstChargeList.Clear();
        // Rows are added in the table's enumeration order; nothing here sorts them.
        foreach (ChargeFirstRef _ref in ConfigMng.Instance.GetRechargeFirstRefTable().Values)
        {
            firstChargeList.Add(new FirstChargeInfo(_ref, prof));
        }
        chargeLoginRedList.Clear();
        foreach (ChargeLoginRedRewardRef _ref in ConfigMng.Instance.GetRechargeLoginRefTable().Values)
        {
            chargeLoginRedList.Add(new ChargeLoginRewardInfo(_ref, prof));
        }
        chargeGrowList.Clear();
        foreach (ChargeGrowRewardRef _ref in ConfigMng.Instance.GetRechargeGrowRefTable().Values)
        {
            chargeGrowList.Add(new ChargeGrowInfo(_ref, prof));
        }
        rechargeDayList.Clear();
        foreach (RechargeDaysRewardRef _ref in ConfigMng.Instance.GetRechargeDaysRewardRefTable().Values)
        {
            rechargeDayList.Add(new RechargeDayInfo(_ref, prof));
        }
        // All activity state is cleared before the red points below are computed, so they start
        // from nothing.
        ChargeTimes = ChargeFirstID = FirstRewardState = 0;
        WeekSort = WeekReach = WeekReward = MonthSort = MonthReach = MonthReward = 0;
        LoginRedSort = LoginRedReach = LoginRedReward = GrowSort = GrowReach = GrowReward = 0;
        ContinueSort = ContinueReach = ContinueReward = DaysSort = DaysReach = DaysReward = 0;
        startTime = endTime = 0;
        FirstInto = true;
        CurSingleRechargeInfo = new SingleRechargeInfo();
        CurRepeatRechargeInfo = new RepeatRechargeInfo();
        CurGiftRechargeInfo = new GiftRechargeInfo();
        CurExchangeInfo = new ExchangeInfo();
        CurFestivalInfo = new FestivalInfo();
        HappyBuyerActiveInfo = null;
        // With the cleared triples every CanGet and DayCanGet test fails, so the charge lists come
        // out empty, and the GM lists reflect the fresh info objects.
        UpdateChargeRedPoint();
        UpdateGmRedPoint();
        // FestivalRedPoint has no recompute method and is filled only by S2C_FestivalLogin, so it
        // is cleared here directly.
        FestivalRedPoint.Clear();
    }

    /// <summary>
    /// Removes the same sixteen handlers that Init registers; a handler added to Init needs a
    /// matching line here.
    /// </summary>
    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD14B, S2C_FirstRecharge);
        MsgHander.UnRegist(0xD151, S2C_FirstRechargeSucc);
        MsgHander.UnRegist(0xE11C, S2C_ChargeActive);
        MsgHander.UnRegist(0xE11D, S2C_ChargeActiveUpdate);
        MsgHander.UnRegist(0xD302, S2C_SingleRecharge);
        MsgHander.UnRegist(0xD303, S2C_RepeatRecharge);
        MsgHander.UnRegist(0xD304, S2C_GiftRecharge);
        MsgHander.UnRegist(0xD307, S2C_PickedSingle);
        MsgHander.UnRegist(0xD308, S2C_PickedRepeat);
        MsgHander.UnRegist(0xD30A, S2C_Exchange);
        MsgHander.UnRegist(0xD30C, S2C_FestivalLogin);
        MsgHander.UnRegist(0xD30D, S2C_PickedFestival);
        MsgHander.UnRegist(0xD25C, S2C_ContinueRecharge);
        MsgHander.UnRegist(0xD25D, S2C_ContinueRechargeTime);
        MsgHander.UnRegist(0xD537, S2C_HappyBuyerReward);
        MsgHander.UnRegist(0xD538, S2C_HappyBuyerRecord);
    }

    #region 查询
    /// <summary>
    /// Position (from 1) of the first claimable reward of an operator activity, 0 for none; the
    /// windows scroll to it.
    /// </summary>
    public int UpdateRewardCanGet(GmRechargeType _type)
    {
        // Only SingleRecharge and AllCharge are searched; any other type returns 0.
        switch (_type)
        {
            case GmRechargeType.SingleRecharge:
                List<single_des> singles = CurSingleRechargeInfo.SingleRechargeList;
                for (int i = 0; i < singles.Count; i++)
                {
                    // Same test as SingleRedPoint. For example, get 3, pick 1 and max 2 is
                    // claimable, while pick 2 with max 2 is not.
                    if (singles[i].get_times > singles[i].pick_times && singles[i].pick_times < singles[i].max_times) return i + 1;
                }
                break;
            case GmRechargeType.AllCharge:
                List<gift_des> gifts = CurGiftRechargeInfo.AllRechargeList;
                for (int i = 0; i < gifts.Count; i++)
                {
                    // picked 0 means unclaimed; for example, AllRecharge 500 meets a tier with
                    // starNum 300 but not one with 800.
                    if (gifts[i].picked == 0 && CurGiftRechargeInfo.AllRecharge >= gifts[i].starNum) return i + 1;
                }
                break;
        }
        return 0;
    }

    /// <summary>
    /// Position (from 1) of the first claimable reward of a recharge activity in its list as the
    /// window sorted it, 0 for none.
    /// </summary>
    public int UpdateFirstRewardCanGet(ChargeRewardType _type)
    {
        // Week and Month have no tier list and fall through to 0.
        switch (_type)
        {
            case ChargeRewardType.ChargeLoginReward:
                for (int i = 0; i < chargeLoginRedList.Count; i++)
                {
                    if (CanGet(LoginRedSort, LoginRedReach, LoginRedReward, chargeLoginRedList[i])) return i + 1;
                }
                break;
            case ChargeRewardType.ChargeGrowReward:
                for (int i = 0; i < chargeGrowList.Count; i++)
                {
                    if (CanGet(GrowSort, GrowReach, GrowReward, chargeGrowList[i])) return i + 1;
                }
                break;
            case ChargeRewardType.ContinueReward:
            // Both types walk the same list, so either returns the first claimable tier, daily or
            // continuous.
            case ChargeRewardType.DaysCharge:
                for (int i = 0; i < rechargeDayList.Count; i++)
                {
                    // For example, DaysReach 300 and DaysReward 0 return 1 when id 1 is first in
                    // the list.
                    if (rechargeDayList[i].ID == 1 ? DayCanGet : CanGet(ContinueSort, ContinueReach, ContinueReward, rechargeDayList[i])) return i + 1;
                }
                break;
        }
        return 0;
    }

    /// <summary>
    /// Position (from 1) of the first festival login reward that can be claimed, 0 for none.
    /// </summary>
    public int UpdateFestivalRewardCanGet()
    {
        List<loginact_des> list = CurFestivalInfo.FestivalList;
        for (int i = 0; i < list.Count; i++)
        {
            // type is the login-day count the tier needs; LoginDays 3 makes every unpicked tier
            // with type 3 or less claimable.
            if (list[i].picked == 0 && CurFestivalInfo.LoginDays >= list[i].type) return i + 1;
        }
        return 0;
    }

    /// <summary>
    /// Open, reached and not yet claimed; rewards are claimed in id order.
    /// </summary>
    protected static bool CanGet(int _sort, int _reach, int _reward, RechargeRewardInfoBase _info)
    {
        // Reward is the last claimed id, so only tiers with a higher id are unclaimed. For
        // example, with Reach 5 and Reward 2, tier id 3 needing 4 is claimable, id 2 is already
        // claimed and id 4 needing 7 is not reached. Sort 0 blocks every tier.
        return _sort != 0 && _info.needValue <= _reach && _info.id > _reward;
    }

    /// <summary>每日充值 (the daily tier, id 1): 300 diamonds today and not claimed.</summary>
    protected bool DayCanGet
    {
        // For example, DaysReach 299 gives false and 300 gives true while DaysReward is still 0.
        get { return DaysSort != 0 && DaysReward == 0 && DaysReach >= 300; }
    }

    /// <summary>
    /// Rebuilds the six charge lists from the stored triples and tier lists; every handler that
    /// changes a triple calls it before raising events.
    /// </summary>
    protected void UpdateChargeRedPoint()
    {
        WeekRedPoint.Clear();
        if (WeekSort != 0 && WeekReward == 0 && WeekReach != 0) WeekRedPoint.Add((int)ChargeRewardType.Week);
        MonthRedPoint.Clear();
        if (MonthSort != 0 && MonthReward == 0 && MonthReach != 0) MonthRedPoint.Add((int)ChargeRewardType.Month);
        LoginRedPoint.Clear();
        for (int i = 0; i < chargeLoginRedList.Count; i++)
        {
            if (CanGet(LoginRedSort, LoginRedReach, LoginRedReward, chargeLoginRedList[i])) LoginRedPoint.Add(chargeLoginRedList[i].id);
        }
        GrowRedPoint.Clear();
        for (int i = 0; i < chargeGrowList.Count; i++)
        {
            if (CanGet(GrowSort, GrowReach, GrowReward, chargeGrowList[i])) GrowRedPoint.Add(chargeGrowList[i].id);
        }
        ContinueRedPoint.Clear();
        DayRedPoint.Clear();
        for (int i = 0; i < rechargeDayList.Count; i++)
        {
            if (rechargeDayList[i].ID == 1)
            {
                // The daily tier adds the fixed id 1, and continuous tiers add their own ids.
                if (DayCanGet) DayRedPoint.Add(1);
            }
            else if (CanGet(ContinueSort, ContinueReach, ContinueReward, rechargeDayList[i]))
            {
                ContinueRedPoint.Add(rechargeDayList[i].ID);
            }
        }
    }

    protected void UpdateGmRedPoint()
    {
        SingleRedPoint.Clear();
        List<single_des> singles = CurSingleRechargeInfo.SingleRechargeList;
        for (int i = 0; i < singles.Count; i++)
        {
            // Adds the tier's type, so the list matches the value C2S_RequestReceiveSingleReward
            // sends.
            if (singles[i].get_times > singles[i].pick_times && singles[i].pick_times < singles[i].max_times) SingleRedPoint.Add((int)singles[i].type);
        }
        RepeatRedPoint.Clear();
        // For example, ClientNum 4, PickTimes 2 and RepeatTimes 3 give a red point; with PickTimes
        // 3 the limit is reached and no point is added.
        if (CurRepeatRechargeInfo.ClientNum > CurRepeatRechargeInfo.PickTimes && CurRepeatRechargeInfo.PickTimes < CurRepeatRechargeInfo.RepeatTimes)
        {
            RepeatRedPoint.Add((int)GmRechargeType.RepeatRecharge);
        }
        AllChargeRedPoint.Clear();
        List<gift_des> gifts = CurGiftRechargeInfo.AllRechargeList;
        for (int i = 0; i < gifts.Count; i++)
        {
            if (gifts[i].picked == 0 && CurGiftRechargeInfo.AllRecharge >= gifts[i].starNum) AllChargeRedPoint.Add((int)gifts[i].starNum);
        }
        // These three lists come from GiftRechargeInfo itself instead of being filled here.
        DayChargeRedPoint = CurGiftRechargeInfo.CanGetStars(GiftRechargeInfo.DAY_RECHARGE_TYPE);
        DaySpendRedPoint = CurGiftRechargeInfo.CanGetStars(GiftRechargeInfo.DAY_SPEND_TYPE);
        AllSpendRedPoint = CurGiftRechargeInfo.CanGetStars(GiftRechargeInfo.ALL_SPEND_TYPE);
    }
    #endregion

    #region S2C
    /// <summary>首充信息</summary>
    protected void S2C_FirstRecharge(Pt _pt)
    {
        pt_first_recharge_d14b msg = _pt as pt_first_recharge_d14b;
        if (msg == null) return;
        // The values are stored as sent and no red-point list is rebuilt; listeners read the
        // fields directly.
        ChargeTimes = msg.recharge_time;
        ChargeFirstID = msg.recharge_draw_id;
        FirstRewardState = msg.recharge_draw_state;
        if (OnFirstChargeEvent != null) OnFirstChargeEvent();
        if (ChargeRewardRedPiontEvent != null) ChargeRewardRedPiontEvent();
    }

    /// <summary>首充奖励领取成功</summary>
    protected void S2C_FirstRechargeSucc(Pt _pt)
    {
        pt_first_extend_recharge_d151 msg = _pt as pt_first_extend_recharge_d151;
        if (msg == null) return;
        ChargeFirstID = (int)msg.recharge_succeed_id;
        // The message carries no state, so the claim marks the reward claimed (2) directly.
        FirstRewardState = 2;
        if (OnFirstSuccUpdate != null) OnFirstSuccUpdate();
        if (ChargeRewardRedPiontEvent != null) ChargeRewardRedPiontEvent();
    }

    /// <summary>One recharge activity's state (ChargeRewardType in sort).</summary>
    protected void S2C_ChargeActive(Pt _pt)
    {
        pt_ret_charge_active_e11c msg = _pt as pt_ret_charge_active_e11c;
        if (msg == null) return;
        // An unknown sort returns before the red points and events, so no listener runs for it.
        switch ((ChargeRewardType)msg.sort)
        {
            case ChargeRewardType.Week: WeekSort = msg.state; WeekReach = msg.reach; WeekReward = msg.reward; break;
            case ChargeRewardType.Month: MonthSort = msg.state; MonthReach = msg.reach; MonthReward = msg.reward; break;
            case ChargeRewardType.ChargeLoginReward: LoginRedSort = msg.state; LoginRedReach = msg.reach; LoginRedReward = msg.reward; break;
            case ChargeRewardType.ChargeGrowReward: GrowSort = msg.state; GrowReach = msg.reach; GrowReward = msg.reward; break;
            case ChargeRewardType.ContinueReward: ContinueSort = msg.state; ContinueReach = msg.reach; ContinueReward = msg.reward; break;
            case ChargeRewardType.DaysCharge: DaysSort = msg.state; DaysReach = msg.reach; DaysReward = msg.reward; break;
            default: return;
        }
        // Recomputed before the events fire, so listeners read current lists.
        UpdateChargeRedPoint();
        if (OnRechargeRewardEvent != null) OnRechargeRewardEvent();
        if (ChargeRewardRedPiontEvent != null) ChargeRewardRedPiontEvent();
    }

    /// <summary>A reward of a recharge activity was claimed.</summary>
    protected void S2C_ChargeActiveUpdate(Pt _pt)
    {
        pt_update_charge_active_e11d msg = _pt as pt_update_charge_active_e11d;
        if (msg == null) return;
        // Only Reward changes; Sort and Reach keep the values from the last S2C_ChargeActive.
        switch ((ChargeRewardType)msg.sort)
        {
            case ChargeRewardType.Week: WeekReward = msg.reward; break;
            case ChargeRewardType.Month: MonthReward = msg.reward; break;
            case ChargeRewardType.ChargeLoginReward: LoginRedReward = msg.reward; break;
            case ChargeRewardType.ChargeGrowReward: GrowReward = msg.reward; break;
            case ChargeRewardType.ContinueReward: ContinueReward = msg.reward; break;
            case ChargeRewardType.DaysCharge: DaysReward = msg.reward; break;
            default: return;
        }
        UpdateChargeRedPoint();
        if (OnReceiveEvent != null) OnReceiveEvent();
        if (ChargeRewardRedPiontEvent != null) ChargeRewardRedPiontEvent();
    }

    protected void S2C_SingleRecharge(Pt _pt)
    {
        pt_single_recharge_info_d302 msg = _pt as pt_single_recharge_info_d302;
        if (msg == null) return;
        // Updated in place; the red points are recomputed before the events.
        CurSingleRechargeInfo.Update(msg);
        UpdateGmRedPoint();
        if (OnSingleChargeInfo != null) OnSingleChargeInfo();
        if (GMchargeRedPiontEvent != null) GMchargeRedPiontEvent();
    }

    protected void S2C_RepeatRecharge(Pt _pt)
    {
        pt_repeat_recharge_info_d303 msg = _pt as pt_repeat_recharge_info_d303;
        if (msg == null) return;
        CurRepeatRechargeInfo.Update(msg);
        UpdateGmRedPoint();
        if (OnRepeatChargeInfo != null) OnRepeatChargeInfo();
        if (GMchargeRedPiontEvent != null) GMchargeRedPiontEvent();
    }

    protected void S2C_GiftRecharge(Pt _pt)
    {
        pt_gift_recharge_info_d304 msg = _pt as pt_gift_recharge_info_d304;
        if (msg == null) return;
        CurGiftRechargeInfo.Update(msg);
        UpdateGmRedPoint();
        if (OnGiftChargeInfo != null) OnGiftChargeInfo();
        if (GMchargeRedPiontEvent != null) GMchargeRedPiontEvent();
    }

    /// <summary>单笔充值奖励领取成功: the counts are asked for again.</summary>
    protected void S2C_PickedSingle(Pt _pt)
    {
        // A pick confirmation carries no counts, so the data is requested again and the reply
        // reaches S2C_SingleRecharge, which refreshes the red points.
        if (_pt is pt_picked_single_recharge_d307) C2S_RequestSingleRecharge();
    }

    protected void S2C_PickedRepeat(Pt _pt)
    {
        // Same pattern as the single pick: the repeat data is requested again.
        if (_pt is pt_picked_repeat_recharge_d308) C2S_RequestRepeatRecharge();
    }

    protected void S2C_Exchange(Pt _pt)
    {
        pt_exchange_info_d30a msg = _pt as pt_exchange_info_d30a;
        if (msg == null) return;
        // No event is raised and no red point follows an exchange message.
        CurExchangeInfo = new ExchangeInfo(msg);
    }

    protected void S2C_FestivalLogin(Pt _pt)
    {
        pt_loginact_info_d30c msg = _pt as pt_loginact_info_d30c;
        if (msg == null) return;
        CurFestivalInfo.Update(msg);
        FestivalRedPoint.Clear();
        // Reads the message directly with the same test as UpdateFestivalRewardCanGet, but stores
        // tier types instead of positions.
        for (int i = 0; i < msg.loginacts.Count; i++)
        {
            if (msg.loginacts[i].picked == 0 && msg.loginDays >= msg.loginacts[i].type) FestivalRedPoint.Add((int)msg.loginacts[i].type);
        }
        if (OnFestivalLoginInfo != null) OnFestivalLoginInfo();
        if (GMfestivalRedPiontEvent != null) GMfestivalRedPiontEvent();
    }

    protected void S2C_PickedFestival(Pt _pt)
    {
        // The festival data is requested again, and its reply rebuilds FestivalRedPoint.
        if (_pt is pt_picked_loginact_d30d) C2S_RequestFestivalData();
    }

    /// <summary>连续充值活动开启</summary>
    protected void S2C_ContinueRecharge(Pt _pt)
    {
        // Only signals listeners; the message's contents are not read.
        if (_pt is pt_gm_continu_recharge_d25c && updateContinueRecharge != null) updateContinueRecharge();
    }

    /// <summary>连续充值活动时间</summary>
    protected void S2C_ContinueRechargeTime(Pt _pt)
    {
        pt_gm_continu_recharge_close_d25d msg = _pt as pt_gm_continu_recharge_close_d25d;
        if (msg == null) return;
        startTime = (int)msg.start_time;
        endTime = (int)msg.end_time;
        // Raised after both times are stored, so listeners see a consistent pair.
        if (UpdateOpenActivity != null) UpdateOpenActivity();
    }

    protected void S2C_HappyBuyerReward(Pt _pt)
    {
        pt_happy_buy_info_d537 msg = _pt as pt_happy_buy_info_d537;
        if (msg == null) return;
        // Created on first use, so either happy-buyer message can arrive first.
        if (HappyBuyerActiveInfo == null) HappyBuyerActiveInfo = new HappyBuyerActiveInfo();
        HappyBuyerActiveInfo.UpdateBuyReward(msg);
        if (OnGotHappyBuyerRewardInfo != null) OnGotHappyBuyerRewardInfo();
    }

    protected void S2C_HappyBuyerRecord(Pt _pt)
    {
        pt_happy_buy_data_d538 msg = _pt as pt_happy_buy_data_d538;
        if (msg == null) return;
        if (HappyBuyerActiveInfo == null) HappyBuyerActiveInfo = new HappyBuyerActiveInfo();
        // Same lazy creation as the reward handler, keeping one shared info object.
        HappyBuyerActiveInfo.UpdateBuyrecord(msg);
        if (OnGotHappyBuyerInfo != null) OnGotHappyBuyerInfo();
    }
    #endregion

    #region C2S
    /// <summary>请求首充信息</summary>
    public void C2S_RequestRecharge()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 4131 });
    }

    /// <summary>领取首充(或重复充值)奖励</summary>
    public void C2S_RequestFirstAgain(FirstChargeInfo _info)
    {
        // Sends the tier's id; a successful claim is handled by S2C_FirstRechargeSucc.
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = 4132, data = (ulong)_info.id });
    }

    /// <summary>请求周卡、月卡、返利、基金、每日及连续充值的信息 (one e11c each)</summary>
    public void C2S_AskGetRewardInfo()
    {
        // The replies are handled one by one by S2C_ChargeActive, each updating only its own
        // activity.
        NetMsgMng.SendMsg(new pt_action_d002() { action = 4133 });
    }

    /// <summary>连续充值活动信息</summary>
    public void C2S_AskContinueRechargeInfo()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 4134 });
    }

    public void C2S_AskGetWeek()
    {
        // The week and month cards send reward id 0, as each has a single reward.
        ReceiveReward(ChargeRewardType.Week, 0);
    }

    public void C2S_AskGetMonth()
    {
        ReceiveReward(ChargeRewardType.Month, 0);
    }

    public void C2S_AskGetRedReward(ChargeLoginRewardInfo _info)
    {
        // Tier rewards send the tier's ID, matching the ids that CanGet compares with the Reward
        // field.
        ReceiveReward(ChargeRewardType.ChargeLoginReward, _info.ID);
    }

    public void C2S_AskGetGrowReward(ChargeGrowInfo _info)
    {
        ReceiveReward(ChargeRewardType.ChargeGrowReward, _info.ID);
    }

    public void C2S_AskGetDaysReward(RechargeDayInfo _info)
    {
        // DaysCharge and ContinueReward both take a RechargeDayInfo; the caller picks the type, as
        // the red points split id 1 from the rest.
        ReceiveReward(ChargeRewardType.DaysCharge, _info.ID);
    }

    public void C2S_AskGetContinueReward(RechargeDayInfo _info)
    {
        ReceiveReward(ChargeRewardType.ContinueReward, _info.ID);
    }

    /// <summary>领取充值活动奖励: activity and reward id</summary>
    protected void ReceiveReward(ChargeRewardType _type, int _id)
    {
        // Both values travel as ulong in the two-value action message; the result is handled by
        // S2C_ChargeActiveUpdate.
        NetMsgMng.SendMsg(new pt_action_two_int_d012() { action = 4135, data_One = (ulong)_type, data_Two = (ulong)_id });
    }

    /// <summary>单笔充值活动</summary>
    public void C2S_RequestSingleRecharge()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 4136 });
    }

    /// <summary>循环充值活动</summary>
    public void C2S_RequestRepeatRecharge()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 4137 });
    }

    /// <summary>充值豪礼</summary>
    public void C2S_RequestGiftRecharge()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 4138 });
    }

    /// <summary>兑换活动</summary>
    public void C2S_RequestExchangeData()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 4139 });
    }

    /// <summary>节日登录活动</summary>
    public void C2S_RequestFestivalData()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 4140 });
    }

    /// <summary>领取节日登录奖励: the tier's type (the login days it needs)</summary>
    public void C2S_RequestReceiveFestival(int _type)
    {
        // Sends the tier's type, the same value FestivalRedPoint stores.
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = 4147, data = (ulong)_type });
    }

    /// <summary>领取单笔充值奖励 (the tier's amount); the rewards are shown by the window.</summary>
    public void C2S_RequestReceiveSingleReward(int _type, List<EquipmentInfo> _rewardList)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = 4141, data = (ulong)_type });
    }

    /// <summary>领取循环充值奖励: tier and its reward count</summary>
    public void C2S_RequestReceiveRepeatReward(int _type, int _num)
    {
        // Sends the tier and the number of rewards to take in one claim.
        NetMsgMng.SendMsg(new pt_action_two_int_d012() { action = 4142, data_One = (ulong)_type, data_Two = (ulong)_num });
    }

    /// <summary>领取充值豪礼: gift type and the amount it needs</summary>
    public void C2S_RequestReceiveGiftReward(int _type, int _starNum, List<EquipmentInfo> _rewardList)
    {
        // The type and starNum together name the gift tier; starNum is the value AllChargeRedPoint
        // stores.
        NetMsgMng.SendMsg(new pt_action_two_int_d012() { action = 4143, data_One = (ulong)_type, data_Two = (ulong)_starNum });
    }

    /// <summary>抢购: buy records</summary>
    public void C2S_AskHappyBuyerInfo()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 4144 });
    }

    /// <summary>抢购: rewards, price and the winners of the priceless reward</summary>
    public void C2S_AskHappyBuyerRewardInfo()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 4145 });
    }

    public void C2S_AskBuyHappyReward()
    {
        // Carries no parameter; HappyBuyerActiveInfo changes only through the two happy-buyer
        // handlers.
        NetMsgMng.SendMsg(new pt_action_d002() { action = 4146 });
    }
    #endregion
}
