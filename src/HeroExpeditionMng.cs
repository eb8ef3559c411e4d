/*
 * Three server messages fill this state: the rented hero with its cooldown, the list of tasks in
 * progress, and the last task reward. Each handler casts the packet, ignores any other type,
 * stores the data, then raises its Action so listeners can redraw. Times are kept as
 * Time.realtimeSinceStartup stamps, so remaining seconds are worked out when read, with no
 * per-frame update. The C2S methods only send action packets, and their outcomes are read through
 * these handlers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

/// <summary>
/// 英雄远征管理器：进行中的远征任务、远征奖励以及英雄出租
/// </summary>
public class HeroExpeditionMng
{
    /// <summary>
    /// 进行中的远征任务，以任务实例ID为键，值为HeroExpeditionInfo
    /// </summary>
    protected FDictionary heroDoingTaskDic = new FDictionary();
    public FDictionary HeroDoingTaskDic
    {
        get { return heroDoingTaskDic; }
    }
    /// <summary>收到进行中任务列表的时间(Time.realtimeSinceStartup)</summary>
    protected float doingTaskTime = 0;

    /// <summary>完成任务的英雄</summary>
    public List<id_list> FinishTaskEnIDList = new List<id_list>();
    /// <summary>完成任务的固定奖励</summary>
    public List<item_list> FinishRewardList = new List<item_list>();
    /// <summary>完成任务的额外奖励物品ID，0为没有</summary>
    public int ExtraRewardItem = 0;
    /// <summary>完成任务每个英雄获得的经验</summary>
    public int EnAddExp = 0;

    /// <summary>我出租的英雄(随从类型)，0为没有出租</summary>
    public int MyRentHeroID = 0;
    /// <summary>出租冷却结束的时间(Time.realtimeSinceStartup)</summary>
    protected float rentCdEndTime = 0;

    public Action OnGetDoingTaskEvent;
    public Action OnGetTaskRewardEvent;
    public Action OnGetMyRentHeroEvent;

    /// <summary>
    /// 出租冷却的剩余秒数
    /// </summary>
    public int RentCdTime
    {
        // Example: a rent message at t=100 with time 30 sets the end to 130; at t=112.6 this reads
        // (int)17.4 = 17, and from t=130 on it clamps to 0, as it also does before any rent
        // message.
        get { return Mathf.Max(0, (int)(rentCdEndTime - Time.realtimeSinceStartup)); }
    }

    /// <summary>
    /// 进行中任务里最短的剩余秒数：没有任务为-1，有已完成的任务为0
    /// </summary>
    public int DoingTaskShortestTime
    {
        get
        {
            int shortest = -1;
            // Example: tasks with TaskLeftTime 300 and 120, read 50 seconds after the list
            // arrived, give 250 and 70, so 70 is returned.
            int passed = (int)(Time.realtimeSinceStartup - doingTaskTime);
            foreach (HeroExpeditionInfo info in heroDoingTaskDic.Values)
            {
                int left = Mathf.Max(0, info.TaskLeftTime - passed);
                // shortest < 0 marks the first task, so an empty dictionary returns -1.
                if (shortest < 0 || left < shortest) shortest = left;
            }
            return shortest;
        }
    }

    public static HeroExpeditionMng CreateNew(MainPlayerMng _main)
    {
        // Later calls reuse the existing instance, and UnRegist runs first so each handler stays
        // registered once and the old state is cleared.
        if (_main.heroExpeditionMng == null)
        {
            HeroExpeditionMng mng = new HeroExpeditionMng();
            mng.Init();
            return mng;
        }
        _main.heroExpeditionMng.UnRegist();
        _main.heroExpeditionMng.Init();
        return _main.heroExpeditionMng;
    }

    protected void Init()
    {
        MsgHander.Regist(0xD24D, S2C_MyRentHero);//我出租的英雄
        MsgHander.Regist(0xD24E, S2C_DoingTask);//进行中的任务
        MsgHander.Regist(0xD256, S2C_TaskReward);//任务奖励
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD24D, S2C_MyRentHero);
        MsgHander.UnRegist(0xD24E, S2C_DoingTask);
        MsgHander.UnRegist(0xD256, S2C_TaskReward);
        // These reset values match the ones the fields start with, so RentCdTime reads 0 and
        // MyRentHeroID and ExtraRewardItem read as none.
        heroDoingTaskDic.Clear();
        FinishTaskEnIDList.Clear();
        FinishRewardList.Clear();
        ExtraRewardItem = 0;
        EnAddExp = 0;
        MyRentHeroID = 0;
        rentCdEndTime = 0;
    }

    #region S2C
    protected void S2C_MyRentHero(Pt _pt)
    {
        pt_rent_entourage_d24d msg = _pt as pt_rent_entourage_d24d;
        if (msg == null) return;
        MyRentHeroID = msg.type;
        // msg.time is turned into an absolute end time so that RentCdTime counts it down.
        rentCdEndTime = Time.realtimeSinceStartup + msg.time;
        if (OnGetMyRentHeroEvent != null) OnGetMyRentHeroEvent();
    }

    protected void S2C_DoingTask(Pt _pt)
    {
        pt_doing_exped_task_d24e msg = _pt as pt_doing_exped_task_d24e;
        if (msg == null) return;
        // The stamp is taken when the list arrives, and the list replaces the old one whole, so
        // tasks missing from this message are dropped.
        doingTaskTime = Time.realtimeSinceStartup;
        heroDoingTaskDic.Clear();
        for (int i = 0; i < msg.datas.Count; i++)
        {
            // The key is the task instance id as a ulong, the same id type C2S_AskGetReward takes;
            // a repeated id keeps the last entry.
            heroDoingTaskDic[(ulong)msg.datas[i].id] = new HeroExpeditionInfo(new HeroExpeditionData(msg.datas[i]));
        }
        if (OnGetDoingTaskEvent != null) OnGetDoingTaskEvent();
    }

    protected void S2C_TaskReward(Pt _pt)
    {
        pt_entourage_expedition_reward_d256 msg = _pt as pt_entourage_expedition_reward_d256;
        if (msg == null) return;
        // The message's lists replace the previous ones rather than being appended to them.
        FinishTaskEnIDList = msg.en_list;
        FinishRewardList = msg.items;
        EnAddExp = msg.en_exp;
        ExtraRewardItem = msg.item_ex;
        if (OnGetTaskRewardEvent != null) OnGetTaskRewardEvent();
    }
    #endregion

    #region C2S
    /// <summary>
    /// 请求远征任务 _type:1可接的任务 2进行中的任务
    /// </summary>
    public void C2S_AskHeroTask(ulong _type)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = (int)HeroExpeditionAction.ASKHEROTASK, data = _type });
    }

    /// <summary>
    /// 领取远征任务奖励 _id:任务实例ID
    /// </summary>
    public void C2S_AskGetReward(ulong _id)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = (int)HeroExpeditionAction.ASKGETREWARD, data = _id });
    }

    /// <summary>
    /// 出租英雄给仙盟成员
    /// </summary>
    public void C2S_RentMyHero(ulong _heroID)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = (int)HeroExpeditionAction.RENTMYHERO, data = _heroID });
    }

    /// <summary>
    /// 请求英雄出租信息
    /// </summary>
    public void C2S_AskRentInfo()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)HeroExpeditionAction.ASKHEROINFO });
    }

    /// <summary>
    /// 取消出租
    /// </summary>
    public void C2S_CancelRent()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)HeroExpeditionAction.CANCELRENT });
    }
    #endregion
}
