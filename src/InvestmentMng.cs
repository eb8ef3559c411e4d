/*
 * Holds the client-side state of several paid activities: VIP trial time, three investment plans
 * (VIP, diamond, month), cumulative recharge, daily recharge and the eighty purchase. It keeps the
 * red-dot lists and tip flags that go with them. Init rebuilds the reward lists from config
 * tables, resets every field, registers the server message handlers and then sends the opening
 * requests. Each handler copies its message into fields, merges any entry lists into the
 * FDictionary caches, and calls UpdateChargeRedPoint. That call raises ChargeP11RedPiontEvent
 * before the handler raises its own update Action. UpdateFirstRewardCanGet reads the same state to
 * find which list entry a view should start at.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

public class InvestmentMng
{
    /// <summary>
    /// vip体验卡时长
    /// </summary>
    public int vipEndTime = 0;
    /// <summary>
    /// Raised by S2C_GetVipEndTimeInfo right after vipEndTime has been overwritten, so subscribers
    /// read the new value.
    /// </summary>
    public Action OnVipEntTimeUpdate;//更新vip卡时长通知也

    public bool hasExperienceVip = false;//是否已经体验过vip体验卡

    /// <summary>
    /// 钻石投资是否购买
    /// </summary>
    public bool diamondSort = false;
    /// <summary>
    /// 钻石投资可领取ID
    /// </summary>
    public int diamondReach = 0;
    /// <summary>
    /// 钻石投资已领取ID
    /// </summary>
    public int diamondReward = 0;
    /// <summary>
    /// Raised once per investment message after the branch for msg.sort has run, including when the
    /// sort matches no branch.
    /// </summary>
    public Action OnGetInvestmentUpdate;//更新内容通知事件
    public List<DiamondInvestmentInfo> DiamondInvestList = new List<DiamondInvestmentInfo>();//钻石投资列表

    /// <summary>
    /// 月度投资是否购买
    /// </summary>
    public bool monthSort = false;
    /// <summary>
    /// 月度投资累计登录天数
    /// </summary>
    public int monthLoginDays = 0;
    /// <summary>
    /// 月度投资已领取累计登录天数
    /// </summary>
    public int monthReward = 0;
    public List<MonthInvestmentInfo> MonthInvestList = new List<MonthInvestmentInfo>();//月度投资列表

    /// <summary>
    /// Vip特权投资是否购买
    /// </summary>
    public bool vipSort = false;
    /// <summary>
    /// Vip特权投资可领取ID
    /// </summary>
    public int vipReach = 1;
    /// <summary>
    /// Vip特权投资累计登录天数
    /// </summary>
    public int vipLoginDays = 0;
    /// <summary>
    /// Vip特权投资已领取累计登录天数
    /// </summary>
    public int vipReward = 0;
    /// <summary>
    /// Vip特权投资天数总数量
    /// </summary>
    public int vipTotal = 0;

    public List<VipInvestmentInfo> VipInvestList = new List<VipInvestmentInfo>();//Vip特权投资列表

    /// <summary>
    /// A non-zero value is the only gate for cumulative red dots and for the cumulative branch of
    /// UpdateFirstRewardCanGet; zero turns both off.
    /// </summary>
    public int cumulativeEndTime = 0;
    //充值数量
    public int cumulativeDiamond = 0;

    public Action OnGetCumulativeUpdate;//充值活动更新通知事件
    public List<CumulativeChargeInfo> CumulativeList = new List<CumulativeChargeInfo>();//充值活动表
    /// <summary>
    /// Keyed by the indexId of each server entry. The red-dot code treats a CumulativeList ID found
    /// here as needing no dot.
    /// </summary>
    public FDictionary cumulativeDic = new FDictionary();

    /// <summary>
    /// The daily red-dot code checks keys 1, 2 and 3 here for the 60, 300 and 680 tiers; a missing
    /// key means that tier still shows a dot.
    /// </summary>
    protected FDictionary sixtyOrThreeHundredDic = new FDictionary();

    //每日累充是否开启
    public bool everyDayChargeIsOpen = false;
    //每日累充钻石
    public int dailyChargeDiamond = 0;
    //每日累充天数
    public int dailyChargeDays = 0;

    public List<DailyRechargeInfo> EveryDayChargeList = new List<DailyRechargeInfo>();//每日累充充值包表

    /// <summary>
    /// Keyed by indexId from the server and matched against EveryDayChargeList IDs. A present ID
    /// suppresses that day's dot.
    /// </summary>
    protected FDictionary everyDayChargeDic = new FDictionary();

    public Action OnGetEveryDayChargeUpdate;//每日累充内容通知事件

    public Action OnEightyInvestmentUpdate;  //八元首充情况更新
    /// <summary>
    /// Set when an expiry prompt arrives while the loading UI is open, so the window can be shown
    /// later instead. In this class only Init clears it.
    /// </summary>
    public bool isNeedOpenVipExpire = false;//是否需要展示过期界面
    #region red point
    /// <summary>
    /// Becomes true only on the first recompute after the level reaches 90 without the diamond plan
    /// bought. Any later recompute sets it back to false.
    /// </summary>
    public bool diamondTip = false;
    protected List<int> vipInvestmentPoint = new List<int>();//投资VIP特权红点
    /// <summary>
    /// Returns the live list rather than a copy. It is cleared and refilled in place, so a caller
    /// holding the reference sees each recompute.
    /// </summary>
    public List<int> VipInvestmentPoint { get { return vipInvestmentPoint; } }
    // 投资钻石是否首次开启
    public bool diamondFirst = true;
    /// <summary>
    /// 钻石投资红点
    /// </summary>
    protected List<int> diamondInvestmentPoint = new List<int>();
    public List<int> DiamondInvestmentPoint { get { return diamondInvestmentPoint; } }

    public bool monthTip = false;
    // 投资月是否首次开启
    public bool monthFirst = true;
    /// <summary>
    /// 特权月卡红点
    /// </summary>
    protected List<int> monthInvestmentRedPoint = new List<int>();
    public List<int> MonthInvestmentRedPoint { get { return monthInvestmentRedPoint; } }

    protected List<int> cumulativeRedPoint = new List<int>();//充值活动红点
    public List<int> CumulativeRedPoint { get { return cumulativeRedPoint; } }

    protected List<int> everyDayChargeRedPoint = new List<int>();//每日累充红点
    public List<int> EveryDayChargeRedPoint { get { return everyDayChargeRedPoint; } }

    public bool eightyTip = false;
    /// <summary>
    /// Cleared on the first eighty recompute at level 30 or above without a purchase, so eightyTip
    /// is shown once per Init.
    /// </summary>
    public bool eightyFirst = true;
    #endregion

    /// <summary>
    /// 获取表数据 充值活动
    /// </summary>
    public CumulativeData CumulativeDicById(int id)
    {
        if (cumulativeDic.ContainsKey(id))
        {
            return cumulativeDic[id] as CumulativeData;
        }
        return null;
    }
    /// <summary>
    /// 获取60或300的字典 每日累充
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public CumulativeData SixtyOrThreeHundredDicById(int id)
    {
        if (sixtyOrThreeHundredDic.ContainsKey(id))
        {
            return sixtyOrThreeHundredDic[id] as CumulativeData;
        }
        return null;
    }

    /// <summary>
    /// 记录展示过的小红点 每日累充
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public CumulativeData EveryDayChargeDicById(int id)
    {
        if (everyDayChargeDic.ContainsKey(id))
        {
            return everyDayChargeDic[id] as CumulativeData;
        }
        return null;
    }

    /// <summary>
    /// Keeps one shared instance. When GameCenter.investmentMng already exists, the handlers added
    /// by its last Init are removed before Init adds them again, and that same object is returned.
    /// Otherwise a fresh instance is built and initialised; storing it in GameCenter is left to the
    /// caller.
    /// </summary>
    public static InvestmentMng CreateNew(MainPlayerMng _mng)
    {
        if (GameCenter.investmentMng == null)
        {
            InvestmentMng info = new InvestmentMng();
            info.Init(_mng);
            return info;
        }

        GameCenter.investmentMng.UnRegist(_mng);
        GameCenter.investmentMng.Init(_mng);
        return GameCenter.investmentMng;
    }

    /// <summary>
    /// Builds the lists first, because later red-dot work iterates them. InitInvestmentList
    /// dereferences _mng without a check, so _mng must be non-null here even though the
    /// subscription below tests for null.
    /// </summary>
    protected void Init(MainPlayerMng _mng)
    {
        InitInvestmentList(_mng);

        vipEndTime = 0;

        diamondSort = false;
        diamondReach = 0;
        diamondReward = 0;
        vipTotal = 0;

        monthSort = false;
        monthLoginDays = 0;
        monthReward = 0;

        vipSort = false;
        vipReach = 1;
        vipLoginDays = 0;
        vipReward = 0;

        cumulativeEndTime = 0;
        cumulativeDiamond = 0;

        everyDayChargeIsOpen = false;
        dailyChargeDiamond = 0;
        dailyChargeDays = 0;

        diamondTip = false;
        diamondFirst = true;

        monthTip = false;
        monthFirst = true;

        cumulativeDic.Clear();
        eightyTip = false;
        eightyFirst = true;
        sixtyOrThreeHundredDic.Clear();
        everyDayChargeDic.Clear();

        isNeedOpenVipExpire = false;
        hasExperienceVip = false;

        vipInvestmentPoint.Clear();
        diamondInvestmentPoint.Clear();
        monthInvestmentRedPoint.Clear();
        cumulativeRedPoint.Clear();
        everyDayChargeRedPoint.Clear();

        // Handlers are registered before the requests below are sent, so the answers to those
        // requests have somewhere to arrive.
        MsgHander.Regist(54552, S2C_GetInvestmentData);
        MsgHander.Regist(54553, S2C_GetCumulativeData);
        MsgHander.Regist(54560, S2C_GetEveryDayChargeData);
        MsgHander.Regist(54561, S2C_GetVipEndTimeInfo);
        MsgHander.Regist(54562, S2C_GotCumulativeReward);
        MsgHander.Regist(54576, S2C_GetVipGuide);
        MsgHander.Regist(53904, S2C_Get88DiamondHasBuy); 

        // Ids 1 and 3 are the same ids the VIP and month branches of S2C_GetInvestmentData send
        // again after all rewards are claimed.
        C2S_RequestInvestment(1);
        C2S_RequestInvestment(2);
        C2S_RequestInvestment(3);
        C2S_RequestEveryDayData();
        C2S_RequestCumulativeData();
        if (_mng != null)
        {
            // Level changes feed UpdateLev, which recomputes the level-dependent red dots.
            _mng.MainPlayerInfo.OnBaseUpdate += UpdateLev;
        }
    }

    /// <summary>
    /// Must mirror Init's registrations one for one. The same _mng instance is needed to detach
    /// UpdateLev.
    /// </summary>
    protected void UnRegist(MainPlayerMng _mng)
    {
        MsgHander.UnRegist(54552, S2C_GetInvestmentData);
        MsgHander.UnRegist(54553, S2C_GetCumulativeData);
        MsgHander.UnRegist(54560, S2C_GetEveryDayChargeData);
        MsgHander.UnRegist(54561, S2C_GetVipEndTimeInfo);
        MsgHander.UnRegist(54562, S2C_GotCumulativeReward);
        MsgHander.UnRegist(54576, S2C_GetVipGuide);
        MsgHander.UnRegist(53904, S2C_Get88DiamondHasBuy);
        if (_mng != null)
        {
            _mng.MainPlayerInfo.OnBaseUpdate -= UpdateLev;
        }
    }

    /// <summary>
    /// Each list follows the enumeration order of its config dictionary's Values.
    /// UpdateFirstRewardCanGet returns positions in these lists, so that order decides what its
    /// result means. Every entry except the daily ones is built for the player's Prof.
    /// </summary>
    protected void InitInvestmentList(MainPlayerMng _mng)
    {
        DiamondInvestList.Clear();
        var diamondInfo = ConfigMng.Instance.GetDiamondInvestRewardRefTable();
        foreach (DiamondInvestRewardRef _InfoRef in diamondInfo.Values)
        {
            DiamondInvestmentInfo _info = new DiamondInvestmentInfo(_InfoRef, _mng.MainPlayerInfo.Prof);
            if (_info != null)
            {
                DiamondInvestList.Add(_info);
            }
        }

        MonthInvestList.Clear();
        var monthInfo = ConfigMng.Instance.GetMonthInvestRewardRefTable();
        foreach (MonthInvestRewardRef _InfoRef in monthInfo.Values)
        {
            MonthInvestmentInfo _info = new MonthInvestmentInfo(_InfoRef, _mng.MainPlayerInfo.Prof);
            if (_info != null)
            {
                MonthInvestList.Add(_info);
            }
        }

        VipInvestList.Clear();
        var vipInfo = ConfigMng.Instance.GetVipInvestRewardRefTable();
        foreach (VipInvestRewardRef _InfoRef in vipInfo.Values)
        {
            VipInvestmentInfo _info = new VipInvestmentInfo(_InfoRef, _mng.MainPlayerInfo.Prof);
            if (_info != null)
            {
                VipInvestList.Add(_info);
            }
        }

        CumulativeList.Clear();
        var cumulativeInfo = ConfigMng.Instance.GetChargeSumsetRefTabel();
        foreach (ChargeSumsetRef _InfoRef in cumulativeInfo.Values)
        {
            CumulativeChargeInfo _info = new CumulativeChargeInfo(_InfoRef, _mng.MainPlayerInfo.Prof);
            if (_info != null)
            {
                CumulativeList.Add(_info);
            }
        }

        EveryDayChargeList.Clear();
        var EveryDayInfo = ConfigMng.Instance.GetDailyChargeRefTable();
        foreach (DailyChargeRef _InfoRef in EveryDayInfo.Values)
        {
            DailyRechargeInfo _info = new DailyRechargeInfo(_InfoRef);
            if (_info != null)
            {
                EveryDayChargeList.Add(_info);
            }
        }
    }

    #region net event

    /// <summary>
    /// 初始化VIP体验卡时长
    /// </summary>
    /// <param name="_pt"></param>
    protected void S2C_GetVipEndTimeInfo(Pt _pt)
    {
        // A packet of any other type is ignored. endtime is truncated to int.
        pt_vip_endtime_state_d521 msg = _pt as pt_vip_endtime_state_d521;
        if (msg != null)
        {
            vipEndTime = (int)msg.endtime;
            if (OnVipEntTimeUpdate != null)
            {
                OnVipEntTimeUpdate();
            }
        }
    }

    /// <summary>
    /// 初始化奖励信息
    /// </summary>
    /// <param name="_info"></param>
    protected void S2C_GetInvestmentData(Pt _pt)
    {
        // msg.sort picks which plan's fields are overwritten. The other plans keep their values.
        pt_invest_info_d518 msg = _pt as pt_invest_info_d518;
        if (msg != null)
        {
            switch ((ChargeInvestment)msg.sort)
            {
                case ChargeInvestment.Vip:
                    vipSort = msg.state != 0;
                    vipReach = (int)msg.class_or_week;
                    vipLoginDays = (int)msg.loginday;
                    vipReward = (int)msg.getnum;
                    vipTotal = (int)msg.vip_investday;
                    // vipReward is passed as the highest ID already claimed; only IDs above it can
                    // get a dot.
                    UpdateChargeRedPoint(ChargeInvestment.Vip, vipReward);
                    // Example: vipTotal 7 and vipReward 7 queue client message 1057, whose
                    // callback asks for id 1 again. With both at 0 nothing is queued because of
                    // the non-zero check.
                    if (vipReward == vipTotal && vipReward != 0)
                    {
                        //购买VIP投资后 领取全部奖励
                        GameCenter.messageMng.AddClientMsg(1057, (o) =>
                        {
                            //获取新的一天数据
                            C2S_RequestInvestment(1);
                        });
                    }
                    break;
                case ChargeInvestment.Diamond:
                    diamondSort = msg.state != 0;
                    diamondReach = (int)msg.class_or_week;
                    diamondReward = (int)msg.getnum;
                    // Unlike the other two plans, the diamond branch queues no follow-up message.
                    UpdateChargeRedPoint(ChargeInvestment.Diamond, diamondReward);
                    break;
                case ChargeInvestment.Month:
                    monthSort = msg.state != 0;
                    monthLoginDays = (int)msg.loginday;
                    monthReward = (int)msg.getnum;
                    UpdateChargeRedPoint(ChargeInvestment.Month, monthReward);
                    // Here the claimed count is compared with the length of the config list, not
                    // with a server total. For example, 30 entries and monthReward 30 queue
                    // message 1057 and a new request for id 3.
                    if (monthReward == MonthInvestList.Count)
                    {
                        //购买月度投资后 领取全部奖励
                        GameCenter.messageMng.AddClientMsg(1057, (o) =>
                        {
                            //获取新的一天数据
                            C2S_RequestInvestment(3);
                        });
                    }
                    break;
                default: break;
            }
            if (OnGetInvestmentUpdate != null)
            {
                OnGetInvestmentUpdate();
            }
        }
    }

    protected void S2C_GetCumulativeData(st.net.NetBase.Pt _pt)
    {
        pt_open_svr_recharge_act_d519 msg = _pt as pt_open_svr_recharge_act_d519;
        if (msg != null)
        {
            cumulativeEndTime = (int)msg.end_time;
            cumulativeDiamond = (int)msg.recharge_num;

            // Entries are merged, not replaced: an indexId that is already present is overwritten,
            // and ids missing from this message stay in the cache until Init clears it.
            for (int i = 0; i < msg.finish.Count; i++)
            {
                CumulativeData ls = new CumulativeData(msg.finish[i]);
                if (!cumulativeDic.ContainsKey(ls.indexId))
                {
                    cumulativeDic.Add(ls.indexId, ls);
                }
                else
                {
                    cumulativeDic[ls.indexId] = ls;
                }
            }
            // The cumulative branch ignores the reward argument; it relies on cumulativeDic
            // instead.
            UpdateChargeRedPoint(ChargeInvestment.Cumulative, 0);
            if (OnGetCumulativeUpdate != null)
            {
                OnGetCumulativeUpdate();
            }
        }
    }
    /// <summary>
    /// 领取累充返回
    /// </summary>
    /// <param name="_info"></param>
    protected void S2C_GotCumulativeReward(st.net.NetBase.Pt _info)
    {
        pt_opensvr_charge_num_d522 temp = _info as pt_opensvr_charge_num_d522;
        if (temp != null)
        {
            // get_num is matched against CumulativeChargeInfo.ID to find the tier whose rewardList
            // is played. This handler does not change cumulativeDic or any red dot.
            CumulativeChargeInfo target = CumulativeList.Find(charge => charge.ID == temp.get_num);
            GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;
            PlayGameStage _gameStage = GameCenter.curGameStage as PlayGameStage;
            if (_gameStage != null)
            {
                // The reward animation runs only while the current stage is a PlayGameStage;
                // otherwise the message has no visible effect.
                _gameStage.RandomBoxReward(target.rewardList);
            }
        }
    }

    protected void S2C_GetEveryDayChargeData(st.net.NetBase.Pt _pt)
    {
        pt_everyday_recharge_d520 msg = _pt as pt_everyday_recharge_d520;
        if (msg != null)
        {
            everyDayChargeIsOpen = msg.state != 0;
            dailyChargeDiamond = (int)msg.day_recharge;
            // dailyChargeDays is taken from sum_recharge. Later it is compared with each daily
            // entry's NeedDays.
            dailyChargeDays = (int)msg.sum_recharge;

            // Both loops merge by indexId in the same way as the cumulative cache, so entries
            // absent from a message are kept.
            for (int i = 0; i < msg.day_recharge_info.Count; i++)
            {
                CumulativeData ls = new CumulativeData(msg.day_recharge_info[i]);
                if (!sixtyOrThreeHundredDic.ContainsKey(ls.indexId))
                {
                    sixtyOrThreeHundredDic.Add(ls.indexId, ls);
                }
                else
                {
                    sixtyOrThreeHundredDic[ls.indexId] = ls;
                }
            }

            for (int i = 0; i < msg.everyday_recharge_info.Count; i++)
            {
                CumulativeData ls = new CumulativeData(msg.everyday_recharge_info[i]);
                if (!everyDayChargeDic.ContainsKey(ls.indexId))
                {
                    everyDayChargeDic.Add(ls.indexId, ls);
                }
                else
                {
                    everyDayChargeDic[ls.indexId] = ls;
                }
            }
            UpdateChargeRedPoint(ChargeInvestment.EveryDays, 0);
            if (OnGetEveryDayChargeUpdate != null)
            {
                OnGetEveryDayChargeUpdate();
            }
        }
    }

    protected void S2C_GetVipGuide(st.net.NetBase.Pt _pt)
    {
        pt_vip_out_time_or_popup_d530 msg = _pt as pt_vip_out_time_or_popup_d530;
        if (msg != null)
        {
            switch ((VipGuideType)msg.vip_out_or_popup)
            {
                case VipGuideType.Experience:
                    GameCenter.uIMng.SwitchToUI(GUIType.VIPEXPERIENCEWND);
                    break;
                case VipGuideType.Expire:
                    // An expiry prompt is not opened over the loading screen. The flag records it
                    // for later instead.
                    if (GameCenter.uIMng.CurOpenType != GUIType.LOADING)
                    {
                        GameCenter.uIMng.SwitchToUI(GUIType.VIPEXPIREWND);
                    }
                    else
                    {
                        isNeedOpenVipExpire = true;
                    }
                    break;
                default: break;
            }
        }
    }
    protected void S2C_Get88DiamondHasBuy(st.net.NetBase.Pt _pt)
    {
        pt_buy_diamond88_result_d290 msg = _pt as pt_buy_diamond88_result_d290;
        if (msg != null)
        {
            // Diamond88 is refreshed before the eighty tip is recomputed, because that recompute
            // reads IsBuyEighty from the same MainPlayerInfo.
            if (GameCenter.mainPlayerMng.MainPlayerInfo != null)
            {
                GameCenter.mainPlayerMng.MainPlayerInfo.UpdateDiamond88();
            }
            UpdateChargeRedPoint(ChargeInvestment.Eighty, 0);
            if (OnEightyInvestmentUpdate != null)
            {
                OnEightyInvestmentUpdate();
            }
        }
    }

    #endregion

    #region net handle

    /// <summary>
    /// 投资界面计分信息
    /// </summary>
    public void C2S_RequestInvestment(int _id)
    {
        // The int id is cast to ulong, so a negative value would be sent wrapped to a very large
        // number. The reply arrives through S2C_GetInvestmentData.
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = 4034, data = (ulong)_id });
    }

    /// <summary>
    /// 购买挡位投资
    /// </summary>
    /// <param name="_type"></param>
    public void C2S_RequestBuyInvestment(int _type, int _id)
    {
        // Sends two values through the two-int action packet: the plan type and the tier id.
        NetMsgMng.SendMsg(new pt_action_two_int_d012() { action = 4038, data_One = (ulong)_type, data_Two = (ulong)_id });
    }

    /// <summary>
    /// 领取投资奖励
    /// </summary>
    /// <param name="_type"></param>
    /// <param name="_id"></param>
    public void C2S_RequestReceiveInvestment(int _type, int _id)
    {
        NetMsgMng.SendMsg(new pt_action_two_int_d012() { action = 4037, data_One = (ulong)_type, data_Two = (ulong)_id });
    }

    /// <summary>
    /// 购买VIP体验卡
    /// </summary>
    /// <param name="_id"></param>
    public void C2S_RequestBuyVipCard(int _id)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = 4039, data = (ulong)_id });
    }

    /// <summary>
    /// 请求vip体验卡信息，判断vip卡是否过期
    /// </summary>
    public void C2S_RequestVipTime()
    {
        // Sends no data; only the action code is carried.
        NetMsgMng.SendMsg(new pt_action_d002() { action = 4042 });
    }

    /// <summary>
    /// 使用vip卡 进行激活vip
    /// </summary>
    /// <param name="_itemId"></param>
    public void C2S_RequestUseVipCard(int _itemId)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = 4060, data = (ulong)_itemId });
    }

    /// <summary>
    /// 每日累充相关请求
    /// </summary>
    public void C2S_RequestEveryDayData()
    {
        // The reply comes back through S2C_GetEveryDayChargeData, which rebuilds the daily red
        // dots.
        NetMsgMng.SendMsg(new pt_action_d002() { action = 4040 });
    }

    /// <summary>
    /// 领取每日充值
    /// </summary>
    /// <param name="_type">1是60的 服务器已经处理同个协议同个type的处理方式</param>
    /// <param name="_id"></param>
    public void C2S_RequestReceiveEveryDay(int _type, int _id)
    {
        NetMsgMng.SendMsg(new pt_action_two_int_d012() { action = 4041, data_One = (ulong)_type, data_Two = (ulong)_id });
    }

    /// <summary>
    /// 充值活动
    /// </summary>
    public void C2S_RequestCumulativeData()
    {
        // The reply comes back through S2C_GetCumulativeData, which merges into cumulativeDic.
        NetMsgMng.SendMsg(new pt_action_d002() { action = 4043 });
    }

    /// <summary>
    /// Sends the tier id as a ulong. The reward animation is played when S2C_GotCumulativeReward
    /// arrives.
    /// </summary>
    public void C2S_RequestReceiveCumulative(int _id)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = 4044, data = (ulong)_id });
    }
    /// <summary>
    /// 八元购买
    /// </summary>
    public void C2S_ResquestBuyEighty()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 152 });
    }
    #endregion

    /// <summary>
    /// Only the Level tag matters; the other two arguments are ignored. Only diamond, month and
    /// eighty are recomputed here, because only their conditions read the player level.
    /// </summary>
    protected void UpdateLev(ActorBaseTag tag, int i, bool isUpdate)
    {
        if (tag == ActorBaseTag.Level)
        {
            UpdateChargeRedPoint(ChargeInvestment.Diamond, diamondReward);
            UpdateChargeRedPoint(ChargeInvestment.Month, monthReward);
            UpdateChargeRedPoint(ChargeInvestment.Eighty, 0);
        }
    }

    /// <summary>
    /// Lets other code recompute the eighty tip without a server message, for example after
    /// IsBuyEighty changes elsewhere.
    /// </summary>
    public void RefreshEightyRed()
    {
        UpdateChargeRedPoint(ChargeInvestment.Eighty, 0);
    }

    /// <summary>
    /// 充值投资红点
    /// </summary>
    /// <param name="_type">充值类型</param>
    /// <param name="_reward">已经领取的奖励ID</param>
    protected void UpdateChargeRedPoint(ChargeInvestment _type, int _reward)
    {
        switch (_type)
        {
            case ChargeInvestment.Vip:
                vipInvestmentPoint.Clear();
                if (vipSort)
                {
                    for (int i = 0; i < VipInvestList.Count; i++)
                    {
                        // Example: vipLoginDays 3, _reward 1 and entries with IDs 1 to 7 whose
                        // NeedDays equal their IDs add IDs 2 and 3. The Contains test keeps a
                        // duplicate ID in the config from being added twice.
                        if (VipInvestList[i].NeedDays <= vipLoginDays && VipInvestList[i].ID > _reward && !vipInvestmentPoint.Contains(VipInvestList[i].ID))
                        {
                            vipInvestmentPoint.Add(VipInvestList[i].ID);
                        }
                    }
                }
                break;
            case ChargeInvestment.Diamond:
                diamondInvestmentPoint.Clear();
                if (diamondSort)
                {
                    for (int i = 0; i < DiamondInvestList.Count; i++)
                    {
                        // A tier is claimable once the player's level reaches its Level and its
                        // CustId is above the last claimed one. For example, level 50 with _reward
                        // 2 adds every CustId above 2 whose Level is 50 or less.
                        if (DiamondInvestList[i].Level <= GameCenter.mainPlayerMng.MainPlayerInfo.Level
                            && DiamondInvestList[i].CustId > _reward
                            && !diamondInvestmentPoint.Contains(DiamondInvestList[i].CustId))
                        {
                            diamondInvestmentPoint.Add(DiamondInvestList[i].CustId);
                        }
                    }
                    diamondTip = false;
                }
                else if (GameCenter.mainPlayerMng.MainPlayerInfo.Level >= 90)
                {
                    if (diamondFirst)
                    {
                        diamondFirst = false;
                        diamondTip = true;
                    }
                    else
                    {
                        diamondTip = false;
                    }
                }
                else {
                    diamondTip = false;
                }
                break;
            case ChargeInvestment.Month:
                monthInvestmentRedPoint.Clear();
                if (monthSort)
                {
                    for (int i = 0; i < MonthInvestList.Count; i++)
                    {
                        if (MonthInvestList[i].NeedDays <= monthLoginDays && MonthInvestList[i].ID > _reward && !monthInvestmentRedPoint.Contains(MonthInvestList[i].ID))
                        {
                            monthInvestmentRedPoint.Add(MonthInvestList[i].ID);
                        }
                    }
                    monthTip = false;
                }
                else if (GameCenter.mainPlayerMng.MainPlayerInfo.Level >= 60)
                {
                    if (monthFirst)
                    {
                        monthFirst = false;
                        monthTip = true;
                    }
                    else
                    {
                        monthTip = false;
                    }
                }
                else
                {
                    monthTip = false;
                }
                break;
            case ChargeInvestment.Cumulative:
                cumulativeRedPoint.Clear();
                // Only tiers whose ChargeSumNum is covered by cumulativeDiamond and whose ID is
                // not cached in cumulativeDic get a dot.
                if (cumulativeEndTime != 0)
                {
                    for (int i = 0; i < CumulativeList.Count; i++)
                    {
                        if (CumulativeList[i].ChargeSumNum <= cumulativeDiamond
                            && !cumulativeDic.ContainsKey(CumulativeList[i].ID)
                            && !cumulativeRedPoint.Contains(CumulativeList[i].ID))
                        {
                            cumulativeRedPoint.Add(CumulativeList[i].ID);
                        }
                    }
                }
                break;
            case ChargeInvestment.EveryDays:
                everyDayChargeRedPoint.Clear();
                // Every pending item is added as the value 1, so callers can rely on the list's
                // Count but not on its contents. These values are read through
                // GameCenter.investmentMng, which assumes this object is the instance stored
                // there.
                if (everyDayChargeIsOpen)
                {
                    //每日累充60
                    if (GameCenter.investmentMng.dailyChargeDiamond >= 60)
                    {
                        CumulativeData sday60 = GameCenter.investmentMng.SixtyOrThreeHundredDicById(1);
                        if (sday60 == null)
                        {
                            everyDayChargeRedPoint.Add(1);
                        }
                    }
                    //每日累充300档
                    if (GameCenter.investmentMng.dailyChargeDiamond >= 300)
                    {
                        CumulativeData sday300 = GameCenter.investmentMng.SixtyOrThreeHundredDicById(2);
                        if (sday300 == null)
                        {
                            everyDayChargeRedPoint.Add(1);
                        }
                    }
                    //每日累充680档
                    if (GameCenter.investmentMng.dailyChargeDiamond >= 680)
                    {
                        CumulativeData sday680 = GameCenter.investmentMng.SixtyOrThreeHundredDicById(3);
                        if (sday680 == null)
                        {
                            everyDayChargeRedPoint.Add(1);
                        }
                    }
                    // After the amount tiers, every daily entry whose NeedDays is within
                    // dailyChargeDays and whose ID is not in everyDayChargeDic adds one more
                    // entry.
                    for (int i = 0; i < EveryDayChargeList.Count; i++)
                    {
                        if (EveryDayChargeList[i].NeedDays <= dailyChargeDays && !everyDayChargeDic.ContainsKey(EveryDayChargeList[i].ID))
                        {
                            everyDayChargeRedPoint.Add(1);
                        }
                    }
                }
                break;
            case ChargeInvestment.Eighty:
                // This branch only sets eightyTip; no list is cleared. The one-time tip applies
                // from level 30 when the purchase is not made.
                if (GameCenter.mainPlayerMng.MainPlayerInfo.IsBuyEighty)
                {
                    eightyTip = false;
                }
                else if (GameCenter.mainPlayerMng.MainPlayerInfo.Level >= 30)
                {
                    if (eightyFirst)
                    {
                        eightyFirst = false;
                        eightyTip = true;
                    }
                    else
                    {
                        eightyTip = false;
                    }
                }
                else
                {
                    eightyTip = false;
                }
                break;
            default: break;
        }
        if (ChargeP11RedPiontEvent != null)
        {
            ChargeP11RedPiontEvent();
        }
    }

    /// <summary>
    /// Raised at the end of every UpdateChargeRedPoint call, before the handler's own update
    /// Action.
    /// </summary>
    public Action ChargeP11RedPiontEvent;

    /// <summary>
    /// Returns the position of the first entry that is either claimable and unclaimed, or not yet
    /// reached, counting the claimed entries before it. An unbought plan returns 0, and so do the
    /// daily and eighty types. If every entry is claimed, the list length is returned.
    /// </summary>
    public int UpdateFirstRewardCanGet(ChargeInvestment _type)
    {
        int result = 0;
        switch (_type)
        {
            case ChargeInvestment.Vip:
                if (vipSort)
                {
                    for (int i = 0; i < VipInvestList.Count; i++)
                    {
                        // && binds tighter than ||, so the test reads (reached and unclaimed) or
                        // (not yet reached). The VIP result is an offset inside a block of 7: for
                        // example, vipReach 2 with the stop at position 9 gives 9 - 14 + 7 = 2.
                        if (VipInvestList[i].NeedDays <= vipLoginDays && VipInvestList[i].ID > vipReward || VipInvestList[i].NeedDays > vipLoginDays)
                        {
                            return result - vipReach * 7 + 7;
                        }
                        result += 1;
                    }
                }
                break;
            case ChargeInvestment.Diamond:
                if (diamondSort)
                {
                    for (int i = 0; i < DiamondInvestList.Count; i++)
                    {
                        // Example: level 50, diamondReward 2 and CustIds 1 to 5 at levels 10, 20,
                        // 30, 40 and 60. Positions 0 and 1 are claimed and pass. Position 2 has
                        // CustId 3 above 2, so the result is 2.
                        if (DiamondInvestList[i].Level <= GameCenter.mainPlayerMng.MainPlayerInfo.Level
                            && DiamondInvestList[i].CustId > diamondReward
                            || DiamondInvestList[i].Level > GameCenter.mainPlayerMng.MainPlayerInfo.Level)
                        {
                            return result;
                        }
                        result += 1;
                    }
                }
                break;
            case ChargeInvestment.Month:
                if (monthSort)
                {
                    for (int i = 0; i < MonthInvestList.Count; i++)
                    {
                        // The same search as the diamond branch, using login days in place of
                        // level.
                        if (MonthInvestList[i].NeedDays <= monthLoginDays && MonthInvestList[i].ID > monthReward
                            || MonthInvestList[i].NeedDays > monthLoginDays)
                        {
                            return result;
                        }
                        result += 1;
                    }
                }
                break;
            case ChargeInvestment.Cumulative:
                if (cumulativeEndTime != 0)
                {
                    for (int i = 0; i < CumulativeList.Count; i++)
                    {
                        // Stops at the first tier that is reached but not cached in cumulativeDic,
                        // or at the first tier not yet reached.
                        if (CumulativeList[i].ChargeSumNum <= cumulativeDiamond
                           && !cumulativeDic.ContainsKey(CumulativeList[i].ID)
                            || CumulativeList[i].ChargeSumNum > cumulativeDiamond)
                        {
                            return result;
                        }
                        result += 1;
                    }
                }
                break;
            default: break;
        }
        return result;
    }
}
