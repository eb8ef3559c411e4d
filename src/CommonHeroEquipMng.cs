/*
 * Tracks time-limited welfare rewards for hero star awakening, combat power and equipment
 * upgrades. Init loads every configured reward into the info lists and registers the server
 * handlers. Each handler that accepts its message replaces or trims a claimable-id list, raises
 * its specific action and ends by raising HeroEquipGsRedPiontEvent. C2S methods send the requests
 * whose replies arrive through those handlers, and UpdateFirstRewardCanGet matches the sorted info
 * lists against the claimable ids.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

/// <summary>
/// 福利里的限时奖励：英雄觉醒(星级)奖励、战力奖励、装备提升奖励的可领取列表与活动剩余时间
/// </summary>
public class CommonHeroEquipMng
{
    /// <summary>英雄觉醒奖励(配置表里的所有奖励)</summary>
    public List<HeroAwakeRewardInfo> heroAwakeInfoList = new List<HeroAwakeRewardInfo>();
    /// <summary>战力奖励(配置表里的所有奖励)</summary>
    public List<GSRewardInfo> gsRewardInfoList = new List<GSRewardInfo>();

    /// <summary>可领取的英雄觉醒奖励ID</summary>
    public List<int> HeroAwakeRedPoint = new List<int>();
    /// <summary>可领取的装备提升奖励ID</summary>
    public List<int> EquipImpRedPoint = new List<int>();
    /// <summary>可领取的战力奖励ID</summary>
    public List<int> GsImpRedPoint = new List<int>();

    /// <summary>活动结束的时间(Time.realtimeSinceStartup)</summary>
    protected float activitiesEndTime = 0;
    /// <summary>
    /// 限时活动的剩余秒数
    /// </summary>
    public int ActivitiesTimes
    {
        // Counts down from the stored end time and never goes below zero. For example, 3600 s
        // received at 100 s reads 2700 at 1000 s, and the initial end time of 0 reads as 0.
        get { return Mathf.Max(0, (int)(activitiesEndTime - Time.realtimeSinceStartup)); }
    }

    public Action OnHeroAwakeUpdate;
    public Action OnReceiveHeroUpdate;
    public Action OnGSRewardUpdate;
    public Action OnReceiveGSUpdate;
    /// <summary>三种奖励的红点变化</summary>
    public Action HeroEquipGsRedPiontEvent;

    /// <summary>
    /// Builds and returns a new manager when none is attached; otherwise resets the attached one in
    /// place and returns it.
    /// </summary>
    public static CommonHeroEquipMng CreateNew(MainPlayerMng _main)
    {
        if (_main.commonHeroEquipMng == null)
        {
            CommonHeroEquipMng mng = new CommonHeroEquipMng();
            mng.Init(_main);
            return mng;
        }
        // UnRegist empties the lists first, because Init appends to them and would otherwise add
        // every configured reward a second time.
        _main.commonHeroEquipMng.UnRegist();
        _main.commonHeroEquipMng.Init(_main);
        return _main.commonHeroEquipMng;
    }

    protected void Init(MainPlayerMng _main)
    {
        MsgHander.Regist(0xD16A, S2C_HeroStarRewards);//可领取的英雄觉醒奖励
        MsgHander.Regist(0xD16B, S2C_GsRewards);//可领取的战力奖励
        MsgHander.Regist(0xD16C, S2C_ReceiveSucceed);//领取成功
        MsgHander.Regist(0xD257, S2C_ActivitiesTime);//活动剩余时间
        // With no player info the profession is 0, so the drop filter keeps only the rows whose
        // first profession is 0.
        int prof = _main.MainPlayerInfo == null ? 0 : _main.MainPlayerInfo.Prof;
        // Every row of both config tables becomes an entry; only the red point lists decide which
        // entries are claimable.
        foreach (HeroStarRewardRef item in ConfigMng.Instance.GetHeroStarRewardRefTable().Values)
        {
            heroAwakeInfoList.Add(new HeroAwakeRewardInfo(item, prof));
        }
        foreach (GSRewardRef item in ConfigMng.Instance.GetGSRewardRefTable().Values)
        {
            gsRewardInfoList.Add(new GSRewardInfo(item, prof));
        }
    }

    /// <summary>
    /// Undoes Init: it drops the four handlers, empties every list and resets the end time, so
    /// ActivitiesTimes reads 0.
    /// </summary>
    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD16A, S2C_HeroStarRewards);
        MsgHander.UnRegist(0xD16B, S2C_GsRewards);
        MsgHander.UnRegist(0xD16C, S2C_ReceiveSucceed);
        MsgHander.UnRegist(0xD257, S2C_ActivitiesTime);
        heroAwakeInfoList.Clear();
        gsRewardInfoList.Clear();
        HeroAwakeRedPoint.Clear();
        EquipImpRedPoint.Clear();
        GsImpRedPoint.Clear();
        activitiesEndTime = 0;
    }

    #region S2C
    protected void S2C_HeroStarRewards(Pt _pt)
    {
        pt_entourage_star_rewards_d16a msg = _pt as pt_entourage_star_rewards_d16a;
        if (msg == null) return;
        // The message carries the whole claimable set, so the list is cleared and refilled rather
        // than merged.
        HeroAwakeRedPoint.Clear();
        for (int i = 0; i < msg.entourage_star_rewards_list.Count; i++)
        {
            HeroAwakeRedPoint.Add((int)msg.entourage_star_rewards_list[i].star_rewards_id);
        }
        if (OnHeroAwakeUpdate != null) OnHeroAwakeUpdate();
        if (HeroEquipGsRedPiontEvent != null) HeroEquipGsRedPiontEvent();
    }

    protected void S2C_GsRewards(Pt _pt)
    {
        pt_equip_rewards_d16b msg = _pt as pt_equip_rewards_d16b;
        if (msg == null) return;
        // Replaced wholesale as well, in the same way as the hero list.
        GsImpRedPoint.Clear();
        for (int i = 0; i < msg.equip_rewards_list.Count; i++)
        {
            GsImpRedPoint.Add((int)msg.equip_rewards_list[i].equip_rewards_id);
        }
        if (OnGSRewardUpdate != null) OnGSRewardUpdate();
        if (HeroEquipGsRedPiontEvent != null) HeroEquipGsRedPiontEvent();
    }

    /// <summary>
    /// 领取成功：sort为奖励的RewardSystemType，id为奖励ID
    /// </summary>
    protected void S2C_ReceiveSucceed(Pt _pt)
    {
        pt_equip_and_entourage_succeed_d16c msg = _pt as pt_equip_and_entourage_succeed_d16c;
        if (msg == null) return;
        // Remove drops one occurrence of the id. An unmatched sort changes no list but still
        // raises the shared red point event below.
        switch ((RewardSystemType)msg.sort)
        {
            case RewardSystemType.HeroAwake:
                HeroAwakeRedPoint.Remove((int)msg.id);
                if (OnReceiveHeroUpdate != null) OnReceiveHeroUpdate();
                break;
            case RewardSystemType.EquipImp:
                // An equipment claim raises no specific action, only the shared event.
                EquipImpRedPoint.Remove((int)msg.id);
                break;
            case RewardSystemType.Gs:
                GsImpRedPoint.Remove((int)msg.id);
                if (OnReceiveGSUpdate != null) OnReceiveGSUpdate();
                break;
        }
        if (HeroEquipGsRedPiontEvent != null) HeroEquipGsRedPiontEvent();
    }

    protected void S2C_ActivitiesTime(Pt _pt)
    {
        pt_open_svr_time_limit_d257 msg = _pt as pt_open_svr_time_limit_d257;
        if (msg == null) return;
        // The remaining duration becomes an end time on the same clock that ActivitiesTimes reads.
        activitiesEndTime = Time.realtimeSinceStartup + msg.time;
        if (HeroEquipGsRedPiontEvent != null) HeroEquipGsRedPiontEvent();
    }
    #endregion

    /// <summary>
    /// 排序后的奖励列表里第一个可领取奖励的位置(从1开始)，没有可领取的为0
    /// </summary>
    public int UpdateFirstRewardCanGet(RewardSystemType _type)
    {
        if (_type == RewardSystemType.HeroAwake)
        {
            // The sort is done in place, so the info list keeps this order and the returned
            // position refers to it.
            heroAwakeInfoList.Sort(HeroAwakeComparer.Instance);
            for (int i = 0; i < heroAwakeInfoList.Count; i++)
            {
                // For example, sorted ids 5, 3 and 8 with only 8 claimable return 3; EquipImp
                // skips both branches and returns 0.
                if (HeroAwakeRedPoint.Contains(heroAwakeInfoList[i].ID)) return i + 1;
            }
        }
        else if (_type == RewardSystemType.Gs)
        {
            gsRewardInfoList.Sort(GSRewardComparer.Instance);
            for (int i = 0; i < gsRewardInfoList.Count; i++)
            {
                if (GsImpRedPoint.Contains(gsRewardInfoList[i].ID)) return i + 1;
            }
        }
        return 0;
    }

    #region C2S
    /// <summary>
    /// 请求英雄觉醒奖励信息
    /// </summary>
    public void C2S_ReqHeroStarInfo()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 1265 });
    }

    /// <summary>
    /// 请求战力奖励信息
    /// </summary>
    public void C2S_ReqGsRewardInfo()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 1266 });
    }

    /// <summary>
    /// 领取奖励：奖励的RewardSystemType与奖励ID(回复d16c)
    /// </summary>
    public void C2S_ReqReceiveReward(RewardSystemType _type, int _id)
    {
        // Both values are widened to ulong: the enum value first, then the reward id.
        NetMsgMng.SendMsg(new pt_action_two_int_d012() { action = 1267, data_One = (ulong)_type, data_Two = (ulong)_id });
    }

    /// <summary>
    /// 请求口令红包信息(回复由CampRedBagMng处理)
    /// </summary>
    public void C2S_ReqPasswordRedBagInfo()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 77 });
    }
    #endregion
}
