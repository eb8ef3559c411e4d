/*
 * Keeps the client-side state of the player's camp and of the country and fort wars, fed by server
 * packets. Init registers one handler per message ID with MsgHander. Each handler casts the packet
 * to its expected type and ignores it if the cast fails. Otherwise it updates myCampInfo or a
 * scalar field and then raises the matching System.Action, so UI listeners can refresh. The C2S
 * methods only build and send request packets, and their answers arrive later through those
 * handlers. CreateNew unregisters an existing instance before initialising it again, so its
 * handlers are not registered twice.
 */
using System.Collections.Generic;
using st.net.NetBase;
using UnityEngine;

public class CampMng
{
    /// <summary>
    /// Taken from MainPlayerMng in Init; handlers write the joined camp and the leader tag back
    /// into it.
    /// </summary>
    private MainPlayerInfo mainPlayerInfo;  //主角数据

    /// <summary>
    /// Null until the player has a camp that Init or S2C_GetCampInfo can build it from; UnRegist
    /// resets it to null.
    /// </summary>
    protected CampInfo myCampInfo;  //阵营信息    
    /// <summary>
    /// Set from the server's can-worship reply, where 1 means true, and cleared after a successful
    /// worship.
    /// </summary>
    protected bool canWorship;  //是否可以崇拜
    /// <summary>
    /// Raw value from the call-CD packet, stored without any unit conversion.
    /// </summary>
    protected int callCDtime;   //宝藏刷新CD
    protected int countryWarTime;   //国战开始时间
    /// <summary>
    /// Stored exactly as the start-time packet sends it; no meaning is given to the value here.
    /// </summary>
    protected int curState;  //当前国战状态

    /// <summary>
    /// Each event is raised by its handler after the state it describes has been stored, so
    /// listeners read fresh values from the properties; every event is invoked only when it is not
    /// null.
    /// </summary>
    public System.Action OnJoinCampEvent;   //加入阵营，状态刷新
    public System.Action OnCongressRankEvent;   //阵营大会排名刷新
    public System.Action OnCampHonorEvent;   //阵营战功与功高
    public System.Action OnGotPrizeEvent;   //领取福利
    public System.Action OnWorshipSucEvent;   //崇拜成功
    public System.Action OnShowMilitary;            //军功    
    public System.Action OnGetLeaderEvent;  //获取统领统计
    public System.Action OnGetCountryEmployEvent;   //获得国战雇佣资料
    public System.Action OnRefreshCallTimeEvent;   //国战刷新CD
    public System.Action OnRefreshTopEvent;   //刷新排名
    public System.Action OnGetTopBossEvent;   //获取雇主与头目
    public System.Action OnGetTimerEvent;   //获得开始时间
    public System.Action OnFortBattleStartEvent;   //要塞战开始（血色教堂）
    /// <summary>
    /// Overwritten by each boss-position packet and used at once as the path-finding target.
    /// </summary>
    public Vector3 FortBossPos;                 //镇长官
    public System.Action OnGetCountryEvent;   //获得国战相关
    public System.Action OnGetCountryRecordEvent;   //获得国战记录
    public System.Action OnStartFortBattleCountDown; //开始国战倒计时
    /// <summary>
    /// Rebuilt from scratch by InitCampNPCInfors on each ranking packet; it stays empty when the
    /// packet carries no rates.
    /// </summary>
    public List<CampFortNPCInfor> campNpcInforList = new List<CampFortNPCInfor>();  //要塞npc的血量信息


    public CampInfo MyCampInfo
    {
        get { return myCampInfo; }
    }

    public bool CanWorship
    {
        get { return canWorship; }
    }

    public int CallCDtime
    {
        get { return callCDtime; }
    }

    public int CountryWarTime
    {
        get { return countryWarTime; }
    }

    public int CurState
    {
        get { return curState; }
    }
    /// <summary>
    /// Written only from S2C_CountryTop, and only while myCampInfo exists.
    /// </summary>
    public int FortBattleTime { set; get; }
    /// <summary>
    /// Returns a ready manager for _main. A new one is built when _main has none. Otherwise the
    /// existing instance is unregistered and initialised again. It stays the same object and keeps
    /// its event subscribers, but it loses myCampInfo, so Init rebuilds that from the player's
    /// current camp.
    /// </summary>
    public static CampMng CreateNew(MainPlayerMng _main)
    {
        if (_main.campMng == null)
        {
            CampMng _newmng = new CampMng();
            _newmng.Init(_main);
            return _newmng;
        }
        else
        {
            _main.campMng.UnRegist();
            _main.campMng.Init(_main);
            return _main.campMng;
        }
    }

    /// <summary>
    /// Registers every packet handler and, if no camp info exists, seeds it from
    /// mainPlayerInfo.Camp. UnRegist has to list exactly the same ID and handler pairs, or a reset
    /// leaves old handlers registered.
    /// </summary>
    private void Init(MainPlayerMng _main)
    {
        mainPlayerInfo = _main.MainPlayerInfo;
        MsgHander.Regist(0xD21A, S2C_Getongress);
        MsgHander.Regist(0xD21C, S2C_GetCampInfo);
        MsgHander.Regist(0xD221, S2C_GetActivity);
        MsgHander.Regist(0xD220, S2C_CampSuccess);
        MsgHander.Regist(0xD21F, S2C_WorshipSuc);
        MsgHander.Regist(0xD21E, S2C_Worship);
        MsgHander.Regist(0xD235, S2C_CampLeader);
        MsgHander.Regist(0xD237, S2C_GetCountryInfo);
        MsgHander.Regist(0xd238, S2C_GetCountryRecord);
        MsgHander.Regist(0xd239, S2C_CountryCall);
        MsgHander.Regist(0xd23A, S2C_CountryEntourageCall);
        MsgHander.Regist(0xd23B, S2C_GetLeaderCall);
        MsgHander.Regist(0xd23D, S2C_CountryTop);
        MsgHander.Regist(0xd23E, S2C_CountryFightTop);
        MsgHander.Regist(0xd23F, S2C_WarBtnTime);

        //统领处理
        MsgHander.Regist(0xd15a, S2C_HeadCampLeader);

        //要塞
        MsgHander.Regist(0xD285, S2C_FortBattleStart);
        MsgHander.Regist(0xD286, S2C_FortBossPos);

        // Only camp values 2 and 3 produce a CampInfo; any other value leaves myCampInfo null,
        // which the handlers below check for.
        if (myCampInfo == null)
        {
            if (mainPlayerInfo.Camp == 3 || mainPlayerInfo.Camp == 2)
            {
                CampData campData = new CampData(mainPlayerInfo.Camp);
                myCampInfo = new CampInfo(campData);
            }
        }


    }

    /// <summary>
    /// Mirrors Init pair for pair; clearing myCampInfo forces the next Init to rebuild it from the
    /// player's camp.
    /// </summary>
    private void UnRegist()
    {
        MsgHander.UnRegist(0xD21A, S2C_Getongress);
        MsgHander.UnRegist(0xD21C, S2C_GetCampInfo);
        MsgHander.UnRegist(0xD221, S2C_GetActivity);
        MsgHander.UnRegist(0xD220, S2C_CampSuccess);
        MsgHander.UnRegist(0xD21F, S2C_WorshipSuc);
        MsgHander.UnRegist(0xD21E, S2C_Worship);
        MsgHander.UnRegist(0xD235, S2C_CampLeader);
        MsgHander.UnRegist(0xD237, S2C_GetCountryInfo);
        MsgHander.UnRegist(0xd238, S2C_GetCountryRecord);
        MsgHander.UnRegist(0xd239, S2C_CountryCall);
        MsgHander.UnRegist(0xd23A, S2C_CountryEntourageCall);
        MsgHander.UnRegist(0xd23B, S2C_GetLeaderCall);
        MsgHander.UnRegist(0xd23D, S2C_CountryTop);
        MsgHander.UnRegist(0xd23E, S2C_CountryFightTop);
        MsgHander.UnRegist(0xd23F, S2C_WarBtnTime);

        //统领处理
        MsgHander.UnRegist(0xd15a, S2C_HeadCampLeader);

        //要塞
        MsgHander.UnRegist(0xD285, S2C_FortBattleStart);
        MsgHander.UnRegist(0xD286, S2C_FortBossPos);

        myCampInfo = null;
    }

    #region 协议处理

    #region DELEGATE
    /// <summary>
    /// Handles the join-camp reply. It replaces myCampInfo with one built from the new camp id and
    /// records the camp on the player. It then notifies listeners, opens the camp main UI and asks
    /// for the camp activity data, whose reply arrives in S2C_GetActivity.
    /// </summary>
    protected void S2C_GetCampInfo(Pt _pt)
    {
        pt_join_camp_d21c campInfo = _pt as pt_join_camp_d21c;
        if (campInfo != null)
        {
            CampData campData = new CampData((int)campInfo.campid);
            CampInfo _info = new CampInfo(campData);
            myCampInfo = _info;

            mainPlayerInfo.SetCamp((int)campInfo.campid);

            if (OnJoinCampEvent != null) { OnJoinCampEvent(); }

            GameCenter.uIMng.SwitchToUI(GUIType.CAMPMAIN);

            // Sent through GameCenter.campMng rather than through this instance.
            GameCenter.campMng.C2S_AskCampActivity();

        }

    }

    /// <summary>
    /// Vote data only updates an existing CampInfo, yet OnCongressRankEvent fires even when there
    /// is none.
    /// </summary>
    protected void S2C_Getongress(Pt _pt)
    {
        pt_camp_vote_data_d21a _votePt = _pt as pt_camp_vote_data_d21a;
        if (_votePt != null)
        {
            CampData campData = new CampData(_votePt);
            if (myCampInfo != null)
            {
                myCampInfo.UpdateCampInfo(campData);
            }
            if (OnCongressRankEvent != null) { OnCongressRankEvent.Invoke(); }
        }
    }

    /// <summary>
    /// After the activity data is stored, ShowTip recomputes the military red point from
    /// CanGetPrize.
    /// </summary>
    protected void S2C_GetActivity(Pt _pt)
    {
        pt_camp_activity_d221 _activityPt = _pt as pt_camp_activity_d221;
        if (_activityPt != null)
        {
            CampData campData = new CampData(_activityPt);
            if (myCampInfo != null)
            {
                myCampInfo.UpdateActivity(campData);
            }

            if (OnCampHonorEvent != null) { OnCampHonorEvent.Invoke(); }

            ShowTip();
        }
    }

    protected void S2C_Worship(Pt _pt)
    {
        pt_can_worship_d21e _pt_worship = _pt as pt_can_worship_d21e;
        if (_pt_worship != null)
        {
            // The flag is stored before the worship UI opens, so the UI reads the new value when
            // it appears.
            canWorship = _pt_worship.can_wor == 1;
            GameCenter.uIMng.SwitchToUI(GUIType.WORSHIP);
        }
    }

    /// <summary>
    /// A prize-claim reply marks the prize as taken, so the ShowTip call that follows removes the
    /// military red point.
    /// </summary>
    protected void S2C_CampSuccess(Pt _pt)
    {
        pt_military_prize_d220 _success = _pt as pt_military_prize_d220;
        if (_success != null)
        {
            if (myCampInfo != null)
            {
                myCampInfo.UpdateCanGetPrize(false);
            }

            if (OnGotPrizeEvent != null) { OnGotPrizeEvent(); }

            ShowTip();
        }
    }

    protected void S2C_WorshipSuc(Pt _pt)
    {
        pt_worship_response_d21f _suc = _pt as pt_worship_response_d21f;
        if (_suc != null)
        {
            canWorship = false;

            if (OnWorshipSucEvent != null) { OnWorshipSucEvent.Invoke(); }
        }
    }

    protected void S2C_CampLeader(Pt _pt)
    {
        pt_camp_leader_info_d235 _info = _pt as pt_camp_leader_info_d235;
        if (_info != null)
        {
            if (myCampInfo != null)
            {
                myCampInfo.UpdateLeader(_info);
            }
            if (OnGetLeaderEvent != null) { OnGetLeaderEvent.Invoke(); }
        }
    }

    //统领身份更新
    protected void S2C_HeadCampLeader(Pt _pt)
    {
        pt_update_camp_leader_d15a _info = _pt as pt_update_camp_leader_d15a;
        if (_info != null)
        {
            // The leader id is cast through int to CampLeaderTag, so the server value must match
            // that enum's underlying values.
            mainPlayerInfo.UpdateCampLeader((CampLeaderTag)(int)_info.camp_leader_id);
        }
    }

    /// <summary>
    /// 获得国战参战人员名单相关
    /// </summary>
    /// <param name="_pt"></param>
    protected void S2C_GetCountryInfo(Pt _pt)
    {
        pt_national_war_data_d237 _info = _pt as pt_national_war_data_d237;
        if (_info != null)
        {
            CountryFightData countryData = new CountryFightData(_info);
            if (countryData != null && myCampInfo != null)
            {
                myCampInfo.UpdateCountryBase(countryData);
            }
            if (OnGetCountryEvent != null) { OnGetCountryEvent.Invoke(); }
        }
    }
    
    //要塞战开始的通知（血色教堂）
    protected void S2C_FortBattleStart(Pt _pt)
    {
        pt_national_war_start_tips_d285 _info = _pt as pt_national_war_start_tips_d285;
        if (_info != null)
        {
            // The lambda is handed to messageMng as the callback of client message 331. Opening
            // the ANGELTRIAL UI therefore depends on that message, while OnFortBattleStartEvent
            // below fires immediately.
            GameCenter.messageMng.AddClientMsg(331, obj =>
            {
                GameCenter.uIMng.SwitchToUI(GUIType.ANGELTRIAL, GUIType.MANYACTIVITIES);
            });
            if (OnFortBattleStartEvent!=null)
            {
                OnFortBattleStartEvent.Invoke();
            }
        }
    }

    //发送镇长官的位置坐标，玩家得自动寻路过去
    protected void S2C_FortBossPos(Pt _pt)
    {
        pt_get_monster_pos_d286 _info = _pt as pt_get_monster_pos_d286;
        if (_info!=null)
        {
            // The packet coordinates become the boss position. Path finding is then aimed at that
            // point in the current scene, and the main player starts tracing toward it. The second
            // log only marks that these calls returned.
            FortBossPos=new Vector3(_info.x, _info.y, _info.z);
            Debug.Log("boss pos:" + FortBossPos);
            PathFindUtility.TraceToScene(GameCenter.curGameStage.SceneID, FortBossPos);
            GameCenter.curMainPlayer.GoTrace();
            Debug.Log("trace finished!");
        }
    }

    /// <summary>
    /// 获得国战的胜利败北资料
    /// </summary>
    /// <param name="_pt"></param>
    protected void S2C_GetCountryRecord(Pt _pt)
    {
        pt_national_war_record_d238 _info = _pt as pt_national_war_record_d238;
        if (_info != null)
        {
            if (myCampInfo != null)
            {
                myCampInfo.UpdateCountryRecord(_info);
            }
            if (OnGetCountryRecordEvent != null) { OnGetCountryRecordEvent.Invoke(); }
        }
    }

    /// <summary>
    /// 服务器返回国战相关时间CD
    /// </summary>
    /// <param name="_pt"></param>
    protected void S2C_CountryCall(Pt _pt)
    {
        pt_national_war_call_d239 _info = _pt as pt_national_war_call_d239;
        if (_info != null)
        {
            callCDtime = _info.cd_time;
            if (OnRefreshCallTimeEvent != null) { OnRefreshCallTimeEvent.Invoke(); }
        }
    }

    /// <summary>
    /// 服务器广播国战召集，提示是否响应
    /// </summary>
    /// <param name="_pt"></param>
    protected void S2C_GetLeaderCall(Pt _pt)
    {
        pt_national_war_call_broadcast_d23b _info = _pt as pt_national_war_call_broadcast_d23b;
        if (_info != null)
        {
            // Shows message 290 with the caller's name. The first callback answers through
            // C2S_AnswerCall and the second does nothing, so declining sends no packet.
            GameCenter.messageMng.AddClientMsg(290, new string[] { _info.name }, obj => 
            {
                C2S_AnswerCall();
            }, obj =>
            {
                return;
            });
        }
    }

    /// <summary>
    /// 接收国战雇佣数据包
    /// </summary>
    /// <param name="_pt"></param>
    protected void S2C_CountryEntourageCall(Pt _pt)
    {
        pt_national_war_scrolls_d23a _info = _pt as pt_national_war_scrolls_d23a;
        if (_info != null)
        {
            if (myCampInfo != null)
            {
                myCampInfo.UpdateCountryEnList(_info);
            }
            if (OnGetCountryEmployEvent != null) { OnGetCountryEmployEvent.Invoke(); }
        }
    }

    /// <summary>
    /// 获得国战榜
    /// </summary>
    /// <param name="_pt"></param>
    protected void S2C_CountryTop(Pt _pt)
    {
        pt_national_war_show_info_d23d _info = _pt as pt_national_war_show_info_d23d;
        if (_info != null)
        {
            if (myCampInfo != null)
            {
                // NPC rates and FortBattleTime are stored only when myCampInfo exists.
                // InitCampNPCInfors also raises OnRefreshTopEvent, so with a camp the event fires
                // twice per packet and listeners should handle repeated calls.
                myCampInfo.UpdateCountryTop(_info);
                InitCampNPCInfors(_info.rates);
                FortBattleTime = _info.time;
            }
            if (OnRefreshTopEvent != null) { OnRefreshTopEvent.Invoke(); }
        }
    }

    /// <summary>
    /// 国战开始时间
    /// </summary>
    /// <param name="_pt"></param>
    protected void S2C_WarBtnTime(Pt _pt)
    {
        pt_national_war_start_time_d23f _info = _pt as pt_national_war_start_time_d23f;
        if (_info != null)
        {
            countryWarTime = _info.time;
            curState = _info.stat;
            if (OnGetTimerEvent != null) { OnGetTimerEvent.Invoke(); }
            // Both events fire on every start-time packet, timer event first.
            if (OnStartFortBattleCountDown != null)
            {
                OnStartFortBattleCountDown.Invoke();
            }
        }
    }

        /// <summary>
    /// 接收排名Pt
    /// </summary>
    /// <param name="_pt"></param>
    protected void S2C_CountryFightTop(Pt _pt)
    {
        pt_national_war_tips_d23e _info = _pt as pt_national_war_tips_d23e;
        if (_info != null)
        {
            if (myCampInfo != null)
            {
                myCampInfo.UpdateBossInfo(_info);
            }
            if (OnGetTopBossEvent != null) { OnGetTopBossEvent.Invoke(); }
        }
    }

    #endregion

    /// <summary>
    /// 发包投票或查看
    /// </summary>
    /// <param name="_action"></param>
    public void C2S_AskCongress(CampAction _action)
    {
        // Request methods wrap an action code in pt_action_d002, or in pt_action_int_d003 when an
        // argument is needed. CampAction values are sent as their int value, while the other
        // methods send fixed literal codes.
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)_action });
    }

    public void C2S_AskVote(CampAction _action, ulong _id)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = (int)_action, data = _id });
    }

    /// <summary>
    /// 发包加入阵营
    /// </summary>
    /// <param name="_action"></param>
    public void C2S_AskJoinCamp(CampAction _action, ulong _id)
    {
        // Uses the same packet shape as C2S_AskVote; only the CampAction passed in tells the two
        // requests apart.
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = (int)_action, data = _id });
    }

    /// <summary>
    /// 阵营荣耀战功信息
    /// </summary>
    public void C2S_AskCampActivity()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 29 });
    }


    /// <summary>
    /// 领取阵营军功
    /// </summary>
    /// <param name="_action"></param>
    public void C2S_AskGetPrize(CampAction _action)
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)_action });
    }

    /// <summary>
    /// 阵营统领小宝箱崇拜
    /// </summary>
    /// <param name="_type">1仁义2荣誉3财富4武魂</param>
    public void C2S_Worship(int _type)
    {
        // A negative _type would be sign-extended into a very large ulong, so pass only the
        // documented values.
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = 27, data = (ulong)_type });
    }

    /// <summary>
    /// 阵营统领小宝箱能否崇拜
    /// </summary>
    public void C2S_CanWorship()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 30 });
    }

    public void C2S_ChangeSkill(int _skillID)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = 1331, data = (ulong)_skillID });
    }


    /// <summary>
    /// 获取统领统计
    /// </summary>
    public void C2S_GetLeader()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 41 });
    }

    /// <summary>
    /// 刷新国战相关宝藏
    /// </summary>
    public void C2S_CallEveryBody()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 44 });
    }

    /// <summary>
    /// 获取国战胜利败北记录
    /// </summary>
    public void C2S_AskRecord()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 45 });
    }

    #region 要塞战
    //寻找镇长官
    public void C2S_AskFindBoss(int _bossIndex)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = 144, data = (ulong)_bossIndex });
    }
    #endregion
    /// <summary>
    /// 接受答应刷新宝箱
    /// </summary>
    public void C2S_AnswerCall()
    {
        // Also sent from the confirm callback in S2C_GetLeaderCall.
        NetMsgMng.SendMsg(new pt_action_d002() { action = 46 });
    }

    /// <summary>
    /// 直接飞国战地图
    /// </summary>
    public void C2S_AskToFly()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 47 });
    }

    /// <summary>
    /// 获取国战雇佣资料
    /// </summary>
    public void C2S_AskEmployInfo()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 48 });
    }

    /// <summary>
    /// 获取国战参战人员名单
    /// </summary>
    public void C2S_AskCountryFightInfo()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 50 });
    }

    /// <summary>
    /// 国战捐献雇佣人员
    /// </summary>
    /// <param name="_id"></param>
    public void C2S_AskDonate(int _id)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = 49, data = (ulong)_id });
    }

    /// <summary>
    /// 国战开始时间
    /// </summary>
    public void C2S_AskCountryWarTime()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 52 });
    }

    /// <summary>
    /// 发包询问国战排名情况
    /// </summary>
    public void C2S_AskCountryWarBoss()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 53 });
    }

    /// <summary>
    /// 发包请求技能列表
    /// </summary>
    public void C2S_ReqSkillList()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 1329 });
    }

    /// <summary>
    /// 发包请求增加该条技能的1级
    /// </summary>
    public void C2S_ReqAddSkillLev(int _id)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = 1330, data = (ulong)_id });
    }

    #endregion


    /// <summary>
    /// 显示阵营主界面小红点
    /// </summary>
    public void ShowTip()
    {
        // Does nothing when there is no camp or the military function is closed, so any existing
        // red point stays as it is; otherwise the point mirrors CanGetPrize.
        if (myCampInfo != null && GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Miliatry))
        {
            if (myCampInfo.CanGetPrize)
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.Military);
            }
            else
            {
                GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.Military);
            }
        }
    }



    /// <summary>
    /// 处理要塞状态
    /// </summary>
    private void InitCampNPCInfors(List<hp_info_list> _npcHPList)
    {
        // Cleared first, so a null or empty rates list leaves the list empty instead of keeping
        // old entries.
        campNpcInforList.Clear();
        if (_npcHPList == null || _npcHPList.Count == 0)
        {
            return;
        }
        for (int i = 0; i < _npcHPList.Count; i++)
        {
            CampFortNPCInfor _npcInfor = new CampFortNPCInfor();
            // Each entry gets the NPC type, a fixed 100 and the server hp_rate; for example, type
            // 2 with hp_rate 40 gives Set(2, 100, 40).
            _npcInfor.Set((int) _npcHPList[i].type, 100, (int) _npcHPList[i].hp_rate);
            campNpcInforList.Add(_npcInfor);
        }
        // Empty input returns early, so this event is raised only when at least one entry was
        // added.
        if (OnRefreshTopEvent!=null)
        {
            OnRefreshTopEvent.Invoke();
        }
    }
}
