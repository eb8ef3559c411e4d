/*
 * Keeps the client's copy of guild state and exchanges guild packets with the server. Init
 * registers one handler per incoming message id. Each handler casts the packet, converts its
 * entries into data objects kept in dictionaries or lists here (mirrored into myGuildInfo when it
 * exists), then fires Action callbacks so views can refresh. Outgoing requests are generic action
 * packets carrying a GuildAction code plus zero, one or two numbers or a string. The Union red
 * point is written both by GuildTip (pending applicants) and by SetGuildBuildRedDot (affordable
 * upgrade), so whichever runs last decides its state.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;
using System;


/// <summary>
/// Get instances through CreateNew so that message handlers are registered exactly once per
/// instance; many handlers also reach shared singletons through GameCenter.
/// </summary>
public class GuildMng
{
    /// <summary>
    /// Null while no guild data has arrived. The member, public-info and sign handlers create it on
    /// demand, and Init and SetGuildInfo set it back to null.
    /// </summary>
    protected GuildInfo myGuildInfo;
    /// <summary>
    /// Set in Init and cleared in UnRegist; S2C_GuildName writes the received guild name into it.
    /// </summary>
    protected MainPlayerInfo mainPlayerInfo;
    //公会列表
    private FDictionary guildDic = new FDictionary();
    public FDictionary GuildDic
    {
        get { return guildDic; }
    }
    //成员列表
    private FDictionary guildMemberDic = new FDictionary();
    public FDictionary GuildMemberDic
    {
        get { return guildMemberDic; }
    }

    /// <summary>
    /// Rebuilt from scratch by each applicant packet, so it always holds exactly the last list the
    /// server sent.
    /// </summary>
    protected List<GuildMemberData> newMemberList = new List<GuildMemberData>();
    protected FDictionary buildingDic = new FDictionary();
    protected List<GuildBuildingData> donateList = new List<GuildBuildingData>();
    /// <summary>
    /// Dungeon and spoils entries are merged by dungeonId and never pruned by their handlers; only
    /// Init and SetGuildInfo clear them.
    /// </summary>
    protected FDictionary guildDungeonDic = new FDictionary();
    protected FDictionary guildSpoilsDic = new FDictionary();
    /// <summary>
    /// Unlike the keyed dictionaries, damageList and dungeonStateList are cleared and refilled in
    /// packet order on every message, which keeps the server's ranking order.
    /// </summary>
    protected List<GuildDungeonData> damageList = new List<GuildDungeonData>();
    protected List<GuildDungeonData> dungeonStateList = new List<GuildDungeonData>();
    protected string notice = string.Empty;
    public string Notice
    {
        get { return notice; }
    }
    //本公会信息
    public GuildInfo MyGuildInfo
    {
        get { return myGuildInfo; }
    }
    //new tip
    protected bool newMemberTip = false;
    /// <summary>
    /// Assigning this property also refreshes the Union red point and notifies OnTipChangeEvent;
    /// writing the backing field directly, as Init does, does neither.
    /// </summary>
    public bool NewMemberTip
    {
        get { return newMemberTip; }
        set
        {
            newMemberTip = value;
            GuildTip();
            if (this.OnTipChangeEvent != null)
                this.OnTipChangeEvent();
        }
    }
    //Guild Mgr event
    public Action OnGetGuildListEvent;
    public Action OnUpdateMemberEvent;
    public Action OnUpdateNoticeEvent;
    public Action OnGetNewMemberEvent;
    public Action OnGetBuildingEvent;
    public Action OnGetDonateRecordEvent;
    public Action OnGetSpoilsEvent;
    public Action OnGetDungeonEvent;
    public Action OnGetDamageEvent;
    public Action OnGetStateEvent;
    public Action OnGetPublicEvent;
    public Action OnTipChangeEvent;
    public Action OnSignEvent;
    public Action OnGetGuildPoint;
    public Action GuildeOperatorEvent;

    //UI Gui Btn Event
    public Action OnGuildBoxEvent;
    /// <summary>
    /// Receives the whole accumulated record queue, not just the records from the latest packet.
    /// </summary>
    public Action<LimmitQueue<st.net.NetBase.donation_record_list>> OnDonateEvent;
    public bool isOpenDonateWnd;
    public bool isOpenGuildAngel;
    //CreateGuild
    public static GuildMng CreateNew(MainPlayerMng _main)
    {
        // First call: builds and initialises a new manager. Later calls reuse the one held by
        // _main, unregistering its handlers before Init registers them again, so each message is
        // never delivered twice to the same object.
        if (null == _main.guildMng)
        {
            GuildMng guildMng = new GuildMng();
            guildMng.Init(_main);
            return guildMng;
        }
        else
        {
            _main.guildMng.UnRegist();
            _main.guildMng.Init(_main);
            return _main.guildMng;
        }
    }
    //init com
    protected void Init(MainPlayerMng _main)
    {
        // Player info is captured before any handler is registered, because S2C_GuildName writes
        // into it.
        mainPlayerInfo = _main.MainPlayerInfo;

        // Each message id is tied to one handler below, and UnRegist removes them by the same id
        // and delegate pair.
        MsgHander.Regist((int)MESSAGE_ID.MSG_SERVER_ALL_GUILD_LIST_INFO, S2C_GetGuildList);
        MsgHander.Regist((int)MESSAGE_ID.MSG_SERVER_GUILD_MEMBER_INFO, S2C_GetGuildMember);
        MsgHander.Regist((int)MESSAGE_ID.MSG_SERVER_GUILD_COMMONALITY_INFO, S2C_GuildPublicInfo);
        MsgHander.Regist((int)MESSAGE_ID.MSG_SERVER_GUILD_MEMBERS_ENTRY_INFO, S2C_GetNewMemberList);
        MsgHander.Regist((int)MESSAGE_ID.MSG_SERVER_GUILD_SUCCEED_INFO, S2C_Succeed);
        MsgHander.Regist((int)MESSAGE_ID.MSG_SERVER_PUSH_GUILD_NOTICE, S2C_GuildNotice);
        MsgHander.Regist((int)MESSAGE_ID.MSG_SERVER_GUILD_DONATION_RECORD, S2C_DonateRecord);
        MsgHander.Regist((int)MESSAGE_ID.MSG_SERVER_GUILD_BUILDING_INFO, S2C_GetBuildingList);
        MsgHander.Regist((int)MESSAGE_ID.MSG_SERVER_GET_GUILD_COPY_LIST, S2C_GetGuildDungeonList);
        MsgHander.Regist((int)MESSAGE_ID.MSG_SERVER_GET_GUILD_COPY_SPOILS_LIST, S2C_GetSpoilsList);
        MsgHander.Regist((int)MESSAGE_ID.MSG_SERVER_GUILD_COPY_DAMAGE_RANKING, S2C_Damage);
        MsgHander.Regist((int)MESSAGE_ID.MSG_SERVER_GUILD_COPY_ENTER_RANKING, S2C_DungeonState);
        MsgHander.Regist((int)MESSAGE_ID.MSG_SERVER_GUILD_NAME_INFO, S2C_GuildName);
        MsgHander.Regist((int)MESSAGE_ID.MSG_SERVER_GUILD_MEMBERS_APPLY, S2C_NewMemberTip);
        MsgHander.Regist((int)MESSAGE_ID.MSG_SERVER_GUILD_ADJUST_POSITION, S2C_GetPosition);
        MsgHander.Regist((int)MESSAGE_ID.MSG_GUILD_INVITE_YOU_INTFO, S2C_GetInvitedData);
        MsgHander.Regist((int)MESSAGE_ID.MSG_SERVER_GUILD_RED_BOX, S2C_GotNewGuildRedBag);
        MsgHander.Regist((int)MESSAGE_ID.MSG_SERVER_ALL_GUILD_RED_INFO, S2C_GotRedBoxInfo);
        MsgHander.Regist((int)MESSAGE_ID.MSG_SERVER_REV_GUILD_RED_RESPONSE, S2C_GotRedBoxResult); MsgHander.Regist((int)MESSAGE_ID.MSG_SERVER_GET_GUILD_COPY_LIST_D191, S2C_GetGuildNewDungeonList);
        MsgHander.Regist((int)MESSAGE_ID.MSG_SERVER_GET_GUILD_COPY_TEAM_LIST, S2C_DungeonPlayerInfo);
        MsgHander.Regist((int)MESSAGE_ID.MSG_GUILD_SERVER_NOTIFY_CALLUPON_DATA, S2C_GuildPlayerGotTips);
        MsgHander.Regist((int)MESSAGE_ID.MSG_SERVER_GUILD_SIGN_INFOMATION, S2C_SignInfo);
        MsgHander.Regist((int)MESSAGE_ID.MSG_SERVER_GUILD_WAREHOUSE_INFO, S2C_GetGuildBox);
        MsgHander.Regist((int)MESSAGE_ID.MSG_SERVER_GUILD_ANGEL_INFO, S2C_GuildAngel);
        MsgHander.Regist((int)MESSAGE_ID.MSG_GUILD_EXTRA_COPY_LIST, S2C_GuildDaungeInfo);
        MsgHander.Regist((int)MESSAGE_ID.MSG_SERVER_GUILDPOINT_REWARD_INFO, S2C_GuildPointInfo);
        MsgHander.Regist((int)MESSAGE_ID.MSG_SERVER_GUILD_HOMELAND_TIME, S2C_GotHomelandTime);
        MsgHander.Regist((int)MESSAGE_ID.MSG_SERVER_GUILD_HOMELAND_MONSTER, S2C_GotHomelandMonster);

        // Wipes this guild's data and UI flags so a reused manager starts like a fresh one. The
        // guild list and invitations are cleared in UnRegist instead.
        myGuildInfo = null;
        guildMemberDic.Clear();
        guildSpoilsDic.Clear();
        guildDungeonDic.Clear();
        buildingDic.Clear();
        recordList.Clear();
        destoryList.Clear();
        newMemberTip = false;
        this.HasSendWages = false;
        this.GuildRanking = 0;
        this.HasGuildRankReward = false;
        // The red-box flag starts out true, unlike the other flags, both here and in UnRegist.
        this.HasRedBox = true;
        this.FirstRequestTeamInfo = true;
        this.HasDisplayGuildBtn = false;
        this.FirstOpenWnd = true;
        guildNewDungeonDic.Clear();
        guildNewDungeonPlayerDic.Clear();
        GuildDraungeState = false;
        guildHomelandState = false;
        guildHomelandStartTime = 0;
        guildHomelandEndTime = 0;
        guildHomelandMonster = 0;
    }
    
    /// <summary>
    /// Detaches handlers and drops list, invitation and player references. CreateNew calls Init
    /// right after this, which restores mainPlayerInfo.
    /// </summary>
    protected void UnRegist()
    {
        MsgHander.UnRegist((int)MESSAGE_ID.MSG_SERVER_ALL_GUILD_LIST_INFO, S2C_GetGuildList);
        MsgHander.UnRegist((int)MESSAGE_ID.MSG_SERVER_GUILD_MEMBER_INFO, S2C_GetGuildMember);
        MsgHander.UnRegist((int)MESSAGE_ID.MSG_SERVER_GUILD_COMMONALITY_INFO, S2C_GuildPublicInfo);
        MsgHander.UnRegist((int)MESSAGE_ID.MSG_SERVER_GUILD_MEMBERS_ENTRY_INFO, S2C_GetNewMemberList);
        MsgHander.UnRegist((int)MESSAGE_ID.MSG_SERVER_GUILD_SUCCEED_INFO, S2C_Succeed);
        MsgHander.UnRegist((int)MESSAGE_ID.MSG_SERVER_PUSH_GUILD_NOTICE, S2C_GuildNotice);
        MsgHander.UnRegist((int)MESSAGE_ID.MSG_SERVER_GUILD_DONATION_RECORD, S2C_DonateRecord);
        MsgHander.UnRegist((int)MESSAGE_ID.MSG_SERVER_GUILD_BUILDING_INFO, S2C_GetBuildingList);
        MsgHander.UnRegist((int)MESSAGE_ID.MSG_SERVER_GET_GUILD_COPY_LIST, S2C_GetGuildDungeonList);
        MsgHander.UnRegist((int)MESSAGE_ID.MSG_SERVER_GET_GUILD_COPY_SPOILS_LIST, S2C_GetSpoilsList);
        MsgHander.UnRegist((int)MESSAGE_ID.MSG_SERVER_GUILD_COPY_DAMAGE_RANKING, S2C_Damage);
        MsgHander.UnRegist((int)MESSAGE_ID.MSG_SERVER_GUILD_COPY_ENTER_RANKING, S2C_DungeonState);
        MsgHander.UnRegist((int)MESSAGE_ID.MSG_SERVER_GUILD_NAME_INFO, S2C_GuildName);
        MsgHander.UnRegist((int)MESSAGE_ID.MSG_SERVER_GUILD_MEMBERS_APPLY, S2C_NewMemberTip);
        MsgHander.UnRegist((int)MESSAGE_ID.MSG_SERVER_GUILD_ADJUST_POSITION, S2C_GetPosition);
        MsgHander.UnRegist((int)MESSAGE_ID.MSG_GUILD_INVITE_YOU_INTFO, S2C_GetInvitedData);
        MsgHander.UnRegist((int)MESSAGE_ID.MSG_SERVER_ALL_GUILD_RED_INFO, S2C_GotRedBoxInfo);
        MsgHander.UnRegist((int)MESSAGE_ID.MSG_SERVER_REV_GUILD_RED_RESPONSE, S2C_GotRedBoxResult);
        MsgHander.UnRegist((int)MESSAGE_ID.MSG_SERVER_GET_GUILD_COPY_LIST_D191, S2C_GetGuildNewDungeonList);
        MsgHander.UnRegist((int)MESSAGE_ID.MSG_SERVER_GET_GUILD_COPY_TEAM_LIST, S2C_DungeonPlayerInfo);
        MsgHander.UnRegist((int)MESSAGE_ID.MSG_GUILD_SERVER_NOTIFY_CALLUPON_DATA, S2C_GuildPlayerGotTips);
        MsgHander.UnRegist((int)MESSAGE_ID.MSG_SERVER_GUILD_SIGN_INFOMATION, S2C_SignInfo);
        MsgHander.UnRegist((int)MESSAGE_ID.MSG_SERVER_GUILD_WAREHOUSE_INFO, S2C_GetGuildBox);
        MsgHander.UnRegist((int)MESSAGE_ID.MSG_SERVER_GUILD_ANGEL_INFO, S2C_GuildAngel);
        MsgHander.UnRegist((int)MESSAGE_ID.MSG_GUILD_EXTRA_COPY_LIST, S2C_GuildDaungeInfo);
        MsgHander.UnRegist((int)MESSAGE_ID.MSG_SERVER_GUILDPOINT_REWARD_INFO, S2C_GuildPointInfo);
        MsgHander.UnRegist((int)MESSAGE_ID.MSG_SERVER_GUILD_HOMELAND_TIME, S2C_GotHomelandTime);
        MsgHander.UnRegist((int)MESSAGE_ID.MSG_SERVER_GUILD_HOMELAND_MONSTER, S2C_GotHomelandMonster);

        guildDic.Clear();
        guildeInvitedDataList.Clear();
        mainPlayerInfo = null;

        this.HasSendWages = false;
        this.GuildRanking = 0;
        this.HasGuildRankReward = false;
        this.HasRedBox = true;
        this.FirstRequestTeamInfo = true;
        this.HasDisplayGuildBtn = false;
        this.FirstOpenWnd = true;
        guildNewDungeonDic.Clear();
        guildNewDungeonPlayerDic.Clear();
    }
  
    //获取公会列表
    protected void S2C_GetGuildList(Pt pt)
    {
        // A packet of another type fails the cast and is ignored.
        pt_all_guild_list_info_d111 info = pt as pt_all_guild_list_info_d111;
        if (info != null)
        {
            // guild_state 0 makes the packet replace the whole list; any other value merges into
            // it. Example: stored guilds {1,2}, packet {2,3}: with state 0 the result is {2,3};
            // with state 1 it is {1,2,3}, and guild 2 is overwritten.
            if (info.guild_state == 0)
                guildDic.Clear();

            foreach (guild_info_list _guild in info.guild_info_list)
            {
                GuildData guildData = new GuildData(_guild);
                if (!guildDic.ContainsKey(guildData.guildId))
                    guildDic.Add(guildData.guildId, guildData);
                else
                    guildDic[guildData.guildId] = guildData;
            }

            if (OnGetGuildListEvent != null)
            {
                OnGetGuildListEvent();
            }
        }
    }

   /// <summary>
    /// 接收成员列表消息
    /// </summary>
    /// <param name="pt"></param>
    protected void S2C_GetGuildMember(Pt pt)
    {
        // Members are inserted or overwritten by memberID, never removed here; removals happen
        // through MemberUpdate after an action-1 or action-2 success packet.
        pt_guild_member_info_d112 info = pt as pt_guild_member_info_d112;
        if (info != null)
        {
            foreach (guild_member_list member in info.guild_member_list)
            {
                GuildMemberData guildMemberData = new GuildMemberData(member);
                if (!guildMemberDic.ContainsKey(guildMemberData.memberID))
                    guildMemberDic.Add(guildMemberData.memberID, guildMemberData);
                else
                    guildMemberDic[guildMemberData.memberID] = guildMemberData;
            }
            // The full member dictionary is handed over, so GuildInfo sees earlier members along
            // with the ones in this packet.
            if (myGuildInfo != null)
                myGuildInfo.UpdateGuildMember(guildMemberDic);
            else
            {
                myGuildInfo = new GuildInfo();
                myGuildInfo.UpdateGuildMember(guildMemberDic);
            }
      
            if (this.OnUpdateMemberEvent != null)
                this.OnUpdateMemberEvent();
        }
    }

   /// <summary>
    /// 公会信息
    /// </summary>
    /// <param name="pt"></param>
    protected void S2C_GuildPublicInfo(Pt pt)
    {
        pt_guild_commonality_d114 info = pt as pt_guild_commonality_d114;
        if (info != null)
        {
            // A guild id of 0 drops the packet before any state changes or events fire.
            if (info.guild_id == 0)
                return;
            GuildData data = new GuildData(info);
            // Creates the guild record from this packet when none exists yet; otherwise the server
            // data is merged into the existing one.
            if (this.myGuildInfo == null)
            {
                GuildInfo guildInfo = new GuildInfo(data);
                this.myGuildInfo = guildInfo;
            }
            else
                myGuildInfo.UpdateServerData(data);

            // The CHECKDETAILS request is sent only while something listens to OnGetPublicEvent.
            // It reads the id through GameCenter.guildMng.MyGuildInfo rather than
            // this.myGuildInfo.
            if (this.OnGetPublicEvent != null)
            {
                GameCenter.guildMng.C2S_OneDataAsk(GuildAction.CHECKDETAILS, (ulong)GameCenter.guildMng.MyGuildInfo.GuildId);
                this.OnGetPublicEvent();
            }
                
            if (this.OnTipChangeEvent != null)
                this.OnTipChangeEvent();
        }
    }

    /// <summary>
    /// 接收新申请者消息
    /// </summary>
    /// <param name="pt"></param>
    protected void S2C_GetNewMemberList(Pt pt)
    {
        // The list is cleared before the type check, so even a packet that fails the cast leaves
        // it empty.
        newMemberList.Clear();
        pt_members_entry_d113 info = pt as pt_members_entry_d113;
        if (info != null)
        {
            for (int i = 0; i < info.guild_members_entry_list.Count; i++)
            {
                GuildMemberData data = new GuildMemberData(info.guild_members_entry_list[i]);
                newMemberList.Add(data);
            }
            if (myGuildInfo != null)
                myGuildInfo.UpdateNewMember(newMemberList);
            if (this.OnGetNewMemberEvent != null)
                this.OnGetNewMemberEvent();

            // Setting the property, not the field, sets or clears the red point: an empty
            // applicant list removes it, a non-empty one adds it.
            this.NewMemberTip = newMemberList.Count == 0 ? false : true;
        }
    }
   
    /// <summary>
    /// 公会公告
    /// </summary>
    /// <param name="pt"></param>
    protected void S2C_GuildNotice(Pt pt)
    {
        pt_guild_notice_d138 info = pt as pt_guild_notice_d138;
        if (info != null)
        {
            // The notice is stored on the manager even when no guild record exists yet, so Notice
            // is readable before myGuildInfo is built.
            notice = info.data;
            if (myGuildInfo != null)
                myGuildInfo.UpdateNotice(info.data);
            if (OnUpdateNoticeEvent != null)
                OnUpdateNoticeEvent();
        }
    }

    /// <summary>
    /// Building data keyed by buildingID; this dictionary, not buildingDic, is the one the building
    /// handler fills.
    /// </summary>
    protected FDictionary builderDic = new FDictionary();

    public FDictionary BuilderDic
    {
        get { return builderDic; }
        private set { builderDic = value; }
    }
    protected void S2C_GetBuildingList(Pt _pt)
    {
        pt_guild_building_list_d11a info = _pt as pt_guild_building_list_d11a;
        if (info != null)
        {
            // Each building packet replaces the whole set, so buildings missing from the packet
            // disappear.
            builderDic.Clear();
            // DonateValue has to be updated before SetGuildBuildRedDot at the end, because that
            // check compares upgrade costs against it.
            this.DonateValue = (int)info.guild_contribution;
            for (int i = 0; i < info.guild_building_list.Count; i++)
            {
                GuildBuildingData data = new GuildBuildingData(info.guild_building_list[i]);
                if (!builderDic.ContainsKey(data.buildingID))
                    builderDic.Add(data.buildingID, data);
                else
                    builderDic[data.buildingID] = data;
            }
            if (myGuildInfo != null)
                myGuildInfo.UpdataBuilding(builderDic);
            if (this.OnGetBuildingEvent != null)
                this.OnGetBuildingEvent();
            if (this.OnGetPublicEvent != null)
                this.OnGetPublicEvent();
            if (this.OnGetGuildPoint != null)
                this.OnGetGuildPoint();
            // The red dot is recomputed only after the building, public-info and point listeners
            // have run.
            this.SetGuildBuildRedDot(builderDic);
        }
    }

    public List<uint> destoryList = new List<uint>();

    /// <summary>
    /// Built with a limit of 50. Records from every donation packet are appended and kept until
    /// Init clears the queue.
    /// </summary>
    public LimmitQueue<st.net.NetBase.donation_record_list> recordList = new LimmitQueue<st.net.NetBase.donation_record_list>(50);


    /// <summary>
    /// Entries are merged by dungeonId; a dungeon missing from a later packet keeps its old data.
    /// </summary>
    public void S2C_GetGuildDungeonList(Pt _pt)
    {
        pt_guild_copy_list_d11c info = _pt as pt_guild_copy_list_d11c;
        if (info != null)
        {
            for (int i = 0; i < info.guild_copy_list.Count; i++)
            {
                GuildDungeonData data = new GuildDungeonData(info.guild_copy_list[i]);
                if (!guildDungeonDic.ContainsKey(data.dungeonId))
                    guildDungeonDic.Add(data.dungeonId, data);
                else
                    guildDungeonDic[data.dungeonId] = data;
            }
            if (myGuildInfo != null)
                myGuildInfo.UpdataDungeonList(guildDungeonDic);
            if (this.OnGetDungeonEvent != null)
                OnGetDungeonEvent();
        }
    }

    /// <summary>
    /// Spoils use the same data type as dungeons but a separate dictionary, so the same dungeonId
    /// can appear in both with different content.
    /// </summary>
    public void S2C_GetSpoilsList(Pt _pt)
    {
        pt_guild_copy_trophy_d11d info = _pt as pt_guild_copy_trophy_d11d;
        if (info != null)
        {
            for (int i = 0; i < info.guild_copy_trophy_list.Count; i++)
            {
                GuildDungeonData data = new GuildDungeonData(info.guild_copy_trophy_list[i]);
                if (!guildSpoilsDic.ContainsKey(data.dungeonId))
                    guildSpoilsDic.Add(data.dungeonId, data);
                else
                    guildSpoilsDic[data.dungeonId] = data;
            }
            if (myGuildInfo != null)
                myGuildInfo.UpdataSpoils(guildSpoilsDic);
            if (this.OnGetSpoilsEvent != null)
                OnGetSpoilsEvent();
        }
    }

    protected void S2C_Damage(Pt _pt)
    {
        // Cleared before the cast, so a mismatched packet leaves the ranking empty without firing
        // OnGetDamageEvent.
        damageList.Clear();
        pt_guild_copy_damage_ranking_d11f info = _pt as pt_guild_copy_damage_ranking_d11f;
        if (info != null)
        {
            for (int i = 0; i < info.guild_copy_damage_ranking.Count; i++)
            {
                GuildDungeonData data = new GuildDungeonData(info.guild_copy_damage_ranking[i]);
                damageList.Add(data);
            }
            if (myGuildInfo != null)
                myGuildInfo.UpdataDamage(damageList);
            if (OnGetDamageEvent != null)
                OnGetDamageEvent();
        }
    }
    protected void S2C_DungeonState(Pt _pt)
    {
        // Same clear-then-rebuild pattern as the damage ranking, which keeps the server's entry
        // order.
        dungeonStateList.Clear();
        pt_guild_copy_enter_d11e info = _pt as pt_guild_copy_enter_d11e;
        if (info != null)
        {
            for (int i = 0; i < info.guild_copy_enter_list.Count; i++)
            {
                GuildDungeonData data = new GuildDungeonData(info.guild_copy_enter_list[i]);
                dungeonStateList.Add(data);
            }
            if (myGuildInfo != null)
                myGuildInfo.UpdataState(dungeonStateList);
            if (OnGetStateEvent != null)
                OnGetStateEvent();
        }
    }

    protected void S2C_GuildName(Pt _pt)
    {
        pt_guild_name_d137 info = _pt as pt_guild_name_d137;
        if (info != null)
        {
            // Only the player's guild name is updated; guild records and events are left
            // untouched.
            mainPlayerInfo.UpdateGuildName(info.guild_name);
        }
    }

    
    /// <summary>
    /// Each entry in the packet is dispatched by success_action: 1 removes a member (or wipes guild
    /// state if it is the local player); 2 does the same and fires OnQuitGuildEvent; 3 opens the
    /// guild main window; 4 wipes guild state and fires OnQuitGuildEvent; 5 opens the main window
    /// unless it is already current. GuildeOperatorEvent fires once after all entries.
    /// </summary>
    protected void S2C_Succeed(Pt _pt)
    {
        pt_guild_succeed_d115 info = _pt as pt_guild_succeed_d115;
        if (info != null)
        {
            for (int i = 0; i < info.get_success_list.Count; i++)
            {
                if (info.get_success_list[i].success_action == 1)
                {
                    // MemberUpdate compares the id with the local player, so one action-1 entry
                    // can either prune another member or reset everything.
                    MemberUpdate(info.get_success_list[i].success_data);
                }
                if (info.get_success_list[i].success_action == 2)
                {
                    MemberUpdate(info.get_success_list[i].success_data);
                    if (this.OnQuitGuildEvent != null)
                        this.OnQuitGuildEvent();
                }
                if (info.get_success_list[i].success_action == 3)
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.GUILDMAIN);
                }
                if (info.get_success_list[i].success_action == 4)
                {
                    SetGuildInfo();
                    if (this.OnQuitGuildEvent != null)
                        this.OnQuitGuildEvent();
                }
                if (info.get_success_list[i].success_action == 5)
                {
                    if (GameCenter.uIMng.CurOpenType == GUIType.GUILDMAIN)
                    {
                        // Skips to the next entry; nothing else in this entry would run anyway.
                        continue;
                    }
                    else
                    {
                        //没加入工会 转页面
                        GameCenter.uIMng.SwitchToUI(GUIType.GUILDMAIN);
                    }
                }
            
            }
            if (this.GuildeOperatorEvent != null)
                this.GuildeOperatorEvent();
        }
    }

    //新成员申请 提示
    protected void S2C_NewMemberTip(Pt _pt)
    {
        pt_guild_member_verify_d141 info = _pt as pt_guild_member_verify_d141;
        if (info != null)
        {
            // Any packet of this type counts as a new application; its content is not read.
            NewMemberTip = true;
            GuildTip();
        }
    }

    protected void S2C_GetPosition(Pt _pt)
    {
        pt_guild_post_d171 info = _pt as pt_guild_post_d171;
        if (info != null)
        {
            // The position update is dropped when no guild record exists yet.
            if (myGuildInfo != null)
                myGuildInfo.UpdatePosition((int)info.post_id);
        }
    }

    protected void S2C_GetInvitedData(Pt _pt)
    {
        // Invitations are de-duplicated by UserName: the first invitation from a name is kept and
        // later ones are ignored, but UpdateInvitedDataEvent fires either way.
        pt_invite_join_guild_d119 invitedData = _pt as pt_invite_join_guild_d119;
        GuildeInvitedData info = new GuildeInvitedData(invitedData);
        if (info != null)
        {
            GuildeInvitedData check = guildeInvitedDataList.Find(temp => { return string.Equals(info.UserName, temp.UserName); });
            if (check == null)
            {
                guildeInvitedDataList.Add(info);
            }
        }
        if (UpdateInvitedDataEvent != null)
            UpdateInvitedDataEvent();
    }
    #region 操作
    /// <summary>
    /// 客户端信息请求接口
    /// 操作:获取，获取，获取自身，
    /// </summary>
    /// <param name="_action"></param>
    public void C2S_NoDataAsk(GuildAction _action)
    {
        // Requests that need only an action code; the server replies through one of the registered
        // handlers.
        NetMsgMng.SendMsg(new pt_action_d002()
        {
            action = (int)_action,
        });
    }

    public void C2S_OneDataAsk(GuildAction _action, ulong _dataOne)
    {
        // One-number variant. It is also used internally, e.g. CHECKDETAILS with the guild id.
        NetMsgMng.SendMsg(new pt_action_int_d003()
        {
            action = (int)_action,
            data = _dataOne
        });
    }
    
    public void C2S_TwoDataAsk(GuildAction _action, ulong _dataOne, ulong _dataTwo)
    {
        // Two-number variant, for actions that need a pair such as an id plus an index.
        NetMsgMng.SendMsg(new pt_action_two_int_d012()
        {
            action = (int)_action,
            data_One = _dataOne,
            data_Two = _dataTwo
        });
    }

    public void C2S_StringAsk(GuildAction _action, string _str)
    {
        // String variant, e.g. for guild names or notice text.
        NetMsgMng.SendMsg(new pt_action_string_d004()
        {
            action = (int)_action,
            data = _str
        });
    }

    //_action 邀请入会，_invitedUserID被邀请者ID
    public void C2S_JoinUs(GuildAction _action, ulong _invitedUserID)
    {
        // Sends the same packet shape as C2S_OneDataAsk, with the invited user's id as the
        // payload.
        NetMsgMng.SendMsg(new pt_action_int_d003()
        {
            action = (int)_action,
            data = _invitedUserID
        });
    }

    public void C2S_RequireJoinUs(GuildAction _action, string _guildeName)
    {
        NetMsgMng.SendMsg(new pt_action_string_d004()
        {
            action = (int)_action,
            data = _guildeName
        });
    }
    #endregion

    #region sign
    public void S2C_SignInfo(st.net.NetBase.Pt pt)
    {
        pt_guild_sign_info_d425 info = pt as pt_guild_sign_info_d425;
        if (info != null)
        {
            // The sign packet updates the existing record, or builds a new GuildInfo from the sign
            // data alone when none exists; OnSignEvent fires in both cases.
            if (this.MyGuildInfo != null)
            {
                this.MyGuildInfo.UpdateSign(info);
                if (OnSignEvent != null)
                    OnSignEvent();
            }
            else
            {
                myGuildInfo = new GuildInfo(info);
                if (OnSignEvent != null)
                    OnSignEvent();
            }
        }
        else
        {
            // A packet of the wrong type is logged and otherwise ignored.
            Debug.Log("info is null");
        }
    }


    public void C2S_AskSignData()
    {
        NetMsgMng.SendMsg(new pt_action_d002()
        {
            action = (int)GuildAction.SIGNINFO,
        });
    }

    public void C2S_AskSign()
    {
        NetMsgMng.SendMsg(new pt_action_d002()
        {
            action = (int)GuildAction.SIGNNOW,
        });
    }

    public void C2S_AskSignReward(ulong id)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003()
        {
            action = (int)GuildAction.SIGNREWARD,
            data = id
        });
    }
    protected void S2C_DonateRecord(Pt _pt)
    {
        pt_donation_record_list_d11b info = _pt as pt_donation_record_list_d11b;
        if (info != null)
        {
            for (int i = 0; i < info.donation_record_list.Count; i++)
            {
                // Records are appended in packet order onto whatever earlier packets left in the
                // queue.
                recordList.Enqueue(info.donation_record_list[i]);
            }

            if (OnDonateEvent != null)
            {
                OnDonateEvent(recordList);
            }
        }
    }
    /// <summary>
    /// Guild contribution from the last building packet; it is the budget SetGuildBuildRedDot
    /// compares upgrade costs against.
    /// </summary>
    public int DonateValue { get; private set; }
    #endregion
    #region GuildBox

    /// <summary>
    /// Integral from the warehouse packet, kept separate from DonateValue.
    /// </summary>
    public int DanataValue { get; private set; }

    public Dictionary<int, item_des> guildBoxData = new Dictionary<int, item_des>();

    public Dictionary<int, item_des> GuildBoxData
    {
        get { return guildBoxData; }
    }

    protected void S2C_GetGuildBox(Pt pt)
    {
        pt_guild_storehouse_info_d426 info = pt as pt_guild_storehouse_info_d426;
        if (info != null)
        {
            this.DanataValue = (int)info.guild_integral;
            guildBoxData.Clear();
            for (int i = 0; i < info.guild_storehouse_info.Count; i++)
            {
                // Dictionary.Add throws on a repeated key, so item ids must be unique within one
                // warehouse packet; the earlier Clear removes ids from previous packets.
                guildBoxData.Add((int)info.guild_storehouse_info[i].id, info.guild_storehouse_info[i]);
            }
            if (OnGuildBoxEvent != null)
                OnGuildBoxEvent();
            if(this.OnGetGuildPoint != null)
                this.OnGetGuildPoint();
        }
    }


    public void C2S_AskBoxData()
    {
        NetMsgMng.SendMsg(new pt_action_d002()
        {
            action = (int)GuildAction.GUILD_STOREHOUSE_INFO,
        });
    }
    public void C2S_RecordList()
    {
        NetMsgMng.SendMsg(new pt_action_d002()
        {
            action = (int)GuildAction.GUILDDONATION_RECORD
        });
    }
    public void C2S_AskGuildPoint()
    {
        NetMsgMng.SendMsg(new pt_action_d002()
        {
            action = (int)GuildAction.GUILD_POINT_INFO
        });
    }
    public void C2S_AskGuildPointExchangeReward()
    {
        NetMsgMng.SendMsg(new pt_action_d002()
        {
            action = (int)GuildAction.GUILD_POINT_GET_REWAR
        });
    }

    public void C2S_AskListDestory(List<uint> equipList)
    {
        // Sends the given list of ids as is, with no action code, in a dedicated delete packet.
        NetMsgMng.SendMsg(new pt_del_guild_storehouse_item_d427()
        {
            del_guild_storehouse_item_list = equipList
        });
    }
    public void C2S_AskGiveEquipe(ulong id)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003()
        {
            action = (int)GuildAction.PUT_INTO_ITEM,
            data = id
        });
    }

    public void C2S_AskTakeEquipe(int id)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003()
        {
            action = (int)GuildAction.GET_ITEM,
            data = (ulong)id
        });
    }

    #endregion

    #region Angel

    public Action OnGuildAngelEvent;
    public uint GuildAngelLv { get; protected set; }
    public int GuildAngelReFreshTime { get; protected set; }
    public uint CurGuildAngelExp { get; protected set; }
    public uint CurGuildAngelHP { get; protected set; }
    /// <summary>
    /// Level, experience and refresh time come from the packet. CurGuildAngelHP is not set by this
    /// handler.
    /// </summary>
    protected void S2C_GuildAngel(st.net.NetBase.Pt pt)
    {
        pt_guild_angel_d42e info = pt as pt_guild_angel_d42e;
        if (info != null)
        {
            GuildAngelLv = info.angel_lev;
            CurGuildAngelExp = info.angel_exp;
            GuildAngelReFreshTime = (int)info.angel_time;
            if (OnGuildAngelEvent != null)
                OnGuildAngelEvent();
        }
    }

    public void C2S_AskGuildAngelDrangen()
    {
        // Requesting the angel dungeon sends the homeland entry action.
        C2S_AskIntoHomeland();
    }
    public void C2S_AskGuildAngelInfo()
    {
        NetMsgMng.SendMsg(new pt_action_d002()
        {
            action = (int)GuildAction.GUILD_ANGEL_INFO
        });
    }

    public void C2S_AskGuildAngelPray(int count)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003()
        {
            action = (int)GuildAction.GUILD_ANGEL_PRAY,
            data = (ulong)count
        });
    }
    #endregion
    #region GuildDraunge

    public Action<List<st.net.NetBase.guild_copy_info>> OnGuildDraungeEvent;
    public Action<GuilddungeonConfigRef, int> OnMainGUIInfo;
    public int CurState { get; protected set; }
    public bool GuildDraungeState { get; protected set; }
    private int time;
    /// <summary>
    /// An empty list resets state, CurState and Time. Otherwise entries are scanned in order: the
    /// first one with state 1 or 2 sets the state, picks the dungeon config whose key is its
    /// position plus one, sets Time and notifies OnMainGUIInfo. Inactive entries seen before it
    /// reset the fields, so with no active entry the state ends false.
    /// </summary>
    protected void S2C_GuildDaungeInfo(st.net.NetBase.Pt pt)
    {
        pt_guild_ex_copy_list_d431 info = pt as pt_guild_ex_copy_list_d431;
        if (info != null)
        {
            if (info.guild_copy_info.Count <= 0)
            {
                GuildDraungeState = false;
                CurState = 0;
                Time = 0;
            }
            else
            {
                for (int i = 0; i < info.guild_copy_info.Count; i++)
                {
                    if (info.guild_copy_info[i].guild_copy_state == 1 || info.guild_copy_info[i].guild_copy_state == 2)
                    {
                        GuildDraungeState = true;
                        CurState = (int)info.guild_copy_info[i].guild_copy_state;
                        // The config is picked by list position, so entry 0 maps to key 1. A
                        // missing key is logged and refe keeps its previous value.
                        if (ConfigMng.Instance.GetGuiildDungeon().ContainsKey(i + 1))
                            refe = ConfigMng.Instance.GetGuiildDungeon()[i + 1] as GuilddungeonConfigRef;
                        else
                            Debug.LogError("null");

                        // refe is assigned before Time because the Time setter reads refe.time.
                        Time = (int)info.guild_copy_info[i].guild_copy_time;
                        if (OnMainGUIInfo != null)
                            OnMainGUIInfo(refe, Time);
                        break;
                    }
                    else
                    {
                        GuildDraungeState = false;
                        CurState = 0;
                        Time = 0;
                    }
                }
            }
            // Listeners get the raw list every time, whether or not an active dungeon was found.
            if (OnGuildDraungeEvent != null)
                OnGuildDraungeEvent(info.guild_copy_info);
        }
    }
    /// <summary>
    /// The setter treats the value as seconds since 1970-01-01, converted to local time, and turns
    /// it into remaining seconds. elapsed = TimeDate minus that moment. Under 180: time = 180 -
    /// elapsed, e.g. elapsed 60 gives 120. Otherwise, when refe is set: time = refe.time + 180 -
    /// elapsed, e.g. refe.time 600 and elapsed 300 give 480.
    /// </summary>
    public int Time
    {
        get
        {
            return time;
        }
        set
        {
            var _tmep = GameCenter.mainPlayerMng.TimeDate - System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1)).AddSeconds(value);
            int _time = (int)_tmep.TotalSeconds;
            // With no refe and elapsed of at least 180, neither branch runs and time keeps its old
            // value; setting 0 measures elapsed from 1970, which always takes this later path.
            if (_time - 180 < 0)
            {
                time = 180 - _time;
            }
            else if (refe != null)
            {
                time = refe.time + 180 - _time;
            }
        }
    }

    /// <summary>
    /// Config of the last active guild dungeon. It persists across packets and is read by the Time
    /// setter.
    /// </summary>
    GuilddungeonConfigRef refe;
    

    public int canGuildPointExchangeCount = 0;

    public void S2C_GuildPointInfo(st.net.NetBase.Pt _pt)
    {
        pt_guildpoint_reward_d510 info = _pt as pt_guildpoint_reward_d510;
        if (info != null)
        {
            // How many point rewards can still be exchanged, as reported by the server;
            // OnGetGuildPoint is also fired by the building and warehouse handlers.
            this.canGuildPointExchangeCount = (int)info.can_num;

            if (this.OnGetGuildPoint != null)
                this.OnGetGuildPoint();
        }
        else
        {
            Debug.LogError("Get guild point information error!");
        }
    }

    public void C2S_AskOpenGuildDrungen(int id)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003()
        {
            action = (int)GuildAction.OPEN_GUILD_DRUGEN,
            data = (ulong)id
        });
    }

    public void C2S_AskEnterGuildDrunen(int id)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003()
        {
            action = (int)GuildAction.ENTER_GUILD_DRUGEN,
            data = (ulong)id
        });
    }

    public void C2S_AskGuildDrungenInfo()
    {
        NetMsgMng.SendMsg(new pt_action_d002()
        {
            action = (int)GuildAction.GUILD_DRUGEN_INFO,
        });
    }
    #endregion

    #region RedBox
    //是否领取发的红包
    protected bool hasSendWages;
    /// <summary>
    /// Reset to false by Init and UnRegist.
    /// </summary>
    public bool HasSendWages
    {
        get { return hasSendWages; }
        set { hasSendWages = value; }
    }
    protected bool hasRedBox = true;
    /// <summary>
    /// Starts true and is set back to true by Init and UnRegist.
    /// </summary>
    public bool HasRedBox
    {
        get { return hasRedBox; }
        set { hasRedBox = value; }
    }
    protected int redBoxResult;
    public int RedBoxResult
    {
        get { return redBoxResult; }
        set { redBoxResult = value; }
    }
    protected UInt64 hasUID;
    public UInt64 HasUID
    {
        get { return hasUID; }
        set { hasUID = value; }
    }
    protected string name = string.Empty;
    public string Name
    {
        get { return name; }
        set { name = value; }
    }
    protected int prof;
    public int Prof
    {
        get { return prof; }
        set { prof = value; }
    }

    //剩余红包数
    protected int hasRestRedCount;
    public int HasRestRedCount
    {
        get { return hasRestRedCount; }
        set { hasRestRedCount = value; }
    }
    //自己发多少红包
    protected int sendDiamond;
    public int SendDiamond
    {
        get { return sendDiamond; }
        set { sendDiamond = value; }
    }
    //红包结果信息
    public GuildRedBagResult guildRedBagResult;
    //回调方法
    public Action OnGuildRedBoxInfoUpdate;
    public Action OnGuildRedBoxResultUpdate;
    public Action OnHaveNewGuildRedBagEvent;
    /// <summary>
    /// Replaced as a whole by each red-bag info packet.
    /// </summary>
    private List<GuildRedBagInfo> guildRedBagInfoList = new List<GuildRedBagInfo>();
    public List<GuildRedBagInfo> GuildRedBagInfoList
    {
        get { return guildRedBagInfoList; }
    }

    //获得所有红包信息
    protected void S2C_GotRedBoxInfo(Pt _info)
    {
        pt_guild_red_info_d283 info = _info as pt_guild_red_info_d283;
        if (info != null)
        {
            // Cleared first, so bags not in the latest packet disappear.
            guildRedBagInfoList.Clear();
            for (int i = 0; i < info.reds.Count; i++)
            {
                this.guildRedBagInfoList.Add(new GuildRedBagInfo(info.reds[i]));
            }
            if (OnGuildRedBoxInfoUpdate != null)
                this.OnGuildRedBoxInfoUpdate();
        }
    }

    //领取红包结果
    protected void S2C_GotRedBoxResult(Pt _info)
    {
        pt_rev_guild_red_response_d284 info = _info as pt_rev_guild_red_response_d284;
        if (info != null)
        {
            // The result is stored and listeners run before the UI switch, so the result window
            // can read guildRedBagResult when it opens.
            this.guildRedBagResult = new GuildRedBagResult(info);
            if (OnGuildRedBoxResultUpdate != null)
                this.OnGuildRedBoxResultUpdate();
            GameCenter.uIMng.SwitchToUI(GUIType.GUILDREDBOXRESULT, GUIType.GUILDREDBOX);
        }
    }

    //得到新的红包信息
    protected void S2C_GotNewGuildRedBag(Pt _info)
    {
        pt_guild_red_tips_d282 info = _info as pt_guild_red_tips_d282;
        if (info != null)
        {
            // The tip carries nothing this code uses; it only notifies listeners.
            if (OnHaveNewGuildRedBagEvent != null)
                this.OnHaveNewGuildRedBagEvent();
        }
    }

    //点击一个红包并申请
    public void C2S_RequestCatchRedBag(int _redBagId)
    {
       // The bag id is sent as a one-number action.
       NetMsgMng.SendMsg(new pt_action_int_d003()
       {
            data = (ulong)_redBagId,
            action = (int)GuildAction.CATCH_RED_BAG
       });
    }

    //请求红包信息
    public void C2S_RequestGuildRedBagInfo()
    {
        NetMsgMng.SendMsg(new pt_action_d002(){ action = (int)GuildAction.GUILD_RED_BAG_INFO});
    }
    #endregion
    #region DunGeon
    protected int guildRanking;
    public int GuildRanking
    {
        get { return guildRanking; }
        set { guildRanking = value; }
    }
    protected bool hasGuildRankReward = false;
    public bool HasGuildRankReward
    {
        get { return hasGuildRankReward; }
        set { hasGuildRankReward = value; }
    }
   
    protected int selectIndexID;
    public int SelectIndexID
    {
        get { return selectIndexID; }
        set { selectIndexID = value; }
    }
    protected bool hasDungeonScene;
    public bool HasDungeonScene
    {
        get { return hasDungeonScene; }
        set { hasDungeonScene = value; }
    }
    protected ulong callPlayerID;
    public ulong CallPlayerID
    {
        get { return callPlayerID; }
        set { callPlayerID = value; }
    }
   
    protected FDictionary guildNewDungeonDic = new FDictionary();
    public Action OnGetNewDungeonEvent;
    public void S2C_GetGuildNewDungeonList(Pt _pt)
    {
        pt_guild_team_copy_info_d191 info = _pt as pt_guild_team_copy_info_d191;
        if (info != null)
        {
            // The call-upon id, caller uid and scene flag come from the packet header; any
            // non-zero join_scene_id counts as having a dungeon scene.
            this.SelectIndexID = (int)info.call_upon_id;
            this.HasDungeonScene = info.join_scene_id == 0 ? false : true;
            this.CallPlayerID = info.call_upon_uid;

            for (int i = 0; i < info.guild_team_copy_list.Count; i++)
            {
                GuildNewDungeonData data = new GuildNewDungeonData(info.guild_team_copy_list[i]);
                // Team dungeons are merged by indexId and only cleared by Init, UnRegist and
                // SetGuildInfo.
                if (!guildNewDungeonDic.ContainsKey(data.indexId))
                    guildNewDungeonDic.Add(data.indexId, data);
                else
                    guildNewDungeonDic[data.indexId] = data;
            }
            if (myGuildInfo != null)
                myGuildInfo.UpdataNewDungeonList(guildNewDungeonDic);

            if (this.OnGetNewDungeonEvent != null)
                OnGetNewDungeonEvent();
        }
    }

    /// <summary>
    /// These three flags drive the team-dungeon popup: FirstOpenWnd allows one automatic window
    /// opening, and HasDisplayGuildBtn tracks whether the team entry button should show.
    /// </summary>
    protected bool hasDisplayGuildBtn = false;
    protected bool firstRequestTeamInfo = true;
    protected bool firstOpenWnd = true;
    public bool FirstRequestTeamInfo
    {
        get { return firstRequestTeamInfo; }
        set { firstRequestTeamInfo = value; }
    }
    public bool HasDisplayGuildBtn
    {
        get { return hasDisplayGuildBtn; }
        set { hasDisplayGuildBtn = value; }
    }
    public bool FirstOpenWnd
    {
        get { return firstOpenWnd; }
        set { firstOpenWnd = value; }
    }
    protected FDictionary guildNewDungeonPlayerDic = new FDictionary();
    public Action OnGetDungeonPlayerEvent;
    /// <summary>
    /// Each entry carries a crudState: 1 adds a newly created team member, 2 removes one, 3 inserts
    /// or overwrites. The resulting player map is pushed to myGuildInfo, then
    /// OnGetDungeonPlayerEvent fires once per packet.
    /// </summary>
    protected void S2C_DungeonPlayerInfo(Pt _pt)
    {
        pt_guild_team_info_d192 info = _pt as pt_guild_team_info_d192;
        if (info != null)
        {
            for (int i = 0; i < info.guild_team_list.Count; i++)
            {
                GuildNewDungeonData data = new GuildNewDungeonData(info.guild_team_list[i]);

                //推送通知创建队伍
                if (data.crudState == 1)
                {
                    // The window opens automatically only once, when the local player is the one
                    // added. Chairman and vice-chairman get the apply window, everyone else the
                    // player window; FirstOpenWnd then blocks reopening until the player leaves.
                    if (FirstOpenWnd)
                    {
                        if (data.uid == GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID)
                        {
                            // Reads the guild record through GameCenter.guildMng, so that record
                            // must exist when the local player joins a team.
                            if (GameCenter.guildMng.MyGuildInfo.MyPosition == GuildMemPosition.CHAIRMAN || GameCenter.guildMng.MyGuildInfo.MyPosition == GuildMemPosition.VICECHAIRMAN)
                                GameCenter.uIMng.SwitchToUI(GUIType.GUILDDUNGEONAPPLY);
                            else
                                GameCenter.uIMng.SwitchToUI(GUIType.GUILDDUNGEONPLAYER);
                            this.HasDisplayGuildBtn = true;
                            this.FirstOpenWnd = false;
                        }
                    }

                    // Unlike state 3, state 1 never overwrites an existing entry for the same uid.
                    if (!guildNewDungeonPlayerDic.ContainsKey(data.uid))
                        guildNewDungeonPlayerDic.Add(data.uid, data);
                }

                //退队列
                if (data.crudState == 2)
                {
                    // Another member leaving still leaves the team button visible.
                    if (guildNewDungeonPlayerDic.ContainsKey(data.uid))
                    {
                        guildNewDungeonPlayerDic.Remove(data.uid);
                        this.HasDisplayGuildBtn = true;
                    }

                    // The local player leaving closes whichever team windows are open, clears the
                    // whole team map and re-arms FirstOpenWnd for the next team.
                    if (data.uid == GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID)
                    {
                        if (GameCenter.uIMng.GetGui<GuildDungeonPlayerWnd>(string.Empty) != null)
                            GameCenter.uIMng.HideGUI(GUIType.GUILDDUNGEONPLAYER);
                        if (GameCenter.uIMng.GetGui<GuildDungeonApplyWnd>(string.Empty) != null)
                            GameCenter.uIMng.HideGUI(GUIType.GUILDDUNGEONAPPLY);

                        guildNewDungeonPlayerDic.Clear();
                        this.HasDisplayGuildBtn = false;
                        this.FirstOpenWnd = true;
                    }
                }

                //刷新状态
                if (data.crudState == 3)
                {
                    // A refresh overwrites the member's data and always shows the team button.
                    if (!guildNewDungeonPlayerDic.ContainsKey(data.uid))
                        guildNewDungeonPlayerDic.Add(data.uid, data);
                    else
                        guildNewDungeonPlayerDic[data.uid] = data;

                    this.HasDisplayGuildBtn = true;
                }
            }

            // Pushed once after all entries, so GuildInfo sees the final state of the whole batch.
            if (myGuildInfo != null)
                myGuildInfo.UpdataDungeonPlayer(guildNewDungeonPlayerDic);
            if (this.OnGetDungeonPlayerEvent != null)
                OnGetDungeonPlayerEvent();
        }
    }

    protected void S2C_GuildPlayerGotTips(Pt _pt)
    {
        pt_guild_call_upon_broadcast_d194 info = _pt as pt_guild_call_upon_broadcast_d194;
        if (info != null)
        {
            // An unknown call_upon_id produces no message. Otherwise client message 413 is shown
            // with the team dungeon name. The first callback sends the join request and, when the
            // player is in a dungeon, arena, battlefield or country war field scene, asks to quit
            // that scene; the second callback does nothing.
            GuildDungeonRef dungeonRef = ConfigMng.Instance.GetGuildDungeonTeamRef((int)info.call_upon_id);
            if (dungeonRef != null)
            {
                GameCenter.messageMng.AddClientMsg(413, new string[] { dungeonRef.teamCopyName }, (objs) => 
                { 
                    this.C2S_RequestGuildCall();
                    //准备进入副本
                    if (GameCenter.curGameStage.SceneType == SceneType.DUNGEONS || GameCenter.curGameStage.SceneType == SceneType.ARENA || GameCenter.curGameStage.SceneType == SceneType.BATTLEFIELD || GameCenter.curGameStage.SceneType == SceneType.COUNTRYWARFIELD)
                        GameCenter.dungeonMng.C2S_RequestQuitDG();
                }, (objs) => { });
            }
        }
    }

    /// <summary>
    /// 公会副本
    /// </summary>
    /// <param name="_id"></param>
    public void C2S_RequestSendHowmuchWages(int _id)
    {
        // Sends the id with the RECORD_INDEXID action.
        NetMsgMng.SendMsg(new pt_action_int_d003()
        {
            action = (int)GuildAction.RECORD_INDEXID,
            data = (ulong)_id
        });
    }
    public void C2S_RequestGotRankReward()
    {
        NetMsgMng.SendMsg(new pt_action_d002()
        {
            action = (int)GuildAction.GET_REWARD
        });
    }

    public void C2S_RequestGuildDungeonInfo()
    {
        NetMsgMng.SendMsg(new pt_action_d002()
        {
            action = (int)GuildAction.GET_TEAMINFO
        });
    }

    /// <summary>
    /// Defaults to 1. C2S_RequestGuildDungeonCall reads it, so it must be set before sending a
    /// call.
    /// </summary>
    protected int selectDungeonIndexID = 1;
    public int SelectDungeonIndexID
    {
        get { return selectDungeonIndexID; }
        set { selectDungeonIndexID = value; }
    }

    //副本召集
    public void C2S_RequestGuildDungeonCall(int lev,int _gs,int _playerGuildLev)
    {
        // The dungeon id comes from SelectDungeonIndexID, not from a parameter; level, gear score
        // and guild post thresholds are sent as uint.
        NetMsgMng.SendMsg(new pt_req_guild_call_upon_d193()
        {
            call_upon_id = (uint)this.SelectDungeonIndexID,
            min_lev = (uint)lev,
            min_gs = (uint)_gs,
            min_post = (uint)_playerGuildLev
        });
    }

    public void C2S_RequestGuildTeamInfo()
    {
        NetMsgMng.SendMsg(new pt_action_d002()
        {
            action = (int)GuildAction.APPLYTEAM
        });
    }


    public void C2S_RequestGuildIntoDungeon()
    {
        NetMsgMng.SendMsg(new pt_action_d002()
        {
            action = (int)GuildAction.ENTERTEAM
        });
    }

    //解散召集
    public void C2S_RequestDisbandGuildCall()
    {
        NetMsgMng.SendMsg(new pt_action_d002()
        {
            action = (int)GuildAction.DISBANDTEAM
        });
    }

    //同意召集
    public void C2S_RequestAgreeGuildCall(ulong _id, int index)
    {
        // Sends the target id together with the chosen index.
        NetMsgMng.SendMsg(new pt_action_two_int_d012()
        {
            action = (int)GuildAction.ARGEETEAM,
            data_One = _id,
            data_Two = (ulong)index
        });
    }

    //拒绝召集
    public void C2S_RequestRefuseGuildCall(ulong _id)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003()
        {
            action = (int)GuildAction.LEAVETEAM,
            data = _id
        });
    }

    public void C2S_RequestGuildCall()
    {
        NetMsgMng.SendMsg(new pt_action_d002()
        {
            action = (int)GuildAction.JOINTEAM,
        });
    }

    public void C2S_RequestQuitGuildCall()
    {
        NetMsgMng.SendMsg(new pt_action_d002()
        {
            action = (int)GuildAction.QUITTEAM,
        });
    }
    #endregion

    #region GuildHomeland
    public bool guildHomelandState;
    public int guildHomelandStartTime;
    public int homelandMonsterTime;
    public int guildHomelandEndTime;
    public Action OnGuildHomelandUpdate;
    public int guildHomelandMonster;
    public Action OnHomelandMonsterUpdate;
    protected void S2C_GotHomelandTime(Pt pt)
    {
        pt_guild_invasion_time_d528 info = pt as pt_guild_invasion_time_d528;
        if (info != null)
        {
            // Only state 1 counts as active; any other value is treated as inactive.
            guildHomelandState = info.state == 1;
            guildHomelandStartTime = (int)info.start_time;
            guildHomelandEndTime = (int)info.end_time;
            if (OnGuildHomelandUpdate != null)
            {
                OnGuildHomelandUpdate();
            }
        }
    }

    protected void S2C_GotHomelandMonster(Pt pt)
    {
        pt_guild_invasion_monster_d529 info = pt as pt_guild_invasion_monster_d529;
        if (info != null)
        {
            // The wave number replaces the previous value each time, then OnHomelandMonsterUpdate
            // fires.
            guildHomelandMonster = (int)info.wave_number;
            if (OnHomelandMonsterUpdate != null)
            {
                OnHomelandMonsterUpdate();
            }
        }
    }

    public void C2S_AskHomelandState()
    {
        NetMsgMng.SendMsg(new pt_action_d002()
        {
            action = (int)GuildAction.GUILD_HOMELAND_TIME
        });
    }

    public void C2S_AskIntoHomeland()
    {
        NetMsgMng.SendMsg(new pt_action_d002()
        {
            action = (int)GuildAction.ENTER_GUILD_HOMELAND
        });
    }

    public void C2S_AskHomelandMonsterNum()
    {
        NetMsgMng.SendMsg(new pt_action_d002()
        {
            action = (int)GuildAction.GUILD_HOMELAND_MONSTER
        });
    }
    #endregion


    /// <summary>
    /// Adds or removes the Union red point based only on pending applicants. SetGuildBuildRedDot
    /// writes the same tag, so the last caller wins.
    /// </summary>
    public void GuildTip()
    {
        if (NewMemberTip == true)
        {
            GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.Union);
        }
        else
        {
            GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.Union);
        }
    }
    #region 退出公会

    public Action OnQuitGuildEvent;

    private static MessageST.MessDel adj;

    /// <summary>
    /// 成员变动
    /// </summary>
    /// <param name="_id"></param>
    private void MemberUpdate(ulong _id)
    {
        // When the changed id is the local player, the whole guild state is reset; otherwise only
        // that member is removed and listeners are told.
        if (_id == GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID)
        {
            SetGuildInfo();
        }
        else
        {
            if (guildMemberDic.ContainsKey(_id))
                guildMemberDic.Remove(_id);
            if (myGuildInfo != null)
                myGuildInfo.UpdateGuildMember(guildMemberDic);
            if (this.OnUpdateMemberEvent != null)
                this.OnUpdateMemberEvent();
        }
    }
    

    /// <summary>
    /// 重置工会信息
    /// </summary>
    private void SetGuildInfo()
    {
        // Clears guild-specific data but keeps the guild list, invitations, donation records and
        // red-box flags, which only Init or UnRegist reset. Setting NewMemberTip through the
        // property already updates the red point and fires OnTipChangeEvent.
        myGuildInfo = null;
        guildMemberDic.Clear();
        guildSpoilsDic.Clear();
        guildDungeonDic.Clear();
        buildingDic.Clear();
        NewMemberTip = false;
        GuildTip();
        this.HasDisplayGuildBtn = false;
        guildNewDungeonDic.Clear();
        guildNewDungeonPlayerDic.Clear();
    }
    #endregion
    #region 邀请入会
    /// <summary>
    /// Invitations in arrival order; S2C_GetInvitedData keeps at most one per UserName.
    /// </summary>
    public List<GuildeInvitedData> guildeInvitedDataList = new List<GuildeInvitedData>();
    public Action UpdateInvitedDataEvent;

    public void UpdateInvitedData(GuildeInvitedData _data)
    {
        // Removes the first stored invitation whose UserName matches; the event fires even when
        // nothing matched.
        GuildeInvitedData check = guildeInvitedDataList.Find(temp => { return string.Equals(_data.UserName, temp.UserName); });
        if (check != null)
        {
            guildeInvitedDataList.Remove(check);
        }
        if (UpdateInvitedDataEvent != null)
            UpdateInvitedDataEvent();
    }

    public void RemoveAllInvitedData()
    {
        guildeInvitedDataList.Clear();

        if (UpdateInvitedDataEvent != null)
            UpdateInvitedDataEvent();
    }
    #endregion

    public bool IsGuildDungeonTeam()
    {
        bool temp = false;
        // True only when the local player's server id is a key in the team map.
        if (guildNewDungeonPlayerDic.Count > 0 && guildNewDungeonPlayerDic.ContainsKey(GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID))
        {
            temp = true;
        }
        return temp;
    }


    /// <summary>
    /// 科技t
    /// </summary>
    /// <param name="_guildBuildDic"></param>
    public void SetGuildBuildRedDot(FDictionary _guildBuildDic)
    {
        // Scans technologies in config order and lights the Union red point if any upgrade can be
        // paid from DonateValue. Example: DonateValue 500, one tech needing 800 and another
        // needing 300: the second sets temp and the loop stops. Any early return below exits
        // before the red point or OnTipChangeEvent are touched.
        FDictionary technologyTable = ConfigMng.Instance.GetTechnologyRefTable();

        bool temp = false;
        foreach (int key in technologyTable.Keys)
        {
            TechnologyRef refe = technologyTable[key] as TechnologyRef;
            // Leaving the guild mid-scan, or not being in one, returns without changing the red
            // point.
            if (!GameCenter.mainPlayerMng.MainPlayerInfo.IsJoinedGuild) return;
            // Techs not yet unlocked at the current guild level are skipped; this reads
            // MyGuildInfo, so it must be non-null whenever the player counts as joined.
            if (refe.openLevel > this.MyGuildInfo.GuildLv) continue;

            // An empty building map ends the whole check rather than skipping one tech.
            if (_guildBuildDic.Count == 0) return;
            GuildBuildingData data = _guildBuildDic[refe.id] as GuildBuildingData;
            TechnologyStepRef exRefData = data == null ? null : ConfigMng.Instance.GetTechnologyExpRef(refe.id, data.buildingLv);
            // One missing building or step config logs an error and abandons the scan for all
            // remaining techs.
            if(data == null || exRefData == null)
            {
                Debug.LogError("Method----->IsGuildBuildCanDonate:data or exRefData is null");
                return;
            }
            var paraConfigRef = ConfigMng.Instance.GetParaRef(1017);
            if(paraConfigRef == null)
            {
                Debug.LogError("Method----->SetGuildBuildRedDot:paraConfigRef is null");
                return;
            }
            // Techs whose current step level has reached the value of parameter 1017 are treated
            // as finished and skipped.
            if (exRefData.level >= paraConfigRef.val) continue;

            if (this.DonateValue >= exRefData.needexp)
            {
                temp = true;
                break;
            }
        }
        // The point is added only while the Union function is open; otherwise an existing point is
        // removed, even when an upgrade is affordable.
        if (temp && GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Union))
        {
            if (!GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Union))
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.Union);
        }
        else
        {
            if (GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Union))
                GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.Union);
        }
        if(this.OnTipChangeEvent != null)
            this.OnTipChangeEvent();
    }
}
