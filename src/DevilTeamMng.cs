/*
 * Keeps the client-side state for the devil siege team feature and exchanges its messages with the
 * server. Init registers five handlers with MsgHander; each handler casts the incoming packet,
 * copies its lists or counters into the public fields and then fires the matching System.Action so
 * open windows can redraw. The C2S_ methods only build a pt_action_d002 or pt_action_int_d003
 * packet with an action code and send it, and any result comes back later through those handlers.
 * CreateNew reuses the GameCenter instance when one exists, unregistering and clearing it before
 * registering again so handlers are not added twice. IsAbandonDevilMatch and IsInOtherMatching
 * make joining wait on other queued activities.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

public class DevilTeamMng
{
    #region field
    /// <summary>
    /// Server match state; the lobby window shows create and match for 0 and only cancel for 1, and
    /// IsAbandonDevilMatch also treats 1 as queued.
    /// </summary>
    public int curDevilMatchState;
    public int devilTeamId;              //当前小队ID
    public ulong leaderId;              //小队中队长的ID
    /// <summary>
    /// Reassigned to the list carried by each team-list packet rather than filled in place.
    /// </summary>
    public List<devil_team_list> devilTeamList = new List<devil_team_list>();     //魔族围剿小队列表
    public List<devil_team_des> devilPlayerList = new List<devil_team_des>();    //魔族围剿小队队员列表
    /// <summary>
    /// Rebuilt from the member list on every own-team packet and keyed by uid, so a later entry
    /// with the same uid overwrites an earlier one.
    /// </summary>
    public Dictionary<ulong, devil_team_des> devilPlayerDic = new Dictionary<ulong, devil_team_des>();      //魔族小队队员信息列表
    public List<devil_team_hp_list> devilPlayerHpList = new List<devil_team_hp_list>();       //魔族队员的血量列表
    public int devilTimes;                 //魔族挑战硕次数
    /// <summary>
    /// Holds an absolute deadline on the Time.time clock in whole seconds, not a remaining count; 0
    /// means no countdown.
    /// </summary>
    public int curColdTime=0;               //当前自己小队的倒计时
    
    public System.Action OnGetDevilTeamList;     //获取魔族小队信息监听
    public System.Action OnGetDevilPlayerList;   //获取魔族队员信息监听
    public System.Action OnGetDevilTimes;        //获取魔族挑战次数监听
    /// <summary>
    /// 获取魔族队员血量信息监听
    /// </summary>
    public System.Action OnGetDevilPlayerHp;     
    /// <summary>
    /// Compares the main player's id with leaderId from the last own-team packet; this decides who
    /// may kick, dissolve or use the add-player button.
    /// </summary>
    public bool isDevilTeamLeader
    {
        get
        {
            return GameCenter.curMainPlayer.id == leaderId;
        }
    }
    #endregion

    #region method

    /// <summary>
    /// Returns the manager to use: a fresh registered instance when GameCenter has none, otherwise
    /// the existing one after UnRegist clears its state and Init registers again, so a second call
    /// does not double-register. It does not store a new instance in GameCenter itself.
    /// </summary>
    public static DevilTeamMng CreateNew()
    {
        if (GameCenter.devilTeamMng == null)
        {
            DevilTeamMng mng = new DevilTeamMng();
            mng.Init();
            return mng;
        }
        else
        {
            GameCenter.devilTeamMng.UnRegist();
            GameCenter.devilTeamMng.Init();
            return GameCenter.devilTeamMng;
        }
    }

    /// <summary>
    /// 初始化监听
    /// </summary>
    protected void Init()
    {
        // Each message id is bound to one S2C_ handler; UnRegist must remove exactly the same id
        // and handler pairs.
        MsgHander.Regist(54319, S2C_GetDevilTeamData);
        MsgHander.Regist(54320, S2C_GetCurDevilTeamData);
        MsgHander.Regist(54322, S2C_GetDevilTimes);
        MsgHander.Regist(54323, S2C_GetDevilFriendReply);
        MsgHander.Regist(54324, S2C_GetDevilPlayerHp);
    }

    /// <summary>
    /// Removes the five handlers and resets team, leader, match state and all lists to empty;
    /// devilTimes, curColdTime and the callbacks keep their values.
    /// </summary>
    protected void UnRegist()
    {
        MsgHander.UnRegist(54319, S2C_GetDevilTeamData);
        MsgHander.UnRegist(54320, S2C_GetCurDevilTeamData);
        MsgHander.UnRegist(54322, S2C_GetDevilTimes);
        MsgHander.UnRegist(54323, S2C_GetDevilFriendReply);
        MsgHander.UnRegist(54324, S2C_GetDevilPlayerHp);
         curDevilMatchState = 0;
        devilTeamId = 0;
        leaderId = ulong.MinValue;
        devilTeamList.Clear();
        devilPlayerList.Clear();
        devilPlayerDic.Clear();
        devilPlayerHpList.Clear();
    }
    /// <summary>
    /// 获取公共小队信息
    /// </summary>
    /// <param name="_pt"></param>
    public void S2C_GetDevilTeamData(Pt _pt)
    {
        // A packet of another type casts to null and is ignored without firing any callback.
        pt_devil_team_info_d42f msg = _pt as pt_devil_team_info_d42f;
        if (msg != null)
        {
            this.curDevilMatchState = msg.devil_match_state;
            this.devilTeamList = msg.devil_team_list;

            if (OnGetDevilTeamList != null)
            {
                OnGetDevilTeamList.Invoke();
            }

            // Every team-list update also raises the toppk manager's OnIsMatchEvent when it has
            // listeners.
            if (GameCenter.toppkMng.OnIsMatchEvent != null)
            {
                GameCenter.toppkMng.OnIsMatchEvent.Invoke();
            }
        }
    }

    /// <summary>
    /// 获得当前自己小队的信息
    /// </summary>
    /// <param name="_pt"></param>
    public void S2C_GetCurDevilTeamData(Pt _pt)
    {
        pt_devil_team_d430 msg = _pt as pt_devil_team_d430;
        if (msg != null)
        {
            // The packet's team id is narrowed to int.
            this.devilTeamId = (int)msg.team_id;
            this.leaderId = msg.team_leader;
            this.devilPlayerList = msg.devil_team;
            // Cleared first so members who left the team do not stay in the dictionary.
            devilPlayerDic.Clear();
            for (int i = 0; i < msg.devil_team.Count; i++)
            {
                devilPlayerDic[msg.devil_team[i].uid] = msg.devil_team[i];
            }
            SceneType type = GameCenter.curGameStage.SceneType;

            // An all-empty packet (team 0, leader 0, no members) means the player has no team, so
            // outside dungeons the team list window opens unless HEROKILLER is current; any other
            // packet opens the member window outside dungeons unless it is already open.
            if (devilTeamId == 0 && leaderId == 0 && devilPlayerList.Count == 0 && type != SceneType.DUNGEONS)
            {
                if (GameCenter.uIMng.CurOpenType != GUIType.HEROKILLER)
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.DEVILTEAMWND, GUIType.NONE);
                }
            }
            else
            {
                if (GameCenter.uIMng.CurOpenType != GUIType.DEVILPLAYERWND&&type!=SceneType.DUNGEONS)
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.DEVILPLAYERWND, GUIType.NONE);
                }                
            }
            // Listeners run after the fields, the dictionary and any window switch are done.
            if (OnGetDevilPlayerList != null)
            {
                OnGetDevilPlayerList.Invoke();
            }
        }
    }

    /// <summary>
    /// 获取魔族挑战次数
    /// </summary>
    /// <param name="_pt"></param>
    public void S2C_GetDevilTimes(Pt _pt)
    {
        pt_devil_time_d432 msg = _pt as pt_devil_time_d432;
        if (msg != null)
        {
            // The unsigned server count is narrowed to int.
            this.devilTimes = (int)msg.time;
        }
        // Unlike the other handlers, this callback fires even when the packet cast fails.
        if (OnGetDevilTimes != null)
        {
            OnGetDevilTimes.Invoke();
        }
    }

    /// <summary>
    /// 获得异步回复数据
    /// </summary>
    /// <param name="_pt"></param>
    public void S2C_GetDevilFriendReply(Pt _pt)
    {
        pt_invite_devil_kill_team_d433 msg = _pt as pt_invite_devil_kill_team_d433;
        if (msg != null)
        {
            // Shows client message 1032 with the inviter's name; only when the player confirms
            // does it run IsInOtherMatching and then reply with the invite's team id.
            GameCenter.messageMng.AddClientMsg(1032, new string[] { msg.invite_name }, (object[] a) =>
            {
                    IsInOtherMatching(() =>
                    {
                        this.C2S_ReplayInviteData((int)msg.team_id);
                    });
            });
        }
    }

    /// <summary>
    /// 获得地宫队员HP列表信息
    /// </summary>
    /// <param name="_pt"></param>
    public void S2C_GetDevilPlayerHp(Pt _pt)
    {
        pt_devil_team_hp_info_d434 msg = _pt as pt_devil_team_hp_info_d434;
        if (msg != null)
        {
            this.devilPlayerHpList = msg.devil_team_hp_list;
            if (OnGetDevilPlayerHp != null)
            {
                OnGetDevilPlayerHp.Invoke();
            }
        }
    }

    /// <summary>
    /// 获取魔族小队列表
    /// </summary>
    public void C2S_GetDevilTeamList()
    {
        // Each C2S_ request is one send with no local state change; any reply arrives through the
        // registered handlers.
        pt_action_d002 msg = new pt_action_d002();
        msg.action = 1426;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// 创建自己的魔族小队
    /// </summary>
    public void C2S_CreateDevilTeam()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = 1423;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// 加入魔族小队
    /// </summary>
    /// <param name="_teamID"></param>
    public void C2S_ReqAddToDevilTeam(int _teamID)
    {
        pt_action_int_d003 msg = new pt_action_int_d003();
        msg.action = 1424;
        // The int team id is widened into the packet's ulong data field.
        msg.data = (ulong)_teamID;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// 匹配魔族小队
    /// </summary>
    public void C2S_ReqMatchDevilTeam()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = 1425;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// 取消匹配魔族围剿小队
    /// </summary>
    public void C2S_CancelMatchDEvilTeam()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = 1440;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// 请求招募信息
    /// </summary>
    public void C2S_AskRecruitPlayer()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = 1427;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// 离开魔族围剿小队
    /// </summary>
    public void C2S_LeaveDevilTeam()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = 1428;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// 解散魔族围剿小队
    /// </summary>
    public void C2S_DissolveDevilTeam()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = 1438;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// 邀请好友
    /// </summary>
    /// <param name="_friendID"></param>
    public void C2S_InviteFriendToTeam(ulong _friendID)
    {
        pt_action_int_d003 msg = new pt_action_int_d003();
        msg.action = 1429;
        msg.data = _friendID;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// 应答邀请数据
    /// </summary>
    public void C2S_ReplayInviteData(int _teamID)
    {
        pt_action_int_d003 msg = new pt_action_int_d003();
        msg.action = 1430;
        msg.data = (ulong)_teamID;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// 开始魔族允杀战斗
    /// </summary>
    public void C2S_StartToDevilGame()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = 1431;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// 获得魔族挑战次数
    /// </summary>
    public void C2S_GetDevilTimes()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = 1439;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// 请求踢出某个队员
    /// </summary>
    /// <param name="_uid"></param>
    public void C2S_ReqRemovePlayer(ulong _uid)
    {
        pt_action_int_d003 msg = new pt_action_int_d003();
        msg.action = 1441;
        msg.data = _uid;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// 请求队员血量信息
    /// </summary>
    public void C2S_GetDevilTeamHpList()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = 1442;
        NetMsgMng.SendMsg(msg);
    }

    public void C2S_ReqToChangeNext(int _sceneId)
    {
        pt_action_int_d003 msg = new pt_action_int_d003();
        msg.action = 4054;
        msg.data = (ulong)_sceneId;
        NetMsgMng.SendMsg(msg);
    }

    public void C2S_ReqToOut()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = 4055;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// 判断当前是否再魔族队列
    /// 如果在其他玩法中，且在一个魔族匹配队列中，弹出对话框提示是否放弃当前玩法，进行魔族匹配
    /// </summary>
    /// <returns></returns>
    public bool IsAbandonDevilMatch(Action _callBack)
    {
        // The player counts as queued when the match state is 1 or the member list is not empty.
        bool ret = curDevilMatchState == 1 || devilPlayerList.Count > 0;
        if (ret)
        {
            // Asks for confirmation with client message 1039; on confirm it cancels the queue if
            // still matching, otherwise dissolves the team as leader or leaves it as member, then
            // runs _callBack. The state is read again at confirm time, and the second handler does
            // nothing.
            GameCenter.messageMng.AddClientMsg(1039, (object[] p) =>
            {
                if (curDevilMatchState == 1)
                {
                    C2S_CancelMatchDEvilTeam();
                }
                else if (devilPlayerList.Count > 0)
                {
                    if (isDevilTeamLeader)
                    {
                        C2S_DissolveDevilTeam();
                    }
                    else
                    {
                        C2S_LeaveDevilTeam();
                    }
                }
                _callBack();
            }, (object[] p) => { });
        }

        // True means the dialog was shown and the caller should not act now; _callBack runs later
        // and only on confirm.
        return ret;
    }

    public void SetCurTeamColdTime(int _operator)
    {
        if (_operator == 1)
        {
            // The deadline is 30 seconds past Time.time truncated to whole seconds: at Time.time
            // 12.7 this stores 42.
            curColdTime = 30 + (int)Time.time;
        }
        else
        {
            curColdTime = 0;
        }
    }

    /// <summary>
    /// 根据条件排序列表
    /// </summary>
    /// <returns></returns>
    public List<devil_team_des> GetSortDevilList()
    {
        // Puts the leader first and keeps the other members in received order; if no member
        // matches leaderId the result has the same order as devilPlayerList.
        List<devil_team_des> list = new List<devil_team_des>();
        List<devil_team_des> teamOneList = new List<devil_team_des>();
        for (int i = 0; i < devilPlayerList.Count; i++)
        {
            if (GameCenter.devilTeamMng.leaderId == devilPlayerList[i].uid)
            {
                list.Add(devilPlayerList[i]);
            }
            else
            {
                teamOneList.Add(devilPlayerList[i]);
            }
        }
        list.AddRange(teamOneList);
        return list;
    }

    /// <summary>
    /// 判断是否正在其他活动匹配中
    /// </summary>
    /// <param name="_callback"></param>
    public void IsInOtherMatching(Action _callback)
    {
        // Checks the battlefield queue, then the toppk queue, then guild dungeon team membership,
        // stopping at the first that applies. The first two show their own abandon dialogs and run
        // _callback only on confirm; a guild dungeon team shows message 417 and never runs it.
        // With none active, _callback runs at once.
        bool ret1 = GameCenter.battleFieldMng.IsAbandonBattleMatch(()=>
        {
            if (_callback != null)
            {
                _callback();
            }
        });
        if (!ret1)
        {
            bool ret2 = GameCenter.toppkMng.IsAbandonToppkMatch(() =>
            {
                if (_callback != null)
                {
                    _callback();
                }
            });
            if (!ret2)
            {
                bool ret3 = GameCenter.guildMng.IsGuildDungeonTeam();
                if (!ret3)
                {
                    if (_callback != null)
                    {
                        _callback();
                    }
                }
                else
                {
                    GameCenter.messageMng.AddClientMsg(417);
                }
            }
        }
    }
    #endregion
}
