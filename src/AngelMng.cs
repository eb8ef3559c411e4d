/*
 * Holds the client-side state of the camp rank and camp leadership features and links it to the
 * network. C2S_ methods send action requests, and S2C_ handlers registered in Init update
 * AngelLvInfo, AngelLoaderInfo or JurisDicitonInfo and then raise Action events for open panels.
 * CreateNew either builds a manager or reinitialises the one already held in GameCenter.angelMng.
 * The class also derives red-dot state: angelToggleRed and angelJurisdictionRed for the camp
 * panel, and the main-screen Camp red point, recomputed on rank replies, backpack updates and
 * fight-value changes. The reward-success handlers call into CurAngelInfo, so a rank info reply
 * must have arrived first.
 */
using System;
using st;
using st.net.NetBase;
using UnityEngine;

/// <summary>
/// Snapshot of one rank info packet. The constructor and Update copy the same six fields, casting
/// the packet values to int.
/// </summary>
public class AngelLvInfo
{
    public AngelLvInfo(pt_camp_angle_info_d26a info)
    {
        KillCount = (int)info.kill_num;
        CurGlory = (int)info.curr_honor;
        DailyGlory = (int)info.daily_honor;
        MaxGlory = (int)info.max_honor;
        LVState = info.daily_stat;
        DailyTargetState = info.daily_target_stat;
    }

    /// <summary>
    /// 有没有领取天数奖励
    /// </summary>
    public int DailyTargetState { get; private set; }
    /// <summary>
    /// 有没有领取天梯奖励
    /// </summary>
    public int LVState { get; private set; }

    /// <summary>
    /// 当日结束前能获得的光耀总值
    /// </summary>
    public int MaxGlory { get; private set; }
    /// <summary>
    /// 当日结束前已获得的光耀总值
    /// </summary>
    public int DailyGlory { get; private set; }
    /// <summary>
    /// 光耀总值
    /// </summary>
    public int CurGlory { get; private set; }

    public int KillCount { get; private set; }

    public void Update(pt_camp_angle_info_d26a info)
    {
        KillCount = (int)info.kill_num;
        CurGlory = (int)info.curr_honor;
        DailyGlory = (int)info.daily_honor;
        MaxGlory = (int)info.max_honor;
        LVState = info.daily_stat;
        DailyTargetState = info.daily_target_stat;
    }

    /// <summary>
    /// The manager passes 2 after a successful claim without waiting for a new info packet. AngelLv
    /// shows angelLvBtnF for 2, and the red-dot check treats only 1 as claimable.
    /// </summary>
    public void SetDailyReward(int state)
    {
        DailyTargetState = state;
    }

    public void SetAngelLvReward(int state)
    {
        LVState = state;
    }
}

public class AngelMng
{
    /// <summary>
    /// Panels subscribe to these Actions to redraw; each is null-checked before it is raised, so
    /// raising with no listeners does nothing.
    /// </summary>
    public Action OnAngelLvEvent;                                   //荣耀值改变
    public Action OnAngelLoaderEvent;                               //领导信息改变
    public Action OnPrayResult;                                     //祈祷结果
    public Action OnJurisdEvent;                                    //领导权限改变
    public Action<int> OnJurisdRefreshEvent;                        //权限操作之后返回的结果
    public Action OnCallTogetherToLeaderEvent;                      //召唤领导回馈
    public Action OnCallTogetherToPlayerEvent;                      //召唤领导
    /// <summary>
    /// Flags read by the camp panel; RefToggleRed and RefToggleJurisdiction recompute them and then
    /// raise OnAngelLeaderRedUpdate.
    /// </summary>
    public bool angelToggleRed = false;                             //阵营界面中的领导红点提示
    public bool angelJurisdictionRed = false;                       //阵营界面中的权限红点提示
    public Action OnAngelLeaderRedUpdate;                                   //阵营领导界面中红点更新

    /// <summary>
    /// Set from the broadcast packet just before OnCallTogetherToPlayerEvent is raised, so
    /// listeners read it inside that call.
    /// </summary>
    public string callerName = string.Empty;                        //被召唤者的姓名
    
    /// <summary>
    /// 创建。
    /// </summary>
    public static AngelMng CreateNew(MainPlayerMng _mng)
    {
        // A null manager logs an error and returns null without registering anything.
        if (_mng == null)
        {
            Debug.LogError("主角管理类为空，构造AngelMng失败，程序：王明");
            return null;
        }

        // When an instance already exists, its registrations are removed before Init adds them
        // again, and that same instance is returned.
        if (GameCenter.angelMng == null)
        {
            AngelMng _createMng = new AngelMng();

            _createMng.Init(_mng);

            return _createMng;
        }
        else
        {
            GameCenter.angelMng.UnRegist(_mng);

            GameCenter.angelMng.Init(_mng);

            return GameCenter.angelMng;
        }
    }

    /// <summary>
    /// 注册。
    /// </summary>
    private void Init(MainPlayerMng _mng)
    {
        // Every registration here has a matching removal in UnRegist, and the two lists must be
        // changed together. Init resets both red flags and ends by requesting leadership
        // permission info, whose reply arrives in S2C_Jurisdication.
        MsgHander.Regist(53866, S2C_ComeBackGloryLv);
        MsgHander.Regist(53867, S2C_ComeBackAngelLvReward);
        MsgHander.Regist(53868, S2C_ComeBackAngelLvDailyReward);
        MsgHander.Regist(53813, S2C_ComeBackAngelLoader);
        MsgHander.Regist(53872, S2C_IfIIsLoader);
        MsgHander.Regist(53594, S2C_IfIDontLoader);
        MsgHander.Regist(53871, S2C_Jurisdication);
        MsgHander.Regist(53869, S2C_CallTogether);
        MsgHander.Regist(53870, S2C_CallToethers);
        GameCenter.inventoryMng.OnBackpackUpdate += RefreshRedDot;
        _mng.MainPlayerInfo.OnBaseUpdate += FightChangeUpdateRedPoint;
        angelToggleRed = false;
        angelJurisdictionRed = false;
        C2S_AskJurisd();
    }

    /// <summary>
    /// 取消。
    /// </summary>
    private void UnRegist(MainPlayerMng _mng)
    {
        // Uses the manager passed in to remove the base-update listener, so it removes from that
        // manager's MainPlayerInfo.
        MsgHander.UnRegist(53866, S2C_ComeBackGloryLv);
        MsgHander.UnRegist(53867, S2C_ComeBackAngelLvReward);
        MsgHander.UnRegist(53868, S2C_ComeBackAngelLvDailyReward);
        MsgHander.UnRegist(53813, S2C_ComeBackAngelLoader);
        MsgHander.UnRegist(53872, S2C_IfIIsLoader);
        MsgHander.UnRegist(53594, S2C_IfIDontLoader);
        MsgHander.UnRegist(53871, S2C_Jurisdication);
        MsgHander.UnRegist(53869, S2C_CallTogether);
        MsgHander.UnRegist(53870, S2C_CallToethers);
        GameCenter.inventoryMng.OnBackpackUpdate -= RefreshRedDot;
        _mng.MainPlayerInfo.OnBaseUpdate -= FightChangeUpdateRedPoint;
    }

    /// <summary>
    /// 荣耀系统响应数据
    /// </summary>
    public AngelLvInfo CurAngelInfo { get; private set; }

    /// <summary>
    /// 返回荣耀数据返回信息
    /// </summary>
    protected void S2C_ComeBackGloryLv(st.net.NetBase.Pt pt)
    {
        // The first packet creates CurAngelInfo and later ones update the same object, so
        // references held by panels stay current. OnAngelLvEvent fires before the main-screen red
        // point is recomputed. A packet of another type only logs an error.
        pt_camp_angle_info_d26a info = pt as pt_camp_angle_info_d26a;
        
        if (info != null)
        {
            if (CurAngelInfo == null)
            {
                CurAngelInfo = new AngelLvInfo(info);
                if (CurAngelInfo != null && OnAngelLvEvent != null)
                {
                    OnAngelLvEvent();
                }
            }
            else
            {
                CurAngelInfo.Update(info);
                if (CurAngelInfo != null && OnAngelLvEvent != null)
                {
                    OnAngelLvEvent();
                }
            }
            RefreshRedDot();
        }
        else
        {
            Debug.LogError("后台数据返回为空");
        }
    }

    /// <summary>
    /// 返回荣耀等级领取奖励数据。
    /// </summary>
    protected void S2C_ComeBackAngelLvReward(st.net.NetBase.Pt pt)
    {
        pt_camp_daily_reward_succ_d26b info = pt as pt_camp_daily_reward_succ_d26b;

        if (info != null)
        {
            // Marks the rank reward as claimed locally and redraws without a new info packet.
            CurAngelInfo.SetAngelLvReward(2);
            if (OnAngelLvEvent != null)
            {
                OnAngelLvEvent();
            }
            RefreshRedDot();
        }
    }

    /// <summary>
    /// 返回每日目标领取奖励数据。
    /// </summary>
    protected void S2C_ComeBackAngelLvDailyReward(st.net.NetBase.Pt pt)
    {
        pt_camp_daily_target_reward_succ_d26c info = pt as pt_camp_daily_target_reward_succ_d26c;

        if (info != null)
        {
            // Marks the daily target reward as claimed locally, the same way as the rank reward
            // above.
            CurAngelInfo.SetDailyReward(2);
            if (OnAngelLvEvent != null)
            {
                OnAngelLvEvent();
            }
            RefreshRedDot();
        }
    }

    /// <summary>
    /// 请求荣耀信息
    /// </summary>
    public void C2S_AskAngelLv()
    {
        // Each request is a pt_action_d002 carrying only an action code; any reply comes back
        // through the handlers registered in Init.
        NetMsgMng.SendMsg(new pt_action_d002() { action = 111 });
    }

    /// <summary>
    /// 领取荣耀里程碑奖励
    /// </summary>
    public void C2S_AskAngelLvReward()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 112 });
    }

    /// <summary>
    /// 领取天数奖励
    /// </summary>
    public void C2S_AskAngelLvDailyReward()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 113 });
    }

    /// <summary>
    /// 请求升级荣耀信息
    /// </summary>
    public void C2S_AskUpAngelLv()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 154 });
    }


    /// <summary>
    /// 领导信息
    /// </summary>
    public AngelLoaderInfo CurAngelLoaderInfo { get; private set; }
    /// <summary>
    /// 返回领导信息
    /// </summary>
    private void S2C_ComeBackAngelLoader(st.net.NetBase.Pt pt)
    {
        pt_camp_leader_info_d235 info = pt as pt_camp_leader_info_d235;
       
        if (info != null)
        {
            // Created on the first packet and updated afterwards; the toggle red flag is
            // recomputed before listeners are told.
            if (CurAngelLoaderInfo == null)
            {
                CurAngelLoaderInfo = new AngelLoaderInfo(info);
                RefToggleRed();
                if (OnAngelLoaderEvent != null)
                {
                    OnAngelLoaderEvent();
                }
            }
            else
            {
                CurAngelLoaderInfo.Update(info);
                RefToggleRed();
                if (OnAngelLoaderEvent != null)
                {
                    OnAngelLoaderEvent();
                }
            }
        }
        else
        {
            Debug.LogError("后台信息有误");
        }
    }

    /// <summary>
    /// 请求领导信息
    /// </summary>
    public void C2S_AskAngelLoader()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 122 });
    }

    /// <summary>
    /// 领导权限信息
    /// </summary>
    public JurisDicitonInfo CurJurisInfo { get; private set; }
    /// <summary>
    /// 领导权限返回信息
    /// </summary>
    private void S2C_Jurisdication(st.net.NetBase.Pt pt)
    {
        pt_camp_leader_power_d26f info = pt as pt_camp_leader_power_d26f;
        // Same create-or-update pattern as the other replies; a packet of another type is ignored
        // without logging.
        if (info != null)
        {
            if (CurJurisInfo == null)
            {
                CurJurisInfo = new JurisDicitonInfo(info);
                RefToggleJurisdiction();
                if (OnJurisdEvent != null)
                {
                    OnJurisdEvent();
                }
            }
            else
            {
                CurJurisInfo.Update(info);
                RefToggleJurisdiction();
                if (OnJurisdEvent != null)
                {
                    OnJurisdEvent();
                }
            }
        }
    }

    /// <summary>
    /// 请求领导权限信息
    /// </summary>
    public void C2S_AskJurisd()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 121 });
    }

    /// <summary>
    /// 执行操作返回
    /// </summary>
    private void S2C_IfIIsLoader(st.net.NetBase.Pt pt)
    {
        pt_camp_action_succ_d270 info = pt as pt_camp_action_succ_d270;
        if (info != null)
        {
            // Action 1 asks for fresh leader info and raises OnAngelLoaderEvent, but only when
            // that event has listeners. Action 2 clears the loader state after a prayer. Any other
            // code is passed to OnJurisdRefreshEvent and followed by a permission request, again
            // only when a listener exists.
            if (info.action == 1)
            {
                if (OnAngelLoaderEvent != null)
                {
                    GameCenter.angelMng.C2S_AskAngelLoader();
                    OnAngelLoaderEvent();
                }
            }
            else if (info.action == 2)
            {
                CurAngelLoaderInfo.SetState(false);
                RefToggleRed();
                if (OnPrayResult != null)
                {
                    OnPrayResult();
                }
            }
            else
            {
                RefToggleRed();
                if (OnJurisdRefreshEvent != null)
                {
                    OnJurisdRefreshEvent((int)info.action);
                    GameCenter.angelMng.C2S_AskJurisd();
                }
            }
        }
        else
        {
            Debug.LogError("data error");
        }
    }

    /// <summary>
    /// 领导领取奖励
    /// </summary>
    public void C2S_LeaderReward()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 114 });
    }

    /// <summary>
    /// 禁言
    /// </summary>
    /// <param name="playerID"></param>
    public void C2S_RequsetShutUp(UInt64 playerID)
    {
        // pt_action_int_d003 carries an action code plus a UInt64 argument, here the target
        // player's id.
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = 115, data = playerID });
    }

    /// <summary>
    /// 请求祈祷
    /// </summary>
    public void C2S_Pray()
    {
        // Reads CurUID from CurAngelLoaderInfo, so leader info must have been received before
        // praying.
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = 120, data = CurAngelLoaderInfo.CurUID });
    }

    /// <summary>
    /// 请求任命副官
    /// </summary>
    /// <param name="id"></param>
    public void C2S_AskADD(UInt64 id)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = 119, data = id });
    }

    /// <summary>
    /// 阵营领导更新
    /// </summary>
    private void S2C_IfIDontLoader(st.net.NetBase.Pt pt)
    {
        pt_update_camp_leader_d15a info = pt as pt_update_camp_leader_d15a;
        // Only logs the new leader id; no state changes and no event is raised.
        Debug.LogError("loaderID:" + info.camp_leader_id);
    }

    private void S2C_CallTogether(st.net.NetBase.Pt pt)
    {
        pt_camp_call_d26d info = pt as pt_camp_call_d26d;

        if (info != null)
        {
            // Stores the cooldown on CurJurisInfo, which must already exist from a permission
            // reply.
            CurJurisInfo.SetCdTime(info.cd_time);
            if (OnCallTogetherToLeaderEvent != null)
            {
                OnCallTogetherToLeaderEvent();
            }
        }
    }

    private void S2C_CallToethers(st.net.NetBase.Pt pt)
    {
        pt_camp_call_broadcast_d26e info = pt as pt_camp_call_broadcast_d26e;

        // callerName is updated only when someone listens for the call event.
        if (info != null && OnCallTogetherToPlayerEvent != null)
        {
            callerName = info.name;
            OnCallTogetherToPlayerEvent();
        }
    }

    public void C2S_CallTogether(UInt64 lev)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = 117, data = lev });
    }

    public void C2S_Response()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 118 });
    }

    private void RefToggleRed()
    {
        bool prayCanget = false;//祈祷
        bool jurisCanget = false;//任命
        AngelLoaderInfo loaderInfo = GameCenter.angelMng.CurAngelLoaderInfo;
        if (loaderInfo != null)
        {
            // Prayer counts as available when Porf is non-zero and Time is true. Appointing counts
            // when fewer than 2 deputies exist and the player is the camp leader. Either one sets
            // angelToggleRed.
            prayCanget = loaderInfo.Porf != 0 ? loaderInfo.Time : false;
            jurisCanget = loaderInfo.Deputys.Count < 2 && GameCenter.curMainPlayer.actorInfo.CampLeaderID == CampLeaderTag.CAMP_OFFICE_LEADER ;
        }
        if (prayCanget == true || jurisCanget == true)
        {
            angelToggleRed = true;
        }
        else
        {
            angelToggleRed = false;
        }
        if (OnAngelLeaderRedUpdate != null)
        {
            OnAngelLeaderRedUpdate();
        }
    }

    private void RefToggleJurisdiction()
    {
        // When either info is missing, angelJurisdictionRed keeps its previous value, but the
        // update event is still raised.
        if (GameCenter.angelMng.CurJurisInfo != null && GameCenter.mainPlayerMng.MainPlayerInfo != null)
        {
            angelJurisdictionRed = GameCenter.angelMng.CurJurisInfo.cangetreward && GameCenter.mainPlayerMng.MainPlayerInfo.CampLeaderID != CampLeaderTag.CAMP_OFFICE_DEFAULT;
        }
        if (OnAngelLeaderRedUpdate != null)
        {
            OnAngelLeaderRedUpdate();
        }
    }

    /// <summary>
    /// 战力改变时刷新红点
    /// </summary>
    public void FightChangeUpdateRedPoint(ActorBaseTag tag, int value,bool _fromAbility)
    {
        // Only fight-value and ExpLott changes trigger a red-dot recount; other base attributes
        // are ignored.
        if (tag == ActorBaseTag.FightValue || tag == ActorBaseTag.ExpLott)
        {
            RefreshRedDot();
        }
    }

    /// <summary>
    /// 刷新主界面阵营红点
    /// </summary>
    public void RefreshRedDot()
    {
        // Repeats the rank-up test from AngelLv.Refresh, but looks rows up by camp and uses
        // ExpLottCount as the glory total, skipping missing lower rows. For example, ranks below
        // needing 100 + 200 and ExpLottCount 650 give 350 against the current rankExp.
        bool whetherCanAggelLvUp = false;

        int curLev = GameCenter.mainPlayerMng.MainPlayerInfo.MilitaryLv;

        int campId = GameCenter.mainPlayerMng.MainPlayerInfo.Camp;

        int fight = GameCenter.mainPlayerMng.MainPlayerInfo.ExpLottCount;

        MilitaryconfigRef _curAngelRankRef = ConfigMng.Instance.GetAngelRankRefFormCamp(campId, curLev);

        if (_curAngelRankRef != null)
        {
            int _allGlory = 0;
            for (int i = 1; i < curLev; i++)
            {
                MilitaryconfigRef _otherref = ConfigMng.Instance.GetAngelRankRefFormCamp(campId, i);
                if (_otherref != null)
                {
                    _allGlory += _otherref.rankExp;
                }
            }

            int _haveNum = GameCenter.inventoryMng.GetNumberByID(_curAngelRankRef.needItem.eid);
            int _havecount = GameCenter.mainPlayerMng.MainPlayerInfo.FightValue;


            whetherCanAggelLvUp = _haveNum >= _curAngelRankRef.needItem.count && _havecount >= _curAngelRankRef.needGs
                        && !(fight - _allGlory < _curAngelRankRef.rankExp);
        }

        // With no rank info yet, the Camp red point is left as it is. Otherwise it is added only
        // when the reward is claimable or rank-up is possible and the camp function is open, and
        // removed in every other case.
        if (CurAngelInfo != null)
        {
            //有荣耀每日奖励没有领取，或者有满足现有荣耀等级升级条件
            if (CurAngelInfo.LVState == 1 || whetherCanAggelLvUp)
            {
                //先判断阵营开启
                if (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Camp))
                {
                    GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.Camp);
                    return;
                }
            }
            GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.Camp);
        }
    }
}
