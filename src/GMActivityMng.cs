/*
 * Client-side cache and message hub for timed promotional activities: random treasure chests
 * (three sub-activities), consumption and recharge rankings, time-limited gift bags, a firework
 * event, a diamond wheel, double-exp and double-reward windows, cumulative consumption rewards,
 * limited-time purchases and a grade prompt. CreateNew either builds the instance or
 * re-initialises the existing GameCenter.gmActivityMng, and Init registers every server handler,
 * resets part of the state and sends the opening requests. C2S_ methods only send action packets
 * through NetMsgMng. Replies arrive later in the matching S2C_ handler, which casts the packet,
 * stores times or merges entries into id-keyed dictionaries, then raises an Action so UI code can
 * re-read the public properties.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using st.net.NetBase;

/// <summary>
/// The implicit constructor registers nothing and sends nothing; handlers and opening requests come
/// only from Init, which CreateNew calls.
/// </summary>
public class GMActivityMng
{
    /// <summary>
    /// Both are copied from the treasure time reply; an end time of 0 is the case that empties
    /// every treasure cache.
    /// </summary>
    protected int treasureStartTime;
    protected int treasureEndTime;
    /// <summary>
    /// Raised after every treasure time reply, including the end-time-0 case, so listeners see the
    /// already-cleared caches.
    /// </summary>
    public Action OnTreasureActivityTimeEvent;

    public int TreasureStartTime { get { return treasureStartTime; } set { treasureStartTime = value; } }
    public int TreasureEndTime { get { return treasureEndTime; } set { treasureEndTime = value; } }

    /// <summary>
    /// Set by the open-times reply and reset to 0 by Init and whenever the treasure end time
    /// arrives as 0.
    /// </summary>
    protected int myselfOpenTreasureTime;
    public Action OnTreasureOpenTimesMyselfEvent;
    public int MyselfOpenTreasureTime { get { return myselfOpenTreasureTime; } set { myselfOpenTreasureTime = value; } }

    /// <summary>
    /// Taken from out_of_item_type in the reward preview reply; nothing else in this class resets
    /// it.
    /// </summary>
    protected int treasureCanGetItemId;
    public Action OnCheckTreasureRewardInfo;
    public Action OnReceiveTreasureRewardInfo;
    public Action OnTreasureActivityTwoInfo;
    public Action OnTreasureActivityThreeInfo;

    public int TreasureCanGetItemId { get { return treasureCanGetItemId; } set { treasureCanGetItemId = value; } }
    /// <summary>
    /// Keyed by treasureRewardId; each preview reply adds or overwrites entries but never removes
    /// them, so only Init or an end time of 0 empties it.
    /// </summary>
    protected FDictionary checkTreasureRewardDic = new FDictionary();
    public FDictionary CheckTreasureRewardDic { get { return checkTreasureRewardDic; } }

    /// <summary>
    /// Refilled on every treasure reward reply, and this same list object is passed to
    /// RandomBoxReward, so its contents change when the next reward arrives.
    /// </summary>
    protected List<EquipmentInfo> receiveTreasureRewardList = new List<EquipmentInfo>();
    protected FDictionary treasureTwoDic = new FDictionary();
    public FDictionary TreasureTwoDic { get { return treasureTwoDic; } }
    /// <summary>
    /// The item and rank dictionaries for the third activity both hold GMTreasureActiveThreeData,
    /// but the item one is keyed by treasureThreeRewardId and the rank one by treasureThreeRankId.
    /// </summary>
    protected FDictionary treasureThreeItemDic = new FDictionary();
    public FDictionary TreasureThreeItemDic { get { return treasureThreeItemDic; } }
    protected FDictionary treasureThreeRankDic = new FDictionary();
    public FDictionary TreasureThreeRankDic { get { return treasureThreeRankDic; } }

    protected int consumeStartTime;
    protected int consumeEndTime;
    public Action OnConsumeActivityTimeEvent;
    public int ConsumeStartTime { get { return consumeStartTime; } set { consumeStartTime = value; } }
    public int ConsumeEndTime { get { return consumeEndTime; } set { consumeEndTime = value; } }

    protected int rechargeStartTime;
    protected int rechargeEndTime;
    public Action OnRechargeActivityTimeEvent;
    public int RechargeStartTime { get { return rechargeStartTime; } set { rechargeStartTime = value; } }
    public int RechargeEndTime { get { return rechargeEndTime; } set { rechargeEndTime = value; } }

    /// <summary>
    /// Copied from the consume rank reply; unlike consumeRankDic it is not cleared when the consume
    /// end time is 0.
    /// </summary>
    protected uint consumeRanking;
    public Action OnConsumeRankInfo;
    public uint ConsumeRanking { get { return consumeRanking; } set { consumeRanking = value; } }
    /// <summary>
    /// Keyed by startRank of each ranking row; later replies overwrite rows with the same
    /// startRank.
    /// </summary>
    protected FDictionary consumeRankDic = new FDictionary();
    public FDictionary ConsumeRankDic { get { return consumeRankDic; } }

    protected uint chargeRanking;
    public Action OnChargeRankInfo;
    public uint ChargeRanking { get { return chargeRanking; } set { chargeRanking = value; } }
    /// <summary>
    /// Keyed by startRank, filled the same way as consumeRankDic, and cleared when a recharge end
    /// time of 0 arrives.
    /// </summary>
    protected FDictionary chargeRankDic = new FDictionary();
    public FDictionary ChargeRankDic { get { return chargeRankDic; } }

    /// <summary>
    /// An end time of 0 clears limitBagDic and hides the gift bag window when it is open; Init also
    /// sets the end time back to 0.
    /// </summary>
    protected int limitBagStartTime;
    protected int limitBagEndTime;
    public Action OnLimitBagEndTimeEvent;
    public int LimitBagStartTime { get { return limitBagStartTime; } set { limitBagStartTime = value; } }
    public int LimitBagEndTime { get { return limitBagEndTime; } set { limitBagEndTime = value; } }
    public Action OnLimitBagDataEvent;
    protected FDictionary limitBagDic = new FDictionary();
    public FDictionary LimitBagDic { get { return limitBagDic; } }

    /// <summary>
    /// Holds the last firework packet as received; UnRegist sets it back to null, so readers have
    /// to handle null.
    /// </summary>
    public pt_act_firework_happy_d294 fireActData;
    public Action OnGetFireRevelryActData;
    public Action OnGetFireRevelryActDataResult;

    /// <summary>
    /// Holds the last diamond wheel packet; set to null by UnRegist like fireActData.
    /// </summary>
    public pt_act_diamond_sky_wheel_d296 dimondSkyWheelData;
    public Action OnGetDimondWheelDataEvent;
    /// <summary>
    /// Invoked with the id from the wheel response packet, cast to int.
    /// </summary>
    public Action<int> OnGetDimondSelectEvent;

    public int TotalConsumeStartTime;		//开始时间
    public int TotalConsumeEndTime;		//结束时间
    public int TotalConsumeDiamond;		//活动期间累计消费钻石
    /// <summary>
    /// Recomputed by RefreshTotalConsumeRedTip after every total-consume reply: true when at least
    /// one unreceived entry has a diamond threshold at or below TotalConsumeDiamond.
    /// </summary>
    public bool CanReceiveTotalConsumeTip = false;

    /// <summary>
    /// Set to true by RefreshTotalConsumeRedTip the first time a non-zero start time is seen; only
    /// Init, a start time of 0 or outside code set it back to false.
    /// </summary>
    public bool FirstTotalConsumeTip = false;	//玩家首次进入

    /// <summary>
    /// One-shot latch behind FirstTotalConsumeTip; RefreshTotalConsumeRedTip re-arms it whenever
    /// TotalConsumeStartTime is 0.
    /// </summary>
    private bool isFirstTotalAct = true;
    public Action OnTotalConsumeDataEvent;
    /// <summary>
    /// Keyed by TotalConsumeData.id; the reward reply looks entries up by the packet's sort value,
    /// so sort and id must share the same numbering.
    /// </summary>
    protected FDictionary totalConsumeDic = new FDictionary();	//重要奖励id=>实体

    public int LimitTimeLimitbuyStartTime;	//开始时间
    public int LimitTimeLimitbuyEndTime;	//结束时间
    public Action OnLimitTimeLimitbuyDataEvent;
    /// <summary>
    /// Keyed by LimittimeLimitbuyData.itemId and merged by each limited purchase reply.
    /// </summary>
    protected FDictionary limitTimeLimitbuyDic = new FDictionary();	//奖励id=>实体

    /// <summary>
    /// Set only by S2C_GotOperateActTime and never reset by Init; CurHasDoubleExpAct reads them
    /// together with the current server time.
    /// </summary>
    public int DoubleExpStartTime;
    public int DoubleExpEndTime;
    public Action OnDoubleExpEndTimeEvent;

    /// <summary>
    /// Filled and read the same way as the double-exp times, through CurHasRewardDoubleAct.
    /// </summary>
    public int RewardDoubleStartTime;
    public int RewardDoubleEndTime;
    public Action OnRewardDoubleEndTimeEvent;

    public FDictionary TotalConsumeDic { get { return totalConsumeDic; } }
    public FDictionary LimitTimeLimitbuyDic { get { return limitTimeLimitbuyDic; } }

    /// <summary>
    /// Always returns an initialised instance, but does not store it in GameCenter.gmActivityMng;
    /// the caller must do that.
    /// </summary>
    public static GMActivityMng CreateNew()
    {
        if (GameCenter.gmActivityMng == null)
        {
            // First creation: Init registers handlers and sends the opening requests right away.
            GMActivityMng gmSimpleAOICmp = new GMActivityMng();
            gmSimpleAOICmp.Init();
            return gmSimpleAOICmp;
        }
        else
        {
            // Init registers every handler again, so the matching UnRegist runs first; the same
            // object is returned, so references held elsewhere stay valid.
            GameCenter.gmActivityMng.UnRegist();
            GameCenter.gmActivityMng.Init();
            return GameCenter.gmActivityMng;
        }
    }


    /// <summary>
    /// Handlers are registered before any request goes out, so a reply cannot arrive before its
    /// handler exists. Treasure, consume and recharge times, the two rankings,
    /// TreasureCanGetItemId, the total-consume times and diamonds, the limited-purchase times and
    /// the double-exp and double-reward times are not reset here.
    /// </summary>
    protected void Init()
    {
        MsgHander.Regist((int)EFUNCTYPE_SMALL.EFUNCTYPE_SMALL_GETTREASUREACTIVITYTIME, S2C_GotTreasureActivityTime);
        MsgHander.Regist((int)EFUNCTYPE_SMALL.EFUNCTYPE_SMALL_CHECKTREASUREREWARDPREVIEW, S2C_CheckTreasureRewardPreview);
        MsgHander.Regist((int)EFUNCTYPE_SMALL.EFUNCTYPE_SMALL_GETTREASUREREWARD, S2C_GotTreasureReward);
        MsgHander.Regist((int)EFUNCTYPE_SMALL.EFUNCTYPE_SMALL_TREASUREACTIVITYTWO, S2C_TreasureActivityTwo);
        MsgHander.Regist((int)EFUNCTYPE_SMALL.EFUNCTYPE_SMALL_TREASUREACTIVITYTHREE, S2C_TreasureActivityThree);
        MsgHander.Regist((int)EFUNCTYPE_SMALL.EFUNCTYPE_SMALL_GETREASUREOPENTIMESMYSELF, S2C_GotMyselfOpenTreasureTime);
        MsgHander.Regist((int)EFUNCTYPE_SMALL.EFUNCTYPE_SMALL_GETCONSUMERANK, S2C_ConsumeRank);
        MsgHander.Regist((int)EFUNCTYPE_SMALL.EFUNCTYPE_SMALL_GETCHARGERANK, S2C_ChargeRank);
        MsgHander.Regist((int)EFUNCTYPE_SMALL.EFUNCTYPE_SMALL_GETCONSUMEACTIVITYTIME, S2C_GotConsumeActivityTime);
        MsgHander.Regist((int)EFUNCTYPE_SMALL.EFUNCTYPE_SMALL_GETCHARGEACTIVITYTIME, S2C_GotChargeActivityTime);
        MsgHander.Regist((int)EFUNCTYPE_SMALL.EFUNCTYPE_SMALL_TIMELIMITBAGTIME, S2C_GotTimeLimitBagTime);
        MsgHander.Regist((int)EFUNCTYPE_SMALL.EFUNCTYPE_SMALL_TIMELIMITBAGLIST, S2C_GetTimeLimitBagData);
        MsgHander.Regist((int)EFUNCTYPE_SMALL.EFUNCTYPE_SMALL_HHR_GETTIME, S2C_GotOperateActTime);
        MsgHander.Regist((int)EFUNCTYPE_SMALL.EFUNCTYPE_SMALL_HHR_CELEBRATION_INFO, S2C_FireRevelryActData);
        MsgHander.Regist((int)EFUNCTYPE_SMALL.EFUNCTYPE_SMALL_HHR_CELEBRATION_RESULT, S2C_GetTakePartFireActResult);
        MsgHander.Regist((int)EFUNCTYPE_SMALL.EFUNCTYPE_SMALL_DIAMOND_SKY_WHEEL, S2C_GetDimondSkyWheelData);
        MsgHander.Regist((int)EFUNCTYPE_SMALL.EFUNCTYPE_SMALL_DIAMOND_SKY_WHEEL_RESULT, S2C_GetDimondWheelSelect);
        MsgHander.Regist((int)EFUNCTYPE_SMALL.EFUNCTYPE_SMALL_LIMITLTIME_LIMITBUY_INFO, S2C_GotLimittimeLimitbuyData);
        MsgHander.Regist((int)EFUNCTYPE_SMALL.EFUNCTYPE_SMALL_TOTAL_CONSUME_INFO, S2C_GotTotalConsumeData);
        MsgHander.Regist((int)EFUNCTYPE_SMALL.EFUNCTYPE_MSG_REWARDINFO, S2C_GotTotalConsumeReward);
        MsgHander.Regist((int)EFUNCTYPE_SMALL.EFUNCTYPE_SMALL_TOTAL_CONSUME_UPDATE_1400, S2C_UpdateTotalConsumeDiamond);
        MsgHander.Regist((int)EFUNCTYPE_SMALL.EFUNCTYPE_SMALL_GRADE_EVALUATE, S2C_GotGradeEvaluate);

        // Dictionaries are cleared because the reply handlers only merge, and stale entries would
        // otherwise survive into the new session.
        MyselfOpenTreasureTime = 0;
        checkTreasureRewardDic.Clear();
        treasureTwoDic.Clear();
        treasureThreeItemDic.Clear();
        treasureThreeRankDic.Clear();
        consumeRankDic.Clear();
        chargeRankDic.Clear();
        LimitBagEndTime = 0;
        limitBagDic.Clear();
        totalConsumeDic.Clear();
        limitTimeLimitbuyDic.Clear();
        CanReceiveTotalConsumeTip = false;
        isFirstTotalAct = true;
        FirstTotalConsumeTip = false;

        // Only these opening requests are sent; activity three, own open times, the two rankings,
        // the gift bag list, total consumption, limited purchase and the double windows must be
        // asked for by callers through their C2S_ methods.
        C2S_RequestTreasureTimes();                                                //活动时间
        C2S_RequestCheckTreasureReward();                                 //奖励预览
        C2S_RequestTreasureTwo();                                                    //第二个活动
        C2S_RequestSpendRankTime();												//请求消费达人充值活动时间
        C2S_RequestChargeRankTime();

        C2S_RequestBagTime();
        C2S_GetFireActData();

        C2S_GetDimondWheelData();

    }

    /// <summary>
    /// Unhooks every handler that Init registered, using the same message types and methods, and
    /// drops the two stored packets; the dictionaries keep their contents until the next Init.
    /// </summary>
    protected void UnRegist()
    {
        MsgHander.UnRegist((int)EFUNCTYPE_SMALL.EFUNCTYPE_SMALL_GETTREASUREACTIVITYTIME, S2C_GotTreasureActivityTime);
        MsgHander.UnRegist((int)EFUNCTYPE_SMALL.EFUNCTYPE_SMALL_CHECKTREASUREREWARDPREVIEW, S2C_CheckTreasureRewardPreview);
        MsgHander.UnRegist((int)EFUNCTYPE_SMALL.EFUNCTYPE_SMALL_GETTREASUREREWARD, S2C_GotTreasureReward);
        MsgHander.UnRegist((int)EFUNCTYPE_SMALL.EFUNCTYPE_SMALL_TREASUREACTIVITYTWO, S2C_TreasureActivityTwo);
        MsgHander.UnRegist((int)EFUNCTYPE_SMALL.EFUNCTYPE_SMALL_TREASUREACTIVITYTHREE, S2C_TreasureActivityThree);
        MsgHander.UnRegist((int)EFUNCTYPE_SMALL.EFUNCTYPE_SMALL_GETREASUREOPENTIMESMYSELF, S2C_GotMyselfOpenTreasureTime);
        MsgHander.UnRegist((int)EFUNCTYPE_SMALL.EFUNCTYPE_SMALL_GETCONSUMERANK, S2C_ConsumeRank);
        MsgHander.UnRegist((int)EFUNCTYPE_SMALL.EFUNCTYPE_SMALL_GETCHARGERANK, S2C_ChargeRank);
        MsgHander.UnRegist((int)EFUNCTYPE_SMALL.EFUNCTYPE_SMALL_GETCONSUMEACTIVITYTIME, S2C_GotConsumeActivityTime);
        MsgHander.UnRegist((int)EFUNCTYPE_SMALL.EFUNCTYPE_SMALL_GETCHARGEACTIVITYTIME, S2C_GotChargeActivityTime);
        MsgHander.UnRegist((int)EFUNCTYPE_SMALL.EFUNCTYPE_SMALL_TIMELIMITBAGTIME, S2C_GotTimeLimitBagTime);
        MsgHander.UnRegist((int)EFUNCTYPE_SMALL.EFUNCTYPE_SMALL_TIMELIMITBAGLIST, S2C_GetTimeLimitBagData);
        MsgHander.UnRegist((int)EFUNCTYPE_SMALL.EFUNCTYPE_SMALL_HHR_GETTIME, S2C_GotOperateActTime);
        MsgHander.UnRegist((int)EFUNCTYPE_SMALL.EFUNCTYPE_SMALL_HHR_CELEBRATION_INFO, S2C_FireRevelryActData);
        MsgHander.UnRegist((int)EFUNCTYPE_SMALL.EFUNCTYPE_SMALL_HHR_CELEBRATION_RESULT, S2C_GetTakePartFireActResult);
        MsgHander.UnRegist((int)EFUNCTYPE_SMALL.EFUNCTYPE_SMALL_DIAMOND_SKY_WHEEL, S2C_GetDimondSkyWheelData);
        MsgHander.UnRegist((int)EFUNCTYPE_SMALL.EFUNCTYPE_SMALL_DIAMOND_SKY_WHEEL_RESULT, S2C_GetDimondWheelSelect);
        MsgHander.UnRegist((int)EFUNCTYPE_SMALL.EFUNCTYPE_SMALL_LIMITLTIME_LIMITBUY_INFO, S2C_GotLimittimeLimitbuyData);
        MsgHander.UnRegist((int)EFUNCTYPE_SMALL.EFUNCTYPE_SMALL_TOTAL_CONSUME_INFO, S2C_GotTotalConsumeData);
        MsgHander.UnRegist((int)EFUNCTYPE_SMALL.EFUNCTYPE_MSG_REWARDINFO, S2C_GotTotalConsumeReward);
        MsgHander.UnRegist((int)EFUNCTYPE_SMALL.EFUNCTYPE_SMALL_TOTAL_CONSUME_UPDATE_1400, S2C_UpdateTotalConsumeDiamond);
        MsgHander.UnRegist((int)EFUNCTYPE_SMALL.EFUNCTYPE_SMALL_GRADE_EVALUATE, S2C_GotGradeEvaluate);

        fireActData = null;


        dimondSkyWheelData = null;
    }

    /// <summary>
    /// Start and end times are always overwritten. An end time of 0 also empties the reward
    /// preview, both activity-two and activity-three caches and the open count, while
    /// TreasureCanGetItemId and the last reward list are kept.
    /// </summary>
    protected void S2C_GotTreasureActivityTime(st.net.NetBase.Pt _info)//随机宝箱时间返回
    {
        pt_treasure_activity_time_d404 info = _info as pt_treasure_activity_time_d404;

        if (info != null)
        {
            TreasureStartTime = (int)info.start_time;
            TreasureEndTime = (int)info.end_time;
            if (TreasureEndTime == 0)
            {
                checkTreasureRewardDic.Clear();
                treasureTwoDic.Clear();
                treasureThreeRankDic.Clear();
                treasureThreeItemDic.Clear();
                MyselfOpenTreasureTime = 0;
            }

            if (OnTreasureActivityTimeEvent != null)
            {
                OnTreasureActivityTimeEvent();
            }
        }
    }

    /// <summary>
    /// Example of the merge: with ids 1 and 2 stored and a packet holding 2 and 3, the result is 1
    /// (old), 2 (replaced) and 3 (added); an empty packet list changes nothing but still raises the
    /// event.
    /// </summary>
    protected void S2C_CheckTreasureRewardPreview(st.net.NetBase.Pt _info)//随机宝箱奖励预览
    {
        pt_treasure_all_rewards_d407 info = _info as pt_treasure_all_rewards_d407;

        if (info != null)
        {
            TreasureCanGetItemId = (int)info.out_of_item_type;

            for (int i = 0; i < info.treasure_rewards_info.Count; i++)
            {
                GMTreasureActiveOneData data = new GMTreasureActiveOneData(info.treasure_rewards_info[i]);
                if (!checkTreasureRewardDic.ContainsKey(data.treasureRewardId))
                {
                    checkTreasureRewardDic.Add(data.treasureRewardId, data);
                }
                else
                {
                    checkTreasureRewardDic[data.treasureRewardId] = data;
                }
            }

            if (OnCheckTreasureRewardInfo != null)
            {
                OnCheckTreasureRewardInfo();
            }
        }
    }

    /// <summary>
    /// Builds preview EquipmentInfo objects from each reward type and count, shows them through the
    /// play stage, and then raises OnReceiveTreasureRewardInfo.
    /// </summary>
    protected void S2C_GotTreasureReward(st.net.NetBase.Pt _info)						//抽取随机宝箱奖励
    {
        pt_treasure_rewards_d405 info = _info as pt_treasure_rewards_d405;

        if (info != null)
        {
            receiveTreasureRewardList.Clear();
            for (int i = 0; i < info.treasure_rewards_info.Count; i++)
            {
                int iResourceId = (int)info.treasure_rewards_info[i].treasure_rewards_type;
                int iResourceNum = (int)info.treasure_rewards_info[i].treasure_rewards_num;
                EquipmentInfo equip = new EquipmentInfo(iResourceId, iResourceNum, EquipmentBelongTo.PREVIEW);
                if (equip != null)
                {
                    receiveTreasureRewardList.Add(equip);
                }
            }

            // gifttype is set before the stage is asked to show the rewards. Outside a
            // PlayGameStage no reward display happens, but the event still fires.
            GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;
            PlayGameStage stage = GameCenter.curGameStage as PlayGameStage;
            if (stage != null)
            {
                stage.RandomBoxReward(receiveTreasureRewardList);
            }

            if (OnReceiveTreasureRewardInfo != null)
            {
                OnReceiveTreasureRewardInfo();
            }
        }
    }

    /// <summary>
    /// Overwrites the stored open count with the reply's times value and notifies listeners.
    /// </summary>
    protected void S2C_GotMyselfOpenTreasureTime(st.net.NetBase.Pt _info)				//返回已开启随机宝箱次数
    {
        pt_treasure_times_d408 info = _info as pt_treasure_times_d408;

        if (info != null)
        {
            MyselfOpenTreasureTime = (int)info.times;

            if (OnTreasureOpenTimesMyselfEvent != null)
            {
                OnTreasureOpenTimesMyselfEvent();
            }
        }
    }

    /// <summary>
    /// Merges activity-two entries by treasureTwoId; entries missing from the reply are kept.
    /// </summary>
    protected void S2C_TreasureActivityTwo(st.net.NetBase.Pt _info)//三个随机宝箱奖励的列表（活动2）
    {
        pt_all_people_info_d403 info = _info as pt_all_people_info_d403;

        if (info != null)
        {
            for (int i = 0; i < info.all_people_info.Count; i++)
            {
                GMTreasureActiveTwoData data = new GMTreasureActiveTwoData(info.all_people_info[i]);
                if (!treasureTwoDic.ContainsKey(data.treasureTwoId))
                {
                    treasureTwoDic.Add(data.treasureTwoId, data);
                }
                else
                {
                    treasureTwoDic[data.treasureTwoId] = data;
                }
            }

            if (OnTreasureActivityTwoInfo != null)
            {
                OnTreasureActivityTwoInfo();
            }
        }
    }

    /// <summary>
    /// Merges two lists from one packet, items by reward id and ranking rows by rank id, and raises
    /// a single event once both are done.
    /// </summary>
    protected void S2C_TreasureActivityThree(st.net.NetBase.Pt _info)	//三个随机宝箱奖励的列表(活动3)
    {
        pt_extreme_luxury_gift_d406 info = _info as pt_extreme_luxury_gift_d406;

        if (info != null)
        {
            for (int i = 0; i < info.extreme_luxury_gift_info.Count; i++)
            {
                GMTreasureActiveThreeData data = new GMTreasureActiveThreeData(info.extreme_luxury_gift_info[i]);
                if (!treasureThreeItemDic.ContainsKey(data.treasureThreeRewardId))
                {
                    treasureThreeItemDic.Add(data.treasureThreeRewardId, data);
                }
                else
                {
                    treasureThreeItemDic[data.treasureThreeRewardId] = data;
                }
            }

            for (int i = 0; i < info.extreme_ranklist.Count; i++)
            {
                GMTreasureActiveThreeData data = new GMTreasureActiveThreeData(info.extreme_ranklist[i]);
                if (!treasureThreeRankDic.ContainsKey(data.treasureThreeRankId))
                {
                    treasureThreeRankDic.Add(data.treasureThreeRankId, data);
                }
                else
                {
                    treasureThreeRankDic[data.treasureThreeRankId] = data;
                }
            }

            if (OnTreasureActivityThreeInfo != null)
            {
                OnTreasureActivityThreeInfo();
            }
        }
    }

    /// <summary>
    /// An end time of 0 clears only consumeRankDic; ConsumeRanking keeps its last value.
    /// </summary>
    protected void S2C_GotConsumeActivityTime(st.net.NetBase.Pt _info)				//返回消费达人活动时间
    {
        pt_rank_consume_activity_time_d40b info = _info as pt_rank_consume_activity_time_d40b;

        if (info != null)
        {
            ConsumeStartTime = (int)info.start_time;
            ConsumeEndTime = (int)info.end_time;
            if (ConsumeEndTime == 0)
            {
                consumeRankDic.Clear();
            }

            if (OnConsumeActivityTimeEvent != null)
            {
                OnConsumeActivityTimeEvent();
            }
        }
    }

    /// <summary>
    /// Stores the player's own rank, then merges the ranking rows by startRank.
    /// </summary>
    protected void S2C_ConsumeRank(st.net.NetBase.Pt _info)											//返回消费达人排行
    {
        pt_consume_rank_info_d409 info = _info as pt_consume_rank_info_d409;

        if (info != null)
        {
            ConsumeRanking = info.rank;

            for (int i = 0; i < info.consume_rank_list.Count; i++)
            {
                GMConsumeRankData data = new GMConsumeRankData(info.consume_rank_list[i]);
                if (!consumeRankDic.ContainsKey(data.startRank))
                {
                    consumeRankDic.Add(data.startRank, data);
                }
                else
                {
                    consumeRankDic[data.startRank] = data;
                }
            }

            if (OnConsumeRankInfo != null)
            {
                OnConsumeRankInfo();
            }
        }
    }

    /// <summary>
    /// An end time of 0 clears chargeRankDic but leaves ChargeRanking unchanged.
    /// </summary>
    protected void S2C_GotChargeActivityTime(st.net.NetBase.Pt _info)		//返回充值达人活动时间
    {
        pt_rank_recharge_activity_time_d40c info = _info as pt_rank_recharge_activity_time_d40c;

        if (info != null)
        {
            RechargeStartTime = (int)info.start_time;
            RechargeEndTime = (int)info.end_time;
            if (RechargeEndTime == 0)
            {
                chargeRankDic.Clear();
            }

            if (OnRechargeActivityTimeEvent != null)
            {
                OnRechargeActivityTimeEvent();
            }
        }
    }

    /// <summary>
    /// Same flow as the consume ranking: own rank first, then rows merged by startRank.
    /// </summary>
    protected void S2C_ChargeRank(st.net.NetBase.Pt _info)							//返回充值达人排行
    {
        pt_recharge_rank_info_d40a info = _info as pt_recharge_rank_info_d40a;

        if (info != null)
        {
            ChargeRanking = info.rank;

            for (int i = 0; i < info.recharge_rank_list.Count; i++)
            {
                GMChargeRankData data = new GMChargeRankData(info.recharge_rank_list[i]);
                if (!chargeRankDic.ContainsKey(data.startRank))
                {
                    chargeRankDic.Add(data.startRank, data);
                }
                else
                {
                    chargeRankDic[data.startRank] = data;
                }
            }

            if (OnChargeRankInfo != null)
            {
                OnChargeRankInfo();
            }
        }
    }


    /// <summary>
    /// An end time of 0 empties the bag list and hides the gift bag window before listeners are
    /// notified.
    /// </summary>
    protected void S2C_GotTimeLimitBagTime(st.net.NetBase.Pt _info)							//返回限时礼包礼包时间
    {
        pt_flash_gift_bag_time_d536 info = _info as pt_flash_gift_bag_time_d536;

        if (info != null)
        {
            LimitBagStartTime = (int)info.start_time;
            LimitBagEndTime = (int)info.end_time;
            if (LimitBagEndTime == 0)
            {
                limitBagDic.Clear();

                // HideGUI is called only when GetGui finds the window, so a closed window is left
                // alone.
                if (GameCenter.uIMng.GetGui<TimeLimitBagWnd>() != null)
                    GameCenter.uIMng.HideGUI(GUIType.TIMELIMITBAG);
            }

            if (OnLimitBagEndTimeEvent != null)
            {
                OnLimitBagEndTimeEvent();
            }
        }
    }

    /// <summary>
    /// Merges gift bags by bagId; a bag missing from a later list stays in limitBagDic until an end
    /// time of 0 or Init.
    /// </summary>
    protected void S2C_GetTimeLimitBagData(st.net.NetBase.Pt info)							//返回限时礼包礼包列表
    {
        pt_flash_gift_bag_info_d535 _info = info as pt_flash_gift_bag_info_d535;

        if (_info != null)
        {
            for (int i = 0; i < _info.flash_gift_bag_list.Count; i++)
            {
                TimeLimitBagData data = new TimeLimitBagData(_info.flash_gift_bag_list[i]);
                if (!limitBagDic.ContainsKey(data.bagId))
                {
                    limitBagDic.Add(data.bagId, data);
                }
                else
                {
                    limitBagDic[data.bagId] = data;
                }
            }

            if (OnLimitBagDataEvent != null)
            {
                OnLimitBagDataEvent();
            }
        }
    }

    /// <summary>
    /// Every request sends one action code and returns at once; the result only shows up later
    /// through the registered reply handler and its event.
    /// </summary>
    public void C2S_RequestTreasureTimes()												//请求随机宝箱时间
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)EActionType.EACTIONTYPE_TREASURE_ACTIVITY_TIME });
    }

    public void C2S_RequestTreasureOpenTimesMyself()						//请求开启随机宝箱次数
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)EActionType.EACTIONTYPE_GET_REASURE_OPEN_TIMES_MYSELF });
    }

    public void C2S_RequestCheckTreasureReward()									//请求奖励预览
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)EActionType.EACTIONTYPE_CHECK_TREASURE_REWARD_PREVIEW });
    }

    /// <summary>
    /// Checks diamonds first, then free bag slots, and sends only when both pass. Example:
    /// BagSumNum 100 and BagItemNum 97 leave 3 free slots, so a _latticeNum of 4 sends a bag
    /// expansion request instead and returns.
    /// </summary>
    public void C2S_RequestUseTreasure(int _id, int _diamond, int _latticeNum)		//请求抽取随机宝箱
    {
        if (_diamond > GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount)
        {
            
            // Client message 137 gets two callbacks: confirming opens the recharge window, and
            // cancelling does nothing.
            GameCenter.messageMng.AddClientMsg(137
                , (object[] a) => {
                    GameCenter.uIMng.SwitchToUI(GUIType.NEWRECHARGEWND,SubGUIType.RECHARGE,GUIType.NONE);
				}
			, (object[] a) => { 
			});
			
			return;
        }

        if (_latticeNum > GameCenter.inventoryMng.BagSumNum - GameCenter.inventoryMng.BagItemNum)
        {
            GameCenter.inventoryMng.C2S_ExpandBagForRandomChest();
            return;
        }

        // _id is widened to ulong; a negative int would become a very large value after the
        // unchecked conversion.
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = (int)EActionType.EACTIONTYPE_GET_TREASURE_REWARD, data = (ulong)_id });
    }

    public void C2S_RequestTreasureTwo()					//请求活动2(随机宝箱)
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)EActionType.EACTIONTYPE_TREASURE_ACTIVITY_TWO });
    }

    /// <summary>
    /// Returns without sending when JugeBagIsEnough reports false for the given reward list; any
    /// message shown to the player is left to that call.
    /// </summary>
    public void C2S_RequestreceiveTreasureTwo(int _id, List<EquipmentInfo> list)	//请求领取活动2(随机宝箱)奖励
    {
        if (!GameCenter.inventoryMng.JugeBagIsEnough(list))
        {
            return;
        }
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = (int)EActionType.EACTIONTYPE_GET_TREASURE_ACTIVITY_TWO_REWARD, data = (ulong)_id });
    }

    public void C2S_RequestTreasureThree()					//请求活动3(随机宝箱)
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)EActionType.EACTIONTYPE_TREASURE_ACTIVITY_THREE });
    }

    public void C2S_RequestSpendRankTime()					//请求消费达人活动时间
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)EActionType.EACTIONTYPE_RANK_CONSUME_TIME });
    }

    public void C2S_RequestSpendRank()						//请求消费达人活动消费排行
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)EActionType.EACTIONTYPE_GET_CONSUME_RANK });
    }

    public void C2S_RequestChargeRankTime()					//请求充值达人活动时间
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)EActionType.EACTIONTYPE_RANK_CHARGE_TIME });
    }

    public void C2S_RequestChargeRank()						//请求充值达人活动充值排行
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)EActionType.EACTIONTYPE_GET_CHARGE_RANK });
    }

    public void C2S_RequestBagTime()							//请求限时礼包时间
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)EActionType.EACTIONTYPE_GET_TIMELIMITBAGTIME });
    }

    public void C2S_RequestTimeLimitData()						//请求限时礼包物品列表
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)EActionType.EACTIONTYPE_GET_TIMELIMITBAGLIST });
    }

    /// <summary>
    /// The uint id goes into data without any client-side check of diamonds or bag space.
    /// </summary>
    public void C2S_RequestBugLimitBag(uint _id)					//请求限时礼包礼包购买
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = (int)EActionType.EACTIONTYPE_GET_TIMELIMITBAGBUY, data = _id });
    }

    /// <summary>
    /// Stores the whole packet rather than copying fields, so listeners read fireActData directly.
    /// </summary>
    public void S2C_FireRevelryActData(st.net.NetBase.Pt _pt)
    {
        pt_act_firework_happy_d294 pt = _pt as pt_act_firework_happy_d294;
        if (pt != null)
        {
            fireActData = pt;
            if (OnGetFireRevelryActData != null)
            {
                OnGetFireRevelryActData();
            }
        }
    }
    /// <summary>
    /// Only the packet type is checked; none of its fields are read here, and the listener gets no
    /// arguments.
    /// </summary>
    public void S2C_GetTakePartFireActResult(st.net.NetBase.Pt _pt)
    {

        pt_act_firework_happy_result_d295 pt = _pt as pt_act_firework_happy_result_d295;
        if (pt != null)
        {
            if (OnGetFireRevelryActDataResult != null)
            {
                OnGetFireRevelryActDataResult();
            }
        
        }
    }
    //----节日烟花
    public void C2S_GetFireActData()
    {
        // Uses the raw action code 157 instead of an EActionType member; C2S_TakePartFireAct sends
        // 158 the same way.
        NetMsgMng.SendMsg(new pt_action_d002() { action = 157 });
    }
    public void C2S_TakePartFireAct()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 158 });
    }

    /// <summary>
    /// Keeps the whole wheel packet in dimondSkyWheelData before raising OnGetDimondWheelDataEvent.
    /// </summary>
    public void S2C_GetDimondSkyWheelData(st.net.NetBase.Pt _pt)
    {
        pt_act_diamond_sky_wheel_d296 pt = _pt as pt_act_diamond_sky_wheel_d296;
        if (pt != null)
        {
            dimondSkyWheelData = pt;
            if (OnGetDimondWheelDataEvent != null)
            {
                OnGetDimondWheelDataEvent();
            }
        }
    }
    /// <summary>
    /// Stores nothing; the selected id is passed straight to the listener.
    /// </summary>
    public void S2C_GetDimondWheelSelect(st.net.NetBase.Pt _pt)
    {

        pt_act_diamond_sky_wheel_response_d297 pt = _pt as pt_act_diamond_sky_wheel_response_d297;
        if (pt != null)
        {
            if (OnGetDimondSelectEvent != null)
            {
                OnGetDimondSelectEvent((int)pt.id);
            }

        }
    }
    //--钻石盛典
    public void C2S_GetDimondWheelData()
    {


        // Raw action code 159; the start and reward requests below send 160 and 161.
        NetMsgMng.SendMsg(new pt_action_d002() { action = 159 });

    }
    public void C2S_GetStartDimondWheel()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 160 });
    }
    public void C2S_GetDimondWheelReward()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 161 });
    }

    //-------------------------------------限时活动---------------------------------------------

    protected void S2C_GotOperateActTime(st.net.NetBase.Pt _info) //运营活动
    {
        // Only the double-exp and double-reward sorts are handled; any other sort value is ignored
        // without raising an event.
        pt_activity_time_com_d293 info = _info as pt_activity_time_com_d293;
        if (info != null)
        {
            switch (info.sort)
            {
                case (int)EM_ACT_TYPE.OA_TIME_DOUBLE_EXP:
                    DoubleExpStartTime = (int)info.start_time;
                    DoubleExpEndTime = (int)info.end_time;
                    if (OnDoubleExpEndTimeEvent != null)
                    {
                        OnDoubleExpEndTimeEvent();
                    }
                    break;
                case (int)EM_ACT_TYPE.OA_TIME_DOUBLE_REWARD:
                    RewardDoubleStartTime = (int)info.start_time;
                    RewardDoubleEndTime = (int)info.end_time;
                    if (OnRewardDoubleEndTimeEvent != null)
                    {
                        OnRewardDoubleEndTimeEvent();
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Half-open window check. Example: start 1000 and end 2000 give true for CurTime 1000 and 1999
    /// and false for 2000; with both times still at 0 it is always false.
    /// </summary>
    public bool CurHasDoubleExpAct()
    {
        return DoubleExpStartTime <= GameCenter.mainPlayerMng.CurTime && GameCenter.mainPlayerMng.CurTime < DoubleExpEndTime;
    }

    /// <summary>
    /// Same half-open test as CurHasDoubleExpAct, applied to the double-reward times.
    /// </summary>
    public bool CurHasRewardDoubleAct()
    {
        return RewardDoubleStartTime <= GameCenter.mainPlayerMng.CurTime && GameCenter.mainPlayerMng.CurTime < RewardDoubleEndTime;
    }

    //返回消费活动页面信息
    protected void S2C_GotTotalConsumeData(st.net.NetBase.Pt _info)
    {
        // Overwrites the times and the diamond total, merges the entries by id, and recomputes the
        // red-tip flags before the event so listeners read updated values.
        pt_act_accumulate_consume_d299 info = _info as pt_act_accumulate_consume_d299;

        if (info != null)
        {
            TotalConsumeStartTime = (int)info.start_time;
            TotalConsumeEndTime = (int)info.end_time;
            TotalConsumeDiamond = (int)info.consume_num;
            for (int i = 0; i < info.infos.Count; i++)
            {
                TotalConsumeData data = new TotalConsumeData(info.infos[i]);
                if (!totalConsumeDic.ContainsKey(data.id))
                {
                    totalConsumeDic.Add(data.id, data);
                }
                else
                {
                    totalConsumeDic[data.id] = data;
                }
            }

            RefreshTotalConsumeRedTip();
            if (OnTotalConsumeDataEvent != null)
                OnTotalConsumeDataEvent();
        }
    }

    //返回消费活动奖励领取结果
    protected void S2C_GotTotalConsumeReward(st.net.NetBase.Pt _info)
    {
        // Looks the entry up by sort and replaces it with a new TotalConsumeData that keeps the
        // same id, diamond threshold and reward list with 1 as the second argument. An unknown
        // sort changes nothing, but the tip refresh and the event still run.
        pt_act_accumulate_consume_reward_d29a info = _info as pt_act_accumulate_consume_reward_d29a;

        if (info != null)
        {
            if (totalConsumeDic.ContainsKey((int)info.sort))
            {
                TotalConsumeData data = totalConsumeDic[(int)info.sort] as TotalConsumeData;
                if (data != null)
                {
                    TotalConsumeData newData = new TotalConsumeData(data.id, 1, data.diamond, data.rewardItemList);
                    totalConsumeDic[data.id] = newData;
                    GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;
                    PlayGameStage stage = GameCenter.curGameStage as PlayGameStage;
                    if (stage != null)
                    {
                        stage.RandomBoxReward(data.rewardItemList);
                    }
                }
            }

            RefreshTotalConsumeRedTip();
            if (OnTotalConsumeDataEvent != null)
                OnTotalConsumeDataEvent();
        }
    }

    //返回消费活动总钻石数据
    protected void S2C_UpdateTotalConsumeDiamond(st.net.NetBase.Pt _info)
    {
        // Changes only the diamond total; the entries and times stay as they are, but the tip is
        // recomputed because thresholds may now be reached.
        pt_act_accumulate_consume_update_d29b info = _info as pt_act_accumulate_consume_update_d29b;

        if (info != null)
        {
            TotalConsumeDiamond = (int)info.consume_num;
            RefreshTotalConsumeRedTip();
            if (OnTotalConsumeDataEvent != null)
                OnTotalConsumeDataEvent();
        }
    }

    //返回当前活动页面信息
    protected void S2C_GotLimittimeLimitbuyData(st.net.NetBase.Pt _info)
    {
        // Overwrites both times and merges the entries by itemId; this handler runs no tip logic.
        pt_act_limited_purchase_d298 info = _info as pt_act_limited_purchase_d298;

        if (info != null)
        {
            LimitTimeLimitbuyStartTime = (int)info.start_time;
            LimitTimeLimitbuyEndTime = (int)info.end_time;
            for (int i = 0; i < info.infos.Count; i++)
            {
                LimittimeLimitbuyData data = new LimittimeLimitbuyData(info.infos[i]);
                if (!limitTimeLimitbuyDic.ContainsKey(data.itemId))
                {
                    limitTimeLimitbuyDic.Add(data.itemId, data);
                }
                else
                {
                    limitTimeLimitbuyDic[data.itemId] = data;
                }
            }

            if (OnLimitTimeLimitbuyDataEvent != null)
                OnLimitTimeLimitbuyDataEvent();
        }
    }

    /// <summary>
    /// The total-consume, limited-purchase and double-window requests below are never sent by Init;
    /// UI code has to call them.
    /// </summary>
    public void C2S_AskTotalConsumeInfo()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)EActionType.EACTIONTYPE_GET_TOTAL_CONSUME_INFO });
    }

    public void C2S_AskTotalConsumeReward(int id)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = (int)EActionType.EACTIONTYPE_GET_TOTAL_CONSUME_REWARD, data = (ulong)id });
    }

    public void C2S_AskLilittimeLimitbuyInfo()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)EActionType.EACTIONTYPE_GET_LIMITLTIME_LIMITBUY_INFO });
    }

    public void C2S_AskBuyLilittimeLimitbuyItems(int id)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = (int)EActionType.EACTIONTYPE_BUY_LIMITLTIME_LIMITBUY_ITEM, data = (ulong)id });
    }

    public void C2S_AskDoubleExpInfo()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)EActionType.EACTIONTYPE_OA_DOUBLE_EXP_INFO });
    }

    public void C2S_AskRewardDoubleInfo()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)EActionType.EACTIONTYPE_OA_DOUBLE_REWARD_INFO });
    }

    /// <summary>
    /// Example: TotalConsumeDiamond 500 with entries at 300 (received), 500 (not received) and 1000
    /// gives CanReceiveTotalConsumeTip true from the 500 entry. A start time of 0 clears both tips
    /// and re-arms the first-visit latch.
    /// </summary>
    private void RefreshTotalConsumeRedTip()
    {
        CanReceiveTotalConsumeTip = false;
        if (TotalConsumeStartTime == 0)
        {
            FirstTotalConsumeTip = false;
            isFirstTotalAct = true;
        }
        else
        {
            if (isFirstTotalAct)
            {
                FirstTotalConsumeTip = true;
                isFirstTotalAct = false;
            }
            // The loop only reads the dictionary, so iterating its keys while indexing the same
            // object is fine.
            foreach (var key in TotalConsumeDic.Keys)
            {
                TotalConsumeData data = totalConsumeDic[key] as TotalConsumeData;
                if (data != null)
                {
                    if (!data.hasReceive && TotalConsumeDiamond >= data.diamond)
                        CanReceiveTotalConsumeTip = true;
                }
            }
        }
    }

    /// <summary>
    /// Opens the grade window only when it is not already shown; the packet's contents are not
    /// read.
    /// </summary>
    protected void S2C_GotGradeEvaluate(st.net.NetBase.Pt _info)
    {
        pt_comment_d29e info = _info as pt_comment_d29e;
        if (info != null && GameCenter.uIMng.GetGui<GradeActivtyWnd>() == null)
        {
            GameCenter.uIMng.SwitchToUI(GUIType.GRADEACTIVTY, GUIType.NONE);
        }
    }

    /// <summary>
    /// Asks the server for the grade prompt; a reply reaches S2C_GotGradeEvaluate.
    /// </summary>
    public void C2S_AskGrade()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)EActionType.EACTIONTYPE_GRADE });
    }
}
