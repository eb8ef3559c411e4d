/*
 * Holds the client's trial ground state: per-trial entry info, sweep results, daily damage
 * targets, inspire counts, guide bits and red points. CreateNew builds the single instance or
 * reinitializes the existing one. Init loads the damage reward config into hurtNewList, registers
 * five receive handlers and resets the shared fields. The C2S methods send requests, and several
 * of them first record context that later replies depend on, such as the trial type, the drop item
 * or trialsIdByDayHurt. Each S2C handler unpacks its message into the dictionaries and fields,
 * then invokes the matching Action so the UI can refresh.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;
using UnityEngine;

/// <summary>
/// 试炼场管理类
/// </summary>
public class TrialFarmMng
{
    protected bool isInTrials = false;

    public bool IsInTrials
    {
        get { return isInTrials; }
        set { isInTrials = value; }
    }

    protected int dropItemId;
    public int DropItemId
    {
        get { return dropItemId; }
    }

    protected TrialsOpenType trialsOpenType = TrialsOpenType.Exp;

    public TrialsOpenType TrialsOpenType
    {
        get { return trialsOpenType; }
        set { trialsOpenType = value; }
    }

    /// <summary>
    /// 副本难度
    /// </summary>
    protected int trialsDiff = 0;

    public int getExp = 0;
    public int getCoin = 0;

    public int TrialsDiff
    {
        get { return trialsDiff; }
        set { trialsDiff = value; }
    }

    /// <summary>
    /// 试炼场状态变化回调
    /// </summary>
    public Action OnTrialsDateUpdate;

    #region 副本信息界面
    /// <summary>
    /// 试炼场副本信息队列
    /// </summary>
    protected FDictionary trialFarmInfoDic = new FDictionary();
    public FDictionary TrialFarmInfoDic
    {
        get { return trialFarmInfoDic; }
    }
    /// <summary>
    /// 根据id取部分数据
    /// </summary>
    /// <param name="id">副本id</param>
    public TrialFarmInfo GetTrialFarmInfoById(int _id)
    {
        // Returns null when the id is absent and also when the stored value is not a
        // TrialFarmInfo.
        if (trialFarmInfoDic.ContainsKey(_id))
        {
            return trialFarmInfoDic[_id] as TrialFarmInfo;
        }
        return null;
    }
    /// <summary>
    /// Filled from the minvip field of the trial info reply.
    /// </summary>
    public int trialsViplev = 0;
    /// <summary>
    /// 试炼场状态变化回调
    /// </summary>
    public Action OnTrialFarmInfoUpdate;

    #endregion

    #region 扫荡

    /// <summary>
    /// 扫荡界面的铜钱次数信息列表
    /// </summary>
    protected FDictionary sweepHorseDic = new FDictionary();
    /// <summary>
    /// 扫荡界面铜钱列表
    /// </summary>
    public List<TrialFarmInfo> sweepHorseList = new List<TrialFarmInfo>();

    /// <summary>
    /// Set from the copy field of the sweep reply, cast to the trial type enum.
    /// </summary>
    protected TrialsOpenType sweepTrialsID;
    public TrialsOpenType SweepTrialsID
    {
        get { return sweepTrialsID; }
        set { sweepTrialsID = value; }
    }

    protected int sweepTrialCion = 0;
    public int SweepTrialCion
    {
        get { return sweepTrialCion; }
        set { sweepTrialCion = value; }
    }

    public Action OnTrialSweepUpdate;

    #endregion

    #region 伤害界面
    /// <summary>
    /// 试炼场副本信息队列
    /// </summary>
    protected FDictionary trialHurtDic = new FDictionary();
    /// <summary>
    /// 伤害任务单序
    /// </summary>
    public int sort;

    /// <summary>
    /// Today's damage total, taken from the damage reply. TrialsHurtRedPoint compares it against
    /// each target.
    /// </summary>
    public int curDayHurt;

    /// <summary>
    /// Written by each damage request. TrialsHurtRedPoint uses this value, not anything in the
    /// reply, to choose which trial's red point to recompute.
    /// </summary>
    private int trialsIdByDayHurt;
    /// <summary>
    /// 根据id取部分数据
    /// </summary>
    /// <param name="id">副本id</param>
    public TrialHurtData GetTrialHurtDicById(int id)
    {
        // Returns null when the id is absent or the stored value is not a TrialHurtData.
        if (trialHurtDic.ContainsKey(id))
        {
            return trialHurtDic[id] as TrialHurtData;
        }
        return null;
    }
    /// <summary>
    /// 试炼场状态变化回调
    /// </summary>
    public Action OnTrialHurtUpdate;

    /// <summary>
    /// 配置表
    /// </summary>
    public List<TargeTrewardRef> hurtNewList = new List<TargeTrewardRef>();

    /// <summary>
    /// 今日银两、铜钱鼓舞次数
    /// </summary>
    public int iconNum, diamondNum;
    /// <summary>
    /// 鼓舞回调
    /// </summary>
    public Action InspireEvent;

    #endregion

    

    #region 试炼场引导
    protected int guide = 0;
    public int Guide
    {
        get { return guide; }
        set { guide = value; }
    }

    protected int newguide = 0;
    public int NewGuide
    {
        get { return newguide; }
        set { newguide = value; }
    }
    /// <summary>
    /// GetGuide sets an entry to 1 for each guide id whose bit is found clear.
    /// </summary>
    public Dictionary<int, int> ClientGuideDic{ get {return clientGuideDic;}}
    protected Dictionary<int, int> clientGuideDic = new Dictionary<int, int>();

    public void GetGuide(int _id)
    {
        guide = GameCenter.mainPlayerMng.MainPlayerInfo.GuideStep;
        // In C#, + binds tighter than >>, so the shift is by _id+1 and guide ends up as bit _id+1
        // of GuideStep. For example, with GuideStep 4 (binary 100) and _id 0, the shift by 1 gives
        // 2, so newguide is 2, guide becomes 0 and clientGuideDic[0] is set to 1. With _id 1, the
        // shift by 2 gives 1, so guide is 1 and nothing is recorded.
        newguide = guide >> _id + 1;
        guide = (guide >> _id + 1) % 2;
        if (guide == 0)
        {
            clientGuideDic[_id] = 1;
        }
    }
    #endregion


    #region 红点
    public List<uint> trialsHurtRedPointList = new List<uint>();
    #endregion
    /// <summary>
    /// Reusing the GameCenter instance calls UnRegist first so handlers are not registered twice.
    /// UnRegist and Init reset the same fields, but trialHurtDic, the guide values and the inspire
    /// counts are not reset.
    /// </summary>
    public static TrialFarmMng CreateNew()
    {
        if (GameCenter.trialFarmMng == null)
        {
            TrialFarmMng ret = new TrialFarmMng();
            ret.Init();
            return ret;
        }
        else
        {
            GameCenter.trialFarmMng.UnRegist();
            GameCenter.trialFarmMng.Init();
            return GameCenter.trialFarmMng;
        }
    }

    protected void Init()
    {
        InitHurtData();

        //注册消息
        MsgHander.Regist(57621, S2C_GotTrialIntoNum);
        MsgHander.Regist(57625, S2C_GotTrialAweep);
        MsgHander.Regist(54536, S2C_GotTrialHurtReward);
        MsgHander.Regist(54547, S2C_GetTrialBuffNum);
        MsgHander.Regist(54577, S2C_TrialsRedPoint);

        IsInTrials = false;
        trialFarmInfoDic.Clear();
        sweepHorseDic.Clear();
        sweepHorseList.Clear();
        TrialsOpenType = TrialsOpenType.Exp;
        TrialsDiff = 0;
        trialsHurtRedPointList.Clear();
    }

    protected void UnRegist()
    {
        //卸载消息
        MsgHander.UnRegist(57621, S2C_GotTrialIntoNum);
        MsgHander.UnRegist(57625, S2C_GotTrialAweep);
        MsgHander.UnRegist(54536, S2C_GotTrialHurtReward);
        MsgHander.UnRegist(54547, S2C_GetTrialBuffNum);
        MsgHander.UnRegist(54577, S2C_TrialsRedPoint);

        IsInTrials = false;
        trialFarmInfoDic.Clear();
        sweepHorseDic.Clear();
        sweepHorseList.Clear();
        TrialsOpenType = TrialsOpenType.Exp;
        TrialsDiff = 0;
        trialsHurtRedPointList.Clear();
    }

    /// <summary>
    /// 初始化
    /// </summary>
    private void InitHurtData()
    {
        hurtNewList.Clear();
        // Copies every row of the trials reward config table into hurtNewList. TrialsHurtRedPoint
        // later scans this list by group.
        foreach (var iter in ConfigMng.Instance.TrialsRewardRefTable().Keys)
        {
            hurtNewList.Add(ConfigMng.Instance.TrialsRewardRefTable()[iter] as TargeTrewardRef);
        }
    }
    #region 发送
    /// <summary>
    /// 请求试炼场副本剩余次数
    /// </summary>
    public void C2S_RequestTrialsFreeNum()
    {
        pt_action_d002 info = new pt_action_d002();
        info.action = 4017;
        NetMsgMng.SendMsg(info);
    }

    /// <summary>
    /// 进入试炼场副本
    /// </summary>
    /// <param name="_trialsID">试炼场ID</param>
    /// <param name="_dungeonID">副本ID</param>
    /// <param name="_typeID">副本难度类型</param>
    public void C2S_RequestIntoTrials(int _trialsID,int _dungeonID, int _typeID,int itemId)
    {
        // State is recorded before sending: the trial type and drop item for later reads, inspire
        // counts zeroed for the new run, and IsInTrials set to true whatever the server answers.
        TrialsOpenType = (TrialsOpenType)_trialsID;
        dropItemId = itemId;
        iconNum = 0;
        diamondNum = 0;

        IsInTrials = true;

        pt_action_two_int_d012 info = new pt_action_two_int_d012();
        info.action = 4014;
        info.data_One = (ulong)_dungeonID;
        info.data_Two = (ulong)_typeID;
        // This request and the damage claim take a sequence id from NetMsgMng; the other requests
        // here send none.
        info.seq = NetMsgMng.CreateNewSerializeID();
        NetMsgMng.SendMsg(info);
    }

    /// <summary>
    /// 请求一键伤害
    /// </summary>
    public void C2S_AskOneKeyDailyHurt(int trialId)
    {
        pt_action_int_d003 info = new pt_action_int_d003();
        info.action = 4061;
        info.data = (ulong)trialId;
        // Remembered so that the red point check on the damage reply targets this trial. The daily
        // damage and claim requests do the same.
        trialsIdByDayHurt = trialId;

        NetMsgMng.SendMsg(info);
    }

    /// <summary>
    /// 请求每日伤害
    /// </summary>
    public void C2S_RequestDailyTrialsHurt(int trialId)
    {
        pt_action_int_d003 info = new pt_action_int_d003();
        info.action = 4015;
        info.data = (ulong)trialId;
        trialsIdByDayHurt = trialId;

        NetMsgMng.SendMsg(info);
    }
    //请求领取每日伤害
    public void C2S_RequestReceiveTrialsHurt(int trialId,int id)
    {
        pt_action_two_int_d012 info = new pt_action_two_int_d012();
        info.action = 4016;
        info.data_One = (ulong)trialId;
        info.data_Two = (ulong)id;
        trialsIdByDayHurt = trialId;

        info.seq = NetMsgMng.CreateNewSerializeID();
        NetMsgMng.SendMsg(info);
    }
    //请求鼓舞
    public void C2S_RequestInspire(int id)
    {
        pt_action_int_d003 info = new pt_action_int_d003();
        info.action = 4031;
        info.data = (ulong)id;

        NetMsgMng.SendMsg(info);
    }

    /// <summary>
    /// 请求购买次数
    /// </summary>
    /// <param name="type"></param>
    /// <param name="id"></param>
    /// <param name="num"></param>
    public void C2S_ResquestVipBuyTimes(VipBuyType type, int id, int num)
    {
        // The enum value, the id and the count are each cast to uint for the message.
        pt_vip_buy_something_d527 info = new pt_vip_buy_something_d527();
        info.buy_sort = (uint)type;
        info.buy_target = (uint)id;
        info.buy_num = (uint)num;

        NetMsgMng.SendMsg(info);
    }
    #endregion

    #region 接收
    /// <summary>
    /// 收到试炼场信息
    /// </summary>
    /// <param name="_info">返回信息</param>
    protected void S2C_GotTrialIntoNum(Pt _info)
    {
        // The dictionary is cleared before the cast, so a reply that fails to unpack leaves it
        // empty and raises no event. If one reply repeats a trial id, only the first entry is
        // kept.
        trialFarmInfoDic.Clear();
        pt_ret_trials_info_e115 msg = _info as pt_ret_trials_info_e115;
        if (msg != null)
        {
            trialsViplev = (int)msg.minvip;
            int count = msg.trials.Count;
            if (count > 0)
            {
                for (int i = 0; i < count; ++i)
                {
                    trial_nums data = msg.trials[i] as trial_nums;
                    if (!trialFarmInfoDic.ContainsKey((int)data.trialid))
                    {
                        trialFarmInfoDic[(int)data.trialid] = new TrialFarmInfo(data);
                    }
                }
            }

            if (OnTrialFarmInfoUpdate != null)
            {
                OnTrialFarmInfoUpdate();
            }
        }

        
    }

    /// <summary>
    /// 收到伤害信息
    /// </summary>
    /// <param name="info">伤害信息</param>
    protected void S2C_GotTrialHurtReward(Pt info)
    {
        pt_trial_target_d508 fr = info as pt_trial_target_d508;
        if (fr != null)
        {
            // The damage table is rebuilt from every reply. A repeated target id overwrites the
            // earlier entry.
            trialHurtDic.Clear();
            sort = fr.sort;
            curDayHurt = fr.num;

            for (int i = 0; i < fr.target_list.Count; i++)
            {
                TrialHurtData test = new TrialHurtData(fr.target_list[i]);
                if (!trialHurtDic.ContainsKey(test.id))
                    trialHurtDic.Add(test.id, test);
                else
                    trialHurtDic[test.id] = test;
            }

            // Must run after trialHurtDic and curDayHurt are refreshed, because it reads both.
            TrialsHurtRedPoint();
            if (OnTrialHurtUpdate != null)
            {
                OnTrialHurtUpdate();
            }
        }
    }

    /// <summary>
    /// 试炼场红点显示
    /// </summary>
    /// <param name="_info"></param>
    protected void S2C_TrialsRedPoint(Pt _info)
    {
        pt_trials_hongdian_d531 msg = _info as pt_trials_hongdian_d531;
        if (msg != null)
        {
            // The list is replaced by the server's list of trial ids, and TrialTypeIsRed then
            // answers from it.
            trialsHurtRedPointList.Clear();
            trialsHurtRedPointList = msg.trials;

            if (OnTrialHurtUpdate != null)
            {
                OnTrialHurtUpdate();
            }
        }
    }

    /// <summary>
    /// 收到当前状态
    /// </summary>
    /// <param name="_info"></param>
    protected void S2C_GotTrialAweep(Pt _info)
    {
        pt_ret_fast_trials_e119 msg = _info as pt_ret_fast_trials_e119;
        // The sweep window is opened before the null check, so it appears even when the message
        // fails to unpack.
        GameCenter.uIMng.GenGUI(GUIType.SWEEP, true);

        if (msg != null)
        {
            // An unknown trial id is only logged. The sweep fields below are still set and the
            // event still fires.
            if (!trialFarmInfoDic.ContainsKey(msg.copy))
            {
                Debug.Log("试炼场列表中找不到ID为" + msg.copy + "的对象，修改状态失败!");
            }
            else
            {
                TrialFarmInfo info = trialFarmInfoDic[msg.copy] as TrialFarmInfo;
                if (info != null)
                {
                    info.Update(msg);
                }
            }

            //发送扫荡信息
            SweepTrialsID = (TrialsOpenType)msg.copy;
            SweepTrialCion = msg.num;

            if (OnTrialSweepUpdate != null)
            {
                OnTrialSweepUpdate();
            }
        }
    }

    /// <summary>
    /// 收到鼓舞次数
    /// </summary>
    /// <param name="_info"></param>
    protected void S2C_GetTrialBuffNum(Pt _info)
    {
        pt_trials_buff_num_d513 msg = _info as pt_trials_buff_num_d513;
        if (msg != null)
        {
            iconNum = msg.coin_buff;
            diamondNum = msg.diamond_buff;

            // Each inspire counts as 10 percent, so one coin inspire and two diamond inspires show
            // "30%". Nothing is shown when both counts are zero.
            if (iconNum + diamondNum > 0)
            {
                GameCenter.messageMng.AddClientMsg(1075, ((iconNum + diamondNum) * 10).ToString()+"%");
            }

            if(InspireEvent!=null)
            {
                InspireEvent();
            }
        }

    }
    #endregion

    /// <summary>
    /// 该试炼场类型是否有红点
    /// </summary>
    public bool TrialTypeIsRed(int trialsId)
    {
        // A trial is red when its id, cast to uint, is in the list, whether the server sent it or
        // TrialsHurtRedPoint added it.
        uint id = (uint)trialsId;
        if (trialsHurtRedPointList.Contains(id))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 红点检测
    /// </summary>
    private void TrialsHurtRedPoint()
    {
        //检查服务器返回的试炼场类型是否有红点提示
        if (trialsHurtRedPointList.Contains((uint)trialsIdByDayHurt))
        {
            // The last requested trial's red point is removed first. It is added back only if some
            // reward row in that trial's group is reached and still unclaimed.
            trialsHurtRedPointList.Remove((uint)trialsIdByDayHurt);
        }
        for (int i = 0; i < hurtNewList.Count; i++)
        {
            if (trialsIdByDayHurt == hurtNewList[i].group)
            {
                //通过配表id在服务器发过来的试炼场伤害信息字典中查找该ID，如果存在
                TrialHurtData data = trialHurtDic[hurtNewList[i].Id] as TrialHurtData;
                // When server data exists for the config row, the red point needs today's damage
                // at or above TargetNum and state false. For example, curDayHurt 5000 against
                // TargetNum 3000 with state false adds the trial. Without server data, the config
                // row's Num is used as the threshold instead.
                if (data != null)
                {
                    if (curDayHurt >= data.TargetNum && !data.state)
                    {                     
                        if (!trialsHurtRedPointList.Contains((uint)trialsIdByDayHurt))
                        {
                            trialsHurtRedPointList.Add((uint)trialsIdByDayHurt);
                        }
                    }
                }
                else
                {
                    if (curDayHurt >= hurtNewList[i].Num)
                    {
                        if (!trialsHurtRedPointList.Contains((uint)trialsIdByDayHurt))
                        {
                            trialsHurtRedPointList.Add((uint)trialsIdByDayHurt);
                        }
                    }
                }
            }
        }        
    }

    /// <summary>
    /// 完成试炼场新手引导
    /// </summary>
    public void DoneTrialsGuide()
    {
        pt_action_int_d003 info = new pt_action_int_d003();
        info.action = 2009;
        // Adds 1024 to GuideStep locally and sends the same sum with action 2009. If bit 10 was
        // clear, this sets it, so GetGuide(9), which shifts by 10, then finds that bit set.
        int num = GameCenter.mainPlayerMng.MainPlayerInfo.GuideStep;
        info.data = (ulong)(num + 1024);
        GameCenter.mainPlayerMng.MainPlayerInfo.GuideStep += 1024;

        NetMsgMng.SendMsg(info);
    }
}
