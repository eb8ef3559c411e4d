/*
 * Keeps the client's team state. Server messages registered in Init rebuild or patch the roster in
 * teammatesDic along with the team, leader and target IDs, then raise onTeammateUpdateEvent.
 * Invitations and join requests become confirm messages whose answers go back to the server.
 * Request methods only send action codes through NetMsgMng and leave state changes to those
 * messages. CreateNew reuses the existing manager, unregistering and clearing it before
 * registering again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

/// <summary>
/// 组队管理器：队伍与队员、邀请与申请、快速组队列表以及组队请求
/// </summary>
public class TeamMng
{
    /// <summary>
    /// 队员，以玩家ID(ulong)为键，值为TeamMenberInfo，包括主角自己
    /// </summary>
    protected FDictionary teammatesDic = new FDictionary();
    public FDictionary TeammatesDic
    {
        get { return teammatesDic; }
    }

    /// <summary>队伍ID，0为没有队伍</summary>
    public int TeamId = 0;
    /// <summary>队长ID</summary>
    public ulong LeaderId = 0;
    /// <summary>队伍目标(如裂隙)，0为普通队伍</summary>
    public int TeamTargetID = 0;
    /// <summary>队伍人数上限(发布组队时由界面设置)</summary>
    public int LimitNumb = 5;
    /// <summary>打开快速组队界面时要选中的组队类型</summary>
    public int curNeedOpenFindTeamType = 0;
    /// <summary>快速组队查到的队伍</summary>
    public List<select_speediness_team_list> findTeamList = new List<select_speediness_team_list>();

    /// <summary>队员变化</summary>
    public Action onTeammateUpdateEvent;
    /// <summary>组队成功(从没有队伍到有队伍)</summary>
    public Action OnTeamSuccessEvent;
    /// <summary>收到快速组队列表</summary>
    public Action OnGetFindTeamData;

    /// <summary>
    /// Based on the roster alone, so a TeamId without members still counts as not in a team.
    /// </summary>
    public bool isInTeam
    {
        get { return teammatesDic.Count > 0; }
    }

    public bool isLeader
    {
        // MainPlayerID falls back to 0 when there is no main player info.
        get { return isInTeam && LeaderId == MainPlayerID; }
    }

    protected ulong MainPlayerID
    {
        get { return GameCenter.mainPlayerMng.MainPlayerInfo == null ? 0 : GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID; }
    }

    public static TeamMng CreateNew()
    {
        if (GameCenter.teamMng == null)
        {
            TeamMng mng = new TeamMng();
            mng.Init();
            return mng;
        }
        // UnRegist runs before Init so each handler is registered only once, and it also clears
        // the team and find-team data; LimitNumb and the event subscribers are kept.
        GameCenter.teamMng.UnRegist();
        GameCenter.teamMng.Init();
        return GameCenter.teamMng;
    }

    protected void Init()
    {
        MsgHander.Regist(0xD022, S2C_TeamInfo);//队伍信息
        MsgHander.Regist(0xD023, S2C_MemberChange);//队员信息变化
        MsgHander.Regist(0xD024, S2C_TeamAsk);//队长邀请我
        MsgHander.Regist(0xD026, S2C_TeamReq);//有人申请入队
        MsgHander.Regist(0xD028, S2C_LeaderChange);//队长变化
        MsgHander.Regist(0xD029, S2C_MemberLeave);//队员离开
        MsgHander.Regist(0xD030, S2C_TeamDestroy);//队伍解散
        MsgHander.Regist(0xD421, S2C_FindTeam);//快速组队列表
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD022, S2C_TeamInfo);
        MsgHander.UnRegist(0xD023, S2C_MemberChange);
        MsgHander.UnRegist(0xD024, S2C_TeamAsk);
        MsgHander.UnRegist(0xD026, S2C_TeamReq);
        MsgHander.UnRegist(0xD028, S2C_LeaderChange);
        MsgHander.UnRegist(0xD029, S2C_MemberLeave);
        MsgHander.UnRegist(0xD030, S2C_TeamDestroy);
        MsgHander.UnRegist(0xD421, S2C_FindTeam);
        // Clearing here means a reused manager starts with no team.
        ClearTeam();
        findTeamList.Clear();
        curNeedOpenFindTeamType = 0;
    }

    /// <summary>
    /// 队员列表(按加入顺序)
    /// </summary>
    public List<TeamMenberInfo> GetTeamList()
    {
        List<TeamMenberInfo> list = new List<TeamMenberInfo>();
        foreach (TeamMenberInfo info in teammatesDic.Values)
        {
            list.Add(info);
        }
        return list;
    }

    protected void ClearTeam()
    {
        teammatesDic.Clear();
        TeamId = 0;
        LeaderId = 0;
        TeamTargetID = 0;
    }

    protected void UpdateMember(team_member_list _data)
    {
        // A missing entry comes back as null here and is added as a new member, while an existing
        // one is updated in place.
        TeamMenberInfo info = teammatesDic[_data.uid] as TeamMenberInfo;
        if (info == null)
            teammatesDic[_data.uid] = new TeamMenberInfo(_data);
        else
            info.SetBaseInfo(_data);
    }

    protected void TeammateUpdate()
    {
        if (onTeammateUpdateEvent != null) onTeammateUpdateEvent();
    }

    #region S2C
    protected void S2C_TeamInfo(Pt _pt)
    {
        pt_team_info_d022 msg = _pt as pt_team_info_d022;
        if (msg == null) return;
        // Taken before the rebuild so OnTeamSuccessEvent fires only on the change from an empty
        // roster to a filled one, not on every full refresh.
        bool wasInTeam = isInTeam;
        // Each full info message replaces the roster, dropping members absent from it.
        ClearTeam();
        TeamId = (int)msg.tid;
        LeaderId = msg.leader_id;
        TeamTargetID = (int)msg.target_id;
        for (int i = 0; i < msg.team_member_list.Count; i++)
        {
            UpdateMember(msg.team_member_list[i]);
        }
        TeammateUpdate();
        if (!wasInTeam && isInTeam && OnTeamSuccessEvent != null) OnTeamSuccessEvent();
    }

    protected void S2C_MemberChange(Pt _pt)
    {
        pt_team_member_chg_d023 msg = _pt as pt_team_member_chg_d023;
        if (msg == null) return;
        // Only listed members are added or updated, and nobody is removed here.
        for (int i = 0; i < msg.team_member_list.Count; i++)
        {
            UpdateMember(msg.team_member_list[i]);
        }
        TeammateUpdate();
    }

    protected void S2C_TeamAsk(Pt _pt)
    {
        pt_team_ask_d024 msg = _pt as pt_team_ask_d024;
        if (msg == null) return;
        // The accept and decline callbacks run later, when the player answers, and carry this
        // inviter's ID.
        ulong leader = msg.ask_uid;
        //#0#邀请你加入队伍
        GameCenter.messageMng.AddClientMsg(1003, new string[] { msg.ask_usr_name },
            (a) => { C2S_AnswerInvite(leader, true); }, (a) => { C2S_AnswerInvite(leader, false); });
    }

    protected void S2C_TeamReq(Pt _pt)
    {
        pt_team_req_d026 msg = _pt as pt_team_req_d026;
        if (msg == null) return;
        ulong req = msg.req_uid;
        //#0#申请加入队伍
        GameCenter.messageMng.AddClientMsg(1004, new string[] { msg.req_usr_name },
            (a) => { C2S_AnswerRequest(req, true); }, (a) => { C2S_AnswerRequest(req, false); });
    }

    protected void S2C_LeaderChange(Pt _pt)
    {
        pt_team_leader_chg_d028 msg = _pt as pt_team_leader_chg_d028;
        if (msg == null) return;
        LeaderId = msg.new_leader_uid;
        TeammateUpdate();
    }

    protected void S2C_MemberLeave(Pt _pt)
    {
        pt_team_member_leave_d029 msg = _pt as pt_team_member_leave_d029;
        if (msg == null) return;
        // 自己离开(或被踢出)时整个队伍清空
        if (msg.leave_uid == MainPlayerID)
            ClearTeam();
        else
            teammatesDic.Remove(msg.leave_uid);
        // Listeners are told in both cases, including when the player's own leave emptied the
        // roster.
        TeammateUpdate();
    }

    protected void S2C_TeamDestroy(Pt _pt)
    {
        // The message body is not read, and any destroy clears all team state.
        ClearTeam();
        TeammateUpdate();
    }

    protected void S2C_FindTeam(Pt _pt)
    {
        pt_select_speediness_team_d421 msg = _pt as pt_select_speediness_team_d421;
        if (msg == null) return;
        // The list from the message replaces the stored one rather than being copied into it.
        findTeamList = msg.select_speediness_team_list;
        if (OnGetFindTeamData != null) OnGetFindTeamData();
    }
    #endregion

    #region C2S
    /// <summary>
    /// 邀请玩家入队，邀请自己为创建队伍
    /// </summary>
    public void C2S_TeamInvite(ulong _uid)
    {
        // The target player ID goes in the action's data field.
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = 8041, data = _uid });
    }

    /// <summary>
    /// 申请加入该玩家的队伍
    /// </summary>
    public void C2S_TeamJoin(ulong _uid)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = 8042, data = _uid });
    }

    /// <summary>
    /// 离开队伍
    /// </summary>
    public void C2S_TeamOut()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 8043 });
    }

    /// <summary>
    /// 队长踢出队员
    /// </summary>
    public void C2S_TeamForceOut(ulong _uid)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = 8044, data = _uid });
    }

    /// <summary>
    /// 快速组队里加入队长为_leaderID的队伍
    /// </summary>
    public void C2S_AskAddToTeam(ulong _leaderID)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = 8045, data = _leaderID });
    }

    /// <summary>
    /// 发布组队(等级、战力要求，人数上限，组队类型)
    /// </summary>
    public void C2S_AskReleaseTeam(int _lev, int _gs, int _num, int _type)
    {
        // Fields are joined with |, so level 50, power 10000, 5 people and type 2 give
        // 50|10000|5|2.
        NetMsgMng.SendMsg(new pt_action_string_d004() { action = 8046, data = _lev + "|" + _gs + "|" + _num + "|" + _type });
    }

    /// <summary>
    /// 从聊天里发布的组队信息申请入队
    /// </summary>
    public void C2S_AskReleaseTeam(ChatInfo _info)
    {
        // Joining from chat is a join request sent to the chat message's sender.
        C2S_TeamJoin(_info.senderID);
    }

    /// <summary>
    /// 解散队伍
    /// </summary>
    public void C2S_ReqSolveTeam()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 8047 });
    }

    /// <summary>
    /// 请求附近的队伍
    /// </summary>
    public void C2S_NearTeam()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 8048 });
    }

    /// <summary>
    /// 按组队类型查找队伍
    /// </summary>
    public void C2S_AskFindTeamType(int _type)
    {
        // The type is widened to ulong to fit the data field.
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = 8049, data = (ulong)_type });
    }

    /// <summary>
    /// 回复队长的邀请
    /// </summary>
    protected void C2S_AnswerInvite(ulong _leaderID, bool _agree)
    {
        // Agree is sent as 1 and decline as 0.
        NetMsgMng.SendMsg(new pt_team_ans_ask_d025() { ans_uid = _leaderID, ans = _agree ? 1u : 0u });
    }

    /// <summary>
    /// 队长回复入队申请
    /// </summary>
    protected void C2S_AnswerRequest(ulong _reqID, bool _agree)
    {
        NetMsgMng.SendMsg(new pt_team_ans_req_d027() { ans_uid = _reqID, ans = _agree ? 1u : 0u });
    }
    #endregion
}
