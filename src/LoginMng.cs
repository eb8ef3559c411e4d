/*
 * Holds the state of the whole login flow and reacts to its server messages, which are registered
 * once in Init. The client connects to the queue server, then logs in with the stored account,
 * server id and version. The server's character list then routes to reconnect-entry, character
 * creation or character selection. Queue-position replies turn on polling, and player info ends
 * queuing and builds the main player manager, which asks to enter the scene. Failed platform
 * authentication and being logged in elsewhere both close the connection and return to the
 * password screen.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LitJson;
using st.net.NetBase;
using UnityEngine;

/// <summary>
/// 登录管理：登录界面填的账号、服务器(白名单返回的 ip/port)和排队数据；连接排队服务器、登录、创角、进入游戏、ping，
/// 以及这些消息的回应：角色列表(无角色去创角，有角色去选角)、创角结果、排队、认证、顶号。
/// </summary>
public class LoginMng
{
    #region 登录数据
    /// <summary> 账号(平台登录时为平台身份的 JSON) </summary>
    public string Login_Name = string.Empty;
    /// <summary>
    /// Sent as pwd in both login messages.
    /// </summary>
    public string Login_Word = string.Empty;
    /// <summary> 服务器 id(有映射时为映射的 id) </summary>
    public int Login_ID = 0;
    public string LoginServerName = string.Empty;
    /// <summary>
    /// The queue-server address the login screen connects to through C2S_ConectQueueServer.
    /// </summary>
    public string Quaue_IP = string.Empty;
    public int Quaue_port = 0;
    public bool MappingSvrID = false;
    public string SDKUserName = string.Empty;
    public uint SDKType = 0;
    /// <summary> 平台认证成功后服务器给的平台 id </summary>
    public string PlatformId = string.Empty;
    /// <summary> 平台认证成功后的用户名(字节)，其 Base64 是本地保存角色名的键 </summary>
    public byte[] Base64Name = new byte[0];
    /// <summary> 登录时带给服务器的版本号文本 </summary>
    public string VersionCodeTxtToServer = string.Empty;
    public int CurServerPage = 1;
    /// <summary> 被顶号：登录界面打开时提示并稍后重新登录 </summary>
    public bool IsLoginSqueezingNo = false;
    /// <summary> 创角界面默认(推荐)的阵营 </summary>
    public int DefaultCamp = 2;
    /// <summary>
    /// Chosen in S2C_OnCharList. C2S_EnterGame sends it, and it also decides whether a reconnect
    /// can enter the old character directly.
    /// </summary>
    public ulong CurSelectPlayerID = 0;
    /// <summary> 账号下的角色 </summary>
    public List<create_usr_info> usrList = new List<create_usr_info>();
    /// <summary> 创角界面各职业的展示数据(职业 id -> 信息) </summary>
    public Dictionary<int, PlayerBaseInfo> createPlayerInfoDic = new Dictionary<int, PlayerBaseInfo>();
    /// <summary> 创角界面可选的职业 </summary>
    protected static readonly int[] createProfs = new int[] { 1, 3, 6, 9 };
    /// <summary>
    /// Set by the first queue-info message. C2S_AskQueueIndex sends nothing while it is false, and
    /// cancelling or receiving player info turns it off.
    /// </summary>
    protected bool isQueuing = false;
    #endregion

    #region 事件
    /// <summary> 服务器列表(网页回应的 JSON，失败为空串) </summary>
    public Action<string> OnServerListEvent;
    /// <summary> 排队位置 </summary>
    public Action<int> OnQueueChange;
    /// <summary> 创角成功(新角色 id) </summary>
    public Action<ulong> OnReCreateCharResult;
    #endregion

    public static LoginMng CreateNew()
    {
        LoginMng mng = new LoginMng();
        mng.Init();
        return mng;
    }

    protected void Init()
    {
        // Each login reply type is bound to its handler here; CreateNew calls this once per new
        // manager.
        MsgHander.Regist(cmd_login_a.pt_usr_list_a102, S2C_OnCharList);
        MsgHander.Regist(cmd_login_a.pt_create_usr_list_a107, S2C_OnCreateChar);
        MsgHander.Regist(cmd_login_a.pt_queue_info_a104, S2C_OnQueueInfo);
        MsgHander.Regist(cmd_login_a.pt_login_auth_succ_a110, S2C_OnAuthSucc);
        MsgHander.Regist(cmd_login_a.pt_sdk_auth_failed_a005, S2C_OnAuthFailed);
        MsgHander.Regist(cmd_login_a.pt_ping_a10a, S2C_OnPing);
        MsgHander.Regist(cmd_login_b.pt_usr_info_b102, S2C_OnPlayerInfo);
        MsgHander.Regist(cmd_action_d.pt_relogin_account_nofity_d28b, S2C_OnReloginNotify);
    }

    /// <summary> 创角界面的职业展示数据，配置表读完后调用 </summary>
    public void InitCreatePlayerInfo()
    {
        createPlayerInfoDic.Clear();
        for (int i = 0; i < createProfs.Length; i++)
        {
            // Professions with no player config are skipped. For example, if profession 6 had
            // none, the dictionary would hold only keys 1, 3 and 9.
            if (ConfigMng.Instance.GetPlayerConfig(createProfs[i]) == null) continue;
            create_usr_info info = new create_usr_info();
            info.prof = (byte)createProfs[i];
            info.level = 1;
            // A level-1 character of that profession is built only to feed the display data.
            createPlayerInfoDic[createProfs[i]] = new PlayerBaseInfo(new PlayerBaseData(info));
        }
    }

    #region C2S
    /// <summary> 连接排队(游戏)服务器，等连接结果；连上后登录界面发登录 </summary>
    public void C2S_ConectQueueServer(string _ip, int _port)
    {
        // The connection is started before switching stage, and the stage that follows waits for
        // its result.
        NetMsgMng.ConectServer(_ip, _port);
        GameCenter.instance.GoWaitConnect();
    }

    public void C2S_Login()
    {
        pt_sdk_login_a10f msg = new pt_sdk_login_a10f();
        msg.acc = Login_Name;
        msg.pwd = Login_Word;
        // The server id travels as text in the line field.
        msg.line = Login_ID.ToString();
        msg.type = SDKType;
        msg.client_version = VersionCodeTxtToServer;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary> 审核模式登录 </summary>
    public void C2S_PassAuditLogin()
    {
        pt_pass_audit_login_a111 msg = new pt_pass_audit_login_a111();
        msg.acc = Login_Name;
        msg.pwd = Login_Word;
        msg.line = Login_ID.ToString();
        msg.type = SDKType;
        NetMsgMng.SendMsg(msg);
    }

    public void C2S_ReqCreateChar(int _prof, string _name, int _camp)
    {
        pt_req_create_usr_a006 msg = new pt_req_create_usr_a006();
        msg.prof = (byte)_prof;
        msg.name = _name;
        msg.camp = (byte)_camp;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary> 以 CurSelectPlayerID 进入游戏 </summary>
    public void C2S_EnterGame()
    {
        pt_usr_enter_b001 msg = new pt_usr_enter_b001();
        msg.uid = CurSelectPlayerID;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary> 询问排队位置 </summary>
    public void C2S_AskQueueIndex()
    {
        // Polling is gated on an active queue, so calls made before queue info arrives or after a
        // cancel send nothing.
        if (!isQueuing) return;
        NetMsgMng.SendMsg(new pt_ref_queue_a10d());
    }

    /// <summary> 不再排队：停止询问 </summary>
    public void C2S_CancelQueue()
    {
        isQueuing = false;
    }

    public void C2S_Ping()
    {
        // Ticks are 100-nanosecond units, so dividing by 10000 gives milliseconds for the round
        // trip measured in S2C_OnPing.
        GameCenter.instance.PingStartTime = DateTime.Now.Ticks / 10000;
        NetMsgMng.SendMsg(new pt_ping_a10a());
    }
    #endregion

    #region S2C
    /// <summary> 账号的角色列表：重连时进入原来的角色；没有角色去创角，有则选中最近登录的角色去选角 </summary>
    protected void S2C_OnCharList(Pt _pt)
    {
        pt_usr_list_a102 msg = _pt as pt_usr_list_a102;
        if (msg == null) return;
        // The list replaces any earlier one, including characters that C2S_ReqCreateChar added
        // locally.
        usrList = msg.usr_list;
        // 断线重连：直接进入原来的角色
        if (GameCenter.instance.IsReConnecteding && usrList.Exists(u => u.id == CurSelectPlayerID))
        {
            C2S_EnterGame();
            return;
        }
        if (usrList.Count == 0)
        {
            GameCenter.instance.GoCreatChar();
            return;
        }
        // Picks the character with the greatest last_login_time, and ties keep the earlier entry.
        // For example, times 100, 300 and 300 select the second character.
        create_usr_info last = usrList[0];
        foreach (create_usr_info usr in usrList)
        {
            if (usr.last_login_time > last.last_login_time) last = usr;
        }
        CurSelectPlayerID = last.id;
        GameCenter.instance.GoSelectChar();
    }

    protected void S2C_OnCreateChar(Pt _pt)
    {
        pt_create_usr_list_a107 msg = _pt as pt_create_usr_list_a107;
        // An empty reply is ignored. The new character is taken to be the last entry of the
        // returned list.
        if (msg == null || msg.usr_list.Count == 0) return;
        create_usr_info usr = msg.usr_list[msg.usr_list.Count - 1];
        usrList.Add(usr);
        if (OnReCreateCharResult != null) OnReCreateCharResult(usr.id);
    }

    protected void S2C_OnQueueInfo(Pt _pt)
    {
        pt_queue_info_a104 msg = _pt as pt_queue_info_a104;
        if (msg == null) return;
        // Any queue-info message, even one with position 0, turns polling on.
        isQueuing = true;
        if (OnQueueChange != null) OnQueueChange((int)msg.cur_num);
    }

    /// <summary> 平台认证成功：记下平台 id 和用户名 </summary>
    protected void S2C_OnAuthSucc(Pt _pt)
    {
        pt_login_auth_succ_a110 msg = _pt as pt_login_auth_succ_a110;
        if (msg == null || string.IsNullOrEmpty(msg.jsondata)) return;
        JsonData data = JsonMapper.ToObject(msg.jsondata);
        if (!data.IsObject) return;
        IDictionary<string, JsonData> dic = data as IDictionary<string, JsonData>;
        if (dic.ContainsKey("PlatformId") && dic["PlatformId"] != null) PlatformId = dic["PlatformId"].ToString();
        // Base64Name stores the raw UTF-8 bytes of UserName, not a Base64 string.
        if (dic.ContainsKey("UserName") && dic["UserName"] != null) Base64Name = Encoding.UTF8.GetBytes(dic["UserName"].ToString());
    }

    protected void S2C_OnAuthFailed(Pt _pt)
    {
        Debug.LogError("平台认证失败");
        // The connection is closed before the stage switch, so no further login messages are
        // handled on it.
        NetMsgMng.ConectClose();
        GameCenter.instance.GoPassWord();
    }

    protected void S2C_OnPing(Pt _pt)
    {
        // The round-trip time in milliseconds, measured from the last C2S_Ping; a reply with no
        // matching ping measures from whatever start time was stored.
        GameCenter.instance.PingTime = DateTime.Now.Ticks / 10000 - GameCenter.instance.PingStartTime;
    }

    /// <summary> 角色数据：建立主角信息和主角管理，然后请求进入场景 </summary>
    protected void S2C_OnPlayerInfo(Pt _pt)
    {
        pt_usr_info_b102 msg = _pt as pt_usr_info_b102;
        if (msg == null) return;
        // Receiving player data ends the queue, so polling stops.
        isQueuing = false;
        MainPlayerInfo info = new MainPlayerInfo(msg);
        // A new MainPlayerMng is built from this message each time, and then it asks to enter the
        // game.
        GameCenter.mainPlayerMng = MainPlayerMng.CreateNew(info);
        GameCenter.mainPlayerMng.C2S_LoginInGame();
    }

    /// <summary> 账号在别处登录：回到登录界面，登录界面稍后重新登录 </summary>
    protected void S2C_OnReloginNotify(Pt _pt)
    {
        // Set before disconnecting, so the login screen sees it when it opens.
        IsLoginSqueezingNo = true;
        NetMsgMng.ConectClose();
        GameCenter.instance.GoPassWord();
    }
    #endregion
}
