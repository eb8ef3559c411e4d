/*
 * Runs the login screen. On open it loads the version text, fills the inputs, preloads creation
 * effects, fetches a signed announcement and, if the player was squeezed out, schedules a relogin.
 * The login button either hands off to the platform SDK or runs a signed whitelist request. That
 * request's reply fills the login manager's server address before the screen logs in directly or
 * connects to the queue server first. Server lists arrive as JSON through the login manager's
 * event. RefreshServer parses them, SetLastAndIntServer picks the default server and FillInfo
 * redraws rows and page buttons; the chosen selectID is what the next whitelist request sends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;
using System.Text;
using LitJson;
using System.Security.Cryptography;
using DG.Tweening;

/// <summary>
/// 登录界面
/// </summary>
public class LoginWnd : GUIBase
{
    #region UnityObject
    private Texture2D texture2D;
    public GameObject yhdlName;
    public GameObject yhdlPic;
    public UITexture replacePic;
    public GameObject switchAccountBtn;

    /// <summary>
    /// 版本显示文本
    /// </summary>
    public UILabel versionLab;
    /// <summary>
    /// 登录
    /// </summary>
    public GameObject loginBtn;
    /// <summary>
    /// 账号输入文本
    /// </summary>
    public UIInput passNameTextField;
    /// <summary>
    /// 密码输入文本
    /// </summary>
    public UIInput passWordTextField;
    /// <summary>
    /// 开发环境服务器IP输入文本
    /// </summary>
    public UIInput serverIPTextField;
    /// <summary>
    /// 开发环境服务器port输入文本
    /// </summary>
    public UIInput serverPortTextField;
    /// <summary>
    /// 开发环境登录背景
    /// </summary>
    public GameObject devLoginBg;
    /// <summary>
    /// 开发环境登录对象
    /// </summary>
    public GameObject devLoginParent;
    /// <summary>
    /// 平台登录对象
    /// </summary>
    public GameObject platformLoginParent;
    /// <summary>
    /// 平台登录对象按键
    /// </summary>
    public GameObject platformLoginBtn;
    /// <summary>
    /// 顶号提示图片
    /// </summary>
    public GameObject loginSqueezingNo;

    /// <summary>
    /// Millisecond timestamp (Ticks / 10000) set by OpenNotice, so the announcement query and its
    /// signature carry the same Time value.
    /// </summary>
    protected long noticeDateTime;
    #region choiceServer

    /// <summary>
    /// Server choice panel: FillInfo opens it only after a user-requested list arrives, and
    /// ClickSure and ClickClose hide it.
    /// </summary>
    public GameObject choiceObj;
    public UIButton choiceBtn;
    public UIButton okBtn;
    public UIButton cancelBtn;
    public UIGrid pageFather;
    /// <summary>
    /// 服务器列表
    /// </summary>
    public UIGrid serverFather;
    /// <summary>
    /// 当前选择的服务器名字
    /// </summary>
    public UILabel curSelectServerLab;
    /// <summary>
    /// 当前选择服务器状态name
    /// </summary>
    public UILabel statusLab;
    /// <summary>
    /// Row for the last-login server; SetLastAndIntServer shows it only when every last-login field
    /// is filled.
    /// </summary>
    public ServerChoiceItem lastServerItem;
    /// <summary>
    /// Row for the recommended server, refreshed on every non-empty list with the Introduce status.
    /// </summary>
    public ServerChoiceItem introduceServerItem;

    #endregion choiceServer

    #endregion UnityObject

    #region normalField
    /// <summary>
    /// Row data handed over by SelectServer just before ClickSure reads it; when it is null,
    /// ClickSure only closes the panel.
    /// </summary>
    protected ServerChoiceData curSelectData;

    /// <summary>
    /// 推荐服务器ID 
    /// </summary>
    protected int introduceServerID;
    /// <summary>
    /// 推荐服务器名称
    /// </summary>
    protected string introduceServerName = string.Empty;
    /// <summary>
    /// 推荐服务器IP
    /// </summary>
    protected string introduceServerIP = string.Empty;
    /// <summary>
    /// 推荐服务器端口
    /// </summary>
    protected string introduceServerPort = string.Empty;

    /// <summary>
    /// 最近登录服务器ID
    /// </summary>
    protected int lastID;
    /// <summary>
    /// 最近登录服务器名称
    /// </summary>
    protected string lastName = string.Empty;
    /// <summary>
    /// 最近登录服务器IP
    /// </summary>
    protected string lastIP = string.Empty;
    /// <summary>
    /// 最近登录服务器端口
    /// </summary>
    protected string lastPort = string.Empty;
    /// <summary>
    /// 最近服务器状态
    /// </summary>
    protected int lastStatus;

    /// <summary>
    /// 玩家当前选择的服务器id
    /// </summary>
    protected int selectID;
    /// <summary>
    /// 当前选择服务器的IP
    /// </summary>
    protected string selectIP = string.Empty;
    /// <summary>
    /// 当前选择的端口
    /// </summary>
    protected string selectedPort = string.Empty;
    /// <summary>
    /// 当前选择的服务器名称
    /// </summary>
    protected string selectedName = "0";
    /// <summary>
    /// Page count from the last list reply, rounded up. OpenServerChoice requests this page and
    /// FillInfo switches on its toggle.
    /// </summary>
    protected int totalPage;

    /// <summary>
    /// Overwritten by the reply's pageNumber whenever a page block is present.
    /// </summary>
    protected int curPage = 1;
    /// <summary>
    /// 请求服务器列表tiem
    /// </summary>
    protected long dateTime;
    /// <summary>
    /// 请求服务器列表流水
    /// </summary>
    protected int seq;
    /// <summary>
    /// 是否是点击查看按钮
    /// </summary>
    protected bool clickAsk;

    /// <summary>
    /// Rows keyed by position 0..n-1 in the current page's list; they are created once and reused
    /// across pages.
    /// </summary>
    protected Dictionary<int, ServerChoiceItem> serverChoiceItems = new Dictionary<int, ServerChoiceItem>();
    /// <summary>
    /// Page buttons keyed by page number 1..totalPage. ShowPage fills every key in that range, so
    /// the keys stay contiguous, which HideItems relies on.
    /// </summary>
    protected Dictionary<int, ServerPageItem> serverPageItems = new Dictionary<int, ServerPageItem>();
    /// <summary>
    /// Servers of the page last received; cleared at the start of every RefreshServer call.
    /// </summary>
    protected List<ServerChoiceData> serverChoiceList = new List<ServerChoiceData>();

    /// <summary>
    /// 当前登录页码
    /// </summary>
    protected int whichPage;
    #endregion normalField

    #region ControllerField
    /// <summary>
    /// Set when the whitelist check passes while not connected, recording that a queue-server
    /// connect was started and when.
    /// </summary>
    protected bool isStartConnect;
    protected float startConnectTime;
    /// <summary>
    /// Serial ID marked in msgLoackingMng while the whitelist request is in flight.
    /// </summary>
    protected int loginSeralizedID;
    #endregion ControllerField

    #region dllImport

    /// <summary>
    /// Binds to a native function linked into the app itself ("__Internal") rather than a separate
    /// library.
    /// </summary>
    [DllImport("__Internal", EntryPoint = "lynsdkGetImage")]
    private static extern string lynsdkGetImage(string nameTag, string ScenceTag);

    #endregion dllImport

    #region dataFormat
    /// <summary>
    /// Current game stage cast with as, so it is null whenever the stage is not a LoginStage;
    /// SelectPage calls through it.
    /// </summary>
    protected LoginStage LoginStage
    {
        get { return GameCenter.curGameStage as LoginStage; }
    }

    public string url { get; set; }
    #endregion dataFormat

    #region untiyFunction
    /// <summary>
    /// Button handlers are wired once here. The platform login and server choice handlers are bound
    /// only when loginBtn is assigned.
    /// </summary>
    void Awake()
    {
        mutualExclusion = true;
        Layer = GUIZLayer.BASE;
        if (loginBtn != null)
        {
            UIEventListener.Get(platformLoginBtn).onClick = OnClickLoginBtn;
            UIEventListener.Get(choiceBtn.gameObject).onClick = OpenServerChoice;
        }
        //切换账号按钮
        if (switchAccountBtn != null)
        {
            UIEventListener.Get(switchAccountBtn).onClick = OnClickSwitchAccount;
        }
        // devLoginBg is hidden and the platform login parent shown in both cases; only the dev
        // account/IP inputs depend on the build type.
        if (GameCenter.instance.isPlatform)
        {
            if (devLoginBg != null)
            {
                devLoginBg.SetActive(false);
            }
            if (devLoginParent != null)
            {
                devLoginParent.SetActive(false);
            }
            if (platformLoginParent != null)
            {
                platformLoginParent.SetActive(true);
            }
        }
        else
        {
            if (devLoginBg != null)
            {
                devLoginBg.SetActive(false);
            }
            if (devLoginParent != null)
            {
                devLoginParent.SetActive(true);
            }
            if (platformLoginParent != null)
            {
                platformLoginParent.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Order matters for the squeezed-out case: RefreshLoginResurlt runs last and may schedule an
    /// automatic click on the platform login button 4 seconds later.
    /// </summary>
    protected override void OnOpen()
    {
        base.OnOpen();
        StartLoadVersionCodeTxtToServer();
        RefreshReplacePic();
        Refresh();
        PreloadModel();
        OpenNotice();
        RefreshLoginResurlt();
    }

    /// <summary>
    /// A new Action built from the same method compares equal to the one added earlier, so the -=
    /// calls remove the handlers added on bind.
    /// </summary>
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.OnConnectStateChange += new Action<bool>(OnConnectStateChange);
            GameCenter.loginMng.OnServerListEvent += new Action<string>(RefreshServer);
        }
        else
        {
            GameCenter.OnConnectStateChange -= new Action<bool>(OnConnectStateChange);
            GameCenter.loginMng.OnServerListEvent -= new Action<string>(RefreshServer);
        }
    }

    void RefreshReplacePic()
    {
        if (yhdlName != null)
        {
            yhdlName.SetActive(true);
        }
        if (yhdlPic != null)
        {
            yhdlPic.SetActive(true);
        }
        //回收镜像范围图片
        if (replacePic != null)
        {
            replacePic.gameObject.SetActive(false);
        }
    }

    #endregion untiyFunction

    #region normalFunction

    /// <summary>
    /// Restores the saved account and password. In development mode, a saved queue IP also refills
    /// the dev IP and port inputs.
    /// </summary>
    protected void Refresh()
    {
        passNameTextField.value = GameCenter.loginMng.Login_Name;
        passWordTextField.value = GameCenter.loginMng.Login_Word;
        //当是开发模式的话，更新IP
        if (GameCenter.instance.isDevelopmentPattern && !string.IsNullOrEmpty(GameCenter.loginMng.Quaue_IP))
        {
            serverIPTextField.value = GameCenter.loginMng.Quaue_IP;
            serverPortTextField.value = GameCenter.loginMng.Quaue_port.ToString();
        }
        if (GameCenter.instance.isPlatform)
        {
            if (versionLab != null)
            {
                versionLab.text = LanreroSdkManager.Instance.GetAppVersion();
            }
        }
    }
    #region noticeLogic
    /// <summary>
    /// Starting the coroutine by name lets it be stopped by name as well.
    /// </summary>
    private void OpenNotice()
    {
        noticeDateTime = DateTime.Now.Ticks / 10000;
        StartCoroutine("LoginNotice");

    }
    /// <summary>
    /// sourceId stays "209" unless the platform SDK supplies one. The Sign parameter is the MD5 hex
    /// of the GameID, SourceID and Time values followed by a key after a colon. For example, Time
    /// 1000 gives the string "GameID=22&amp;SourceID=209&amp;Time=1000:" plus the key.
    /// </summary>
    private IEnumerator LoginNotice()
    {

        string sourceId = "209";

        if (GameCenter.instance.isPlatform)
        {
            sourceId = LanreroSdkManager.Instance.GetSourceId();
        }

        string noticeSignMD5 = "GameID=22&SourceID=" + sourceId + "&Time=" + noticeDateTime + ":SIGN_KEY_PLACEHOLDER";
        string noticeWwwText = string.Empty;
        noticeWwwText = string.Format("https://gate.gamesvc.example/rpc/handle?Act=GetAnment&SourceID={0}&GameID=22&Time={1}&Sign={2}", sourceId, noticeDateTime, StrToMD5(noticeSignMD5));

        WWW www = new WWW(noticeWwwText);
        yield return www;
        JsonData json = new JsonData();
        json = JsonMapper.ToObject(www.text);
        // No branch runs unless the body contains "state". State 1 passes the data string to the
        // notice manager, -1 and -2 are only logged, and any other state is ignored.
        if (www.isDone && www.text.Contains("state"))
        {
            if ((int)json["state"] == 1)
            {

                string loginNotice = (string)json["data"];
                if (GameCenter.loginNoticeMng != null)
                {
                    GameCenter.loginNoticeMng.OpenLoginNotice(loginNotice);
                }
            }
            else if ((int)json["state"] == -1)
            {
                Debug.Log("参数错误");
            }
            else if ((int)json["state"] == -2)
            {
                Debug.Log("暂无数据");

            }
        }
    }
    #endregion noticeLogic

    #region EventFunction
    /// <summary>
    /// Passes null to GameCenter's switch-user handler; what that does is decided there.
    /// </summary>
    void OnClickSwitchAccount(GameObject go)
    {
        GameCenter.instance.OnSwitchUserResult(null);
    }
    /// <summary>
    /// 点击登录按键
    /// </summary>
    /// <param name="_btn"></param>
    protected void OnClickLoginBtn(GameObject _btn)
    {

        // If the platform build has no SDK login yet, the SDK is asked to log in and report to
        // GameCenter.OnLoginResult. This click then stops there, and the whitelist check waits for
        // a later click.
        if (GameCenter.instance.isPlatform && !GameCenter.instance.HasPlatformLogin)
        {
            LanreroSdkManager.Instance.UsrLogin("GameCenter", "OnLoginResult");
        }
        else
        {
            // The timestamp is taken before the coroutine starts, so the signature and the query
            // use the same Time.
            dateTime = DateTime.Now.Ticks / 10000;
            StartCoroutine("CheckWhiteList");
        }
    }

    /// <summary>
    /// 打开服务器选择
    /// </summary>
    /// <param name="go"></param>
    protected void OpenServerChoice(GameObject go)
    {
        // whichPage is reset so SelectPage does not skip the request. For example, with whichPage
        // 3 and totalPage 3, SelectPage(3) would return early and the panel would never open.
        // clickAsk tells FillInfo to open the panel when the reply lands.
        clickAsk = true;
        whichPage = 0;
        SelectPage(totalPage);
    }
    #endregion EventFunction


    /// <summary>
    /// 判断玩家的白名单
    /// </summary>
    /// <returns></returns>
    private IEnumerator CheckWhiteList()
    {
        // Non-platform builds send SourceID 0.
        string sourceId = "0";

        if (GameCenter.instance.isPlatform)
        {
            sourceId = LanreroSdkManager.Instance.GetSourceId();
        }

        // The selected server goes into both the signature and the query. For example, selectID 5
        // and dateTime 1000 give "...&SvrID=5&Time=1000:" plus the key, so a server must be chosen
        // before login.
        string signMD5 = "GameID=22&SourceID=" + sourceId + "&SvrID=" + selectID + "&Time=" + dateTime + ":SIGN_KEY_PLACEHOLDER";
        string wwwText = string.Empty;
        // Four endpoints: inside-test builds use a test host, other builds the public gate. Each
        // carries sourceId, dateTime, the signature and selectID.
        if (GameCenter.instance.isPlatform)
        {
            if (GameCenter.instance.isInsideTest)
            {
                wwwText = string.Format("http://test.gamesvc.example:9902/rpc/handle?Act=WhiteList&SourceID={0}&Time={1}&Sign={2}&SvrID={3}&GameID=17", sourceId, dateTime, StrToMD5(signMD5), selectID);
            }
            else
            {

                wwwText = string.Format("https://gate.gamesvc.example/rpc/handle?Act=WhiteList&SourceID={0}&Time={1}&Sign={2}&SvrID={3}&GameID=22", sourceId, dateTime, StrToMD5(signMD5), selectID);
            }

        }
        else
        {
            if (GameCenter.instance.isInsideTest)
            {
                wwwText = string.Format("http://203.0.113.10:9090/rpc/handle?Act=WhiteList&SourceID={0}&Time={1}&Sign={2}&SvrID={3}&GameID=17", sourceId, dateTime, StrToMD5(signMD5), selectID);
            }
            else
            {
                wwwText = string.Format("https://gate.gamesvc.example/rpc/handle?Act=WhiteList&SourceID={0}&Time={1}&Sign={2}&SvrID={3}&GameID=22", sourceId, dateTime, StrToMD5(signMD5), selectID);
            }

        }
        WWW www = new WWW(wwwText);



        // The ID stays marked as pending from here until the request returns, on success and on
        // error alike.
        loginSeralizedID = (int)NetMsgMng.CreateNewSerializeID();
        GameCenter.msgLoackingMng.UpdateSerializeList(loginSeralizedID, true, false);

        yield return www;
        GameCenter.msgLoackingMng.UpdateSerializeList(loginSeralizedID, false, false);

        // Network errors show client message 349 with the error text and end the check without
        // touching the login manager.
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogError("白名单请求失败：" + www.error);
            GameCenter.messageMng.AddClientMsg(349, www.error);
            yield break;
        }

        JsonData jsonData = JsonMapper.ToObject(www.text);
        // State 1 (SUCCESS) means the player may log in. The reply's data holds the server to use.
        if ((int)jsonData["state"] == (int)LoginBackType.SUCCESS)
        {
            if (jsonData["data"] != null)
            {
                if (GameCenter.instance.isPlatform)
                {
                    // A nonzero mappingSvrID replaces the server ID. For example, svrID 12 with
                    // mappingSvrID 3 gives Login_ID 3 and MappingSvrID true, while mappingSvrID 0
                    // leaves Login_ID 12. int.Parse throws on a non-numeric port, which ends the
                    // coroutine.
                    GameCenter.loginMng.Login_ID = (int)jsonData["data"]["svrID"];
                    GameCenter.loginMng.LoginServerName = (string)jsonData["data"]["name"];
                    GameCenter.loginMng.Quaue_IP = (string)jsonData["data"]["ip"];
                    GameCenter.loginMng.Quaue_port = int.Parse((string)jsonData["data"]["port"]);
                    GameCenter.loginMng.MappingSvrID = (int)jsonData["data"]["mappingSvrID"] != 0 ? true : false;
                    if (GameCenter.loginMng.MappingSvrID)
                    {
                        GameCenter.loginMng.Login_ID = (int)jsonData["data"]["mappingSvrID"];
                    }
                }
                else
                {
                    GameCenter.loginMng.Login_ID = (int)jsonData["data"]["svrID"];
                    GameCenter.loginMng.LoginServerName = (string)jsonData["data"]["name"];
                    GameCenter.loginMng.Quaue_IP = (string)jsonData["data"]["ip"];
                    GameCenter.loginMng.Quaue_port = int.Parse((string)jsonData["data"]["port"]);
                    // Only the non-platform path saves the typed account and password for the next
                    // Refresh.
                    GameCenter.loginMng.Login_Name = passNameTextField.value;
                    GameCenter.loginMng.Login_Word = passWordTextField.value;
                    GameCenter.loginMng.MappingSvrID = (int)jsonData["data"]["mappingSvrID"] != 0 ? true : false;
                    if (GameCenter.loginMng.MappingSvrID)
                    {
                        GameCenter.loginMng.Login_ID = (int)jsonData["data"]["mappingSvrID"];
                    }
                }
            }
            else
            {
                // Without data the previous login manager values stay, and the code below still
                // goes on to log in or connect with them.
                Debug.LogError("服务器反馈的登陆信息不正确，请找运营或者王小明确认");
            }
            // When already connected, the login (or pass-audit login) is sent at once. Otherwise,
            // after connecting to the queue server, OnConnectStateChange sends it.
            if (GameCenter.instance.IsConnected)
            {
                // 判断服务器状态
                if (GameCenter.instance.isPassAuditModel)
                {
                    GameCenter.loginMng.C2S_PassAuditLogin();
                }
                else
                {
                   
                    GameCenter.loginMng.C2S_Login();
                }
            }
            else
            {
                isStartConnect = true;
                startConnectTime = Time.time;
                GameCenter.loginMng.C2S_ConectQueueServer(GameCenter.loginMng.Quaue_IP, GameCenter.loginMng.Quaue_port);
            }

        }
        else
        {
            
            // Maintenance and not-whitelisted both show message 348. Sign, missing-parameter,
            // server-ID and edition errors show 349 with codes 1001 to 1004. Any other state shows
            // nothing.
            switch ((LoginBackType)(int)jsonData["state"])
            {
                case LoginBackType.MAINTAIN:
                    GameCenter.messageMng.AddClientMsg(348);
                    break;
                case LoginBackType.SIGNERROR:
                    GameCenter.messageMng.AddClientMsg(349, "1001");
                    break;
                case LoginBackType.MISSING:
                    GameCenter.messageMng.AddClientMsg(349, "1002");
                    break;
                case LoginBackType.NOSERVERID:
                    GameCenter.messageMng.AddClientMsg(349, "1003");

                    break;
                case LoginBackType.EDITIONERROR:
                    GameCenter.messageMng.AddClientMsg(349, "1004");

                    break;
                case LoginBackType.WHITENOTFOUND:
                    GameCenter.messageMng.AddClientMsg(348);

                    break;
            }
        }
    }

    /// <summary>
    /// 渲染服务器列表
    /// </summary>
    /// <param name="wwwText"></param>
    private void RefreshServer(string wwwText)
    {
        // Clearing first means an empty, failed or non-1 reply leaves no rows, and
        // SetLastAndIntServer then changes nothing.
        serverChoiceList.Clear();
        if (!string.IsNullOrEmpty(wwwText))
        {
            JsonData da = JsonMapper.ToObject(wwwText);
            if (da != null && wwwText.Contains("state"))
            {
                if ((int)da["state"] == 1)
                {
                    // The introduced and lastlogin blocks are optional; when absent, the values
                    // from an earlier reply are kept.
                    if (da["data"]["introduced"] != null)
                    {
                        introduceServerID = (int)da["data"]["introduced"]["svrid"];
                        introduceServerName = (string)da["data"]["introduced"]["svrname"];
                        introduceServerIP = (string)da["data"]["introduced"]["ip"];
                        introduceServerPort = (string)da["data"]["introduced"]["port"];

                    }
                    if (da["data"]["lastlogin"] != null)
                    {
                        lastID = (int)da["data"]["lastlogin"]["svrid"];
                        lastName = (string)da["data"]["lastlogin"]["svrname"];
                        lastIP = (string)da["data"]["lastlogin"]["ip"];
                        lastPort = (string)da["data"]["lastlogin"]["port"];
                        lastStatus = (int)da["data"]["lastlogin"]["status"];
                    }
                    if (da["data"]["page"] != null)
                    {
                        curPage = (int)da["data"]["page"]["pageNumber"];
                        // Rounds up. For example, total 25 with pageSize 10 gives 25 % 10 = 5, so
                        // 25 / 10 + 1 = 3 pages; total 20 gives exactly 2.
                        if ((int)da["data"]["page"]["total"] % (int)da["data"]["page"]["pageSize"] != 0)
                        {
                            totalPage = (int)da["data"]["page"]["total"] / (int)da["data"]["page"]["pageSize"] + 1;
                        }
                        else
                        {
                            totalPage = (int)da["data"]["page"]["total"] / (int)da["data"]["page"]["pageSize"];
                        }
                    }
                    // Entries keep the reply's order, and index i becomes the row key used by
                    // ShowServer.
                    for (int i = 0; i < da["data"]["serverList"].Count; i++)
                    {
                        ServerChoiceData data = new ServerChoiceData();
                        data.serverID = (int)da["data"]["serverList"][i]["svrid"];
                        data.serverName = (string)da["data"]["serverList"][i]["svrname"];
                        data.serverStatus = (SeverStatusType)(int)da["data"]["serverList"][i]["status"];
                        data.serverIP = (string)da["data"]["serverList"][i]["ip"];
                        data.serverPort = (string)da["data"]["serverList"][i]["port"];
                        serverChoiceList.Add(data);
                    }
                }
                else
                {
                    Debug.Log("服务器验证失败或正在维护");
                }
                SetLastAndIntServer();
            }
        }
    }

    /// <summary>
    /// 设置默认服务器
    /// </summary>
    void SetLastAndIntServer()
    {
        // The default is picked only once a non-empty page has arrived.
        if (serverChoiceList.Count != 0)
        {
            // The last-login server wins only when its ID and status are nonzero and its name, IP
            // and port are non-empty. Otherwise the recommended server becomes the selection and
            // the last-login row is hidden.
            if (lastID != 0 && lastIP != string.Empty && lastName != string.Empty && lastPort != string.Empty && lastStatus != 0)
            {
                curSelectServerLab.text = "[b]" + lastName;
                // Parameter 831 is the same status text ClickSure uses for Introduce, Full and New
                // servers.
                statusLab.text = "[b](" + ConfigMng.Instance.GetParaRef(831).des + ")";


                this.selectIP = this.lastIP;
                this.selectID = this.lastID;
                this.selectedName = this.lastName;
                this.selectedPort = this.lastPort;
                ServerChoiceData lastData = new ServerChoiceData(lastID, lastName, (SeverStatusType)lastStatus, lastIP, lastPort);
                lastServerItem.SetData(lastData, SelectServer);
                lastServerItem.gameObject.SetActive(true);
            }
            else
            {
                lastServerItem.gameObject.SetActive(false);
                curSelectServerLab.text = "[b]" + introduceServerName;
                statusLab.text = "[b](" + ConfigMng.Instance.GetParaRef(833).des + ")";


                selectID = introduceServerID;
                selectIP = introduceServerIP;
                selectedPort = introduceServerPort;
                selectedName = introduceServerName;


            }
            ServerChoiceData introData = new ServerChoiceData(introduceServerID, introduceServerName, SeverStatusType.Introduce, introduceServerIP, introduceServerPort);
            introduceServerItem.SetData(introData, SelectServer);
            FillInfo();
        }
    }

    /// <summary>
    /// Trims the input, encodes it with Encoding.Default and hashes it with MD5. Each of the 16
    /// bytes becomes two hex digits, giving a 32-character lowercase string.
    /// </summary>
    protected string StrToMD5(string _str)
    {
        byte[] data = Encoding.Default.GetBytes(_str.Trim());
        MD5 md5 = new MD5CryptoServiceProvider();
        byte[] result = md5.ComputeHash(data);
        string tmpValue = string.Empty;

        for (int i = 0; i < result.Length; i++)
        {
            tmpValue += result[i].ToString("x2");
        }

        return tmpValue.ToLower();
    }

    /// <summary>
    /// 刷新服务器界面
    /// </summary>
    private void FillInfo()
    {
        // Every row and page button is hidden first, so rows beyond the new list's length stay
        // hidden after a shorter page arrives.
        HideItems();
        ShowServer();
        ShowPage();
        // clickAsk is cleared after use, so later page switches redraw the lists without reopening
        // the panel or forcing the last page's toggle on again.
        if (clickAsk)
        {
            choiceObj.SetActive(true);
            if (serverPageItems.ContainsKey(totalPage))
            {
                UIToggle toggle = serverPageItems[totalPage].GetComponent<UIToggle>();
                if (toggle != null)
                {
                    toggle.value = true;
                }
            }
            clickAsk = false;
        }
    }

    /// <summary>
    /// 显示服务器列表
    /// </summary>
    private void ShowServer()
    {
        // Row objects are made only when a position is first needed, then refilled with new data
        // on later pages.
        for (int i = 0; i < serverChoiceList.Count; i++)
        {
            if (!serverChoiceItems.ContainsKey(i))
            {
                ServerChoiceItem item = ServerChoiceItem.CreateNew(serverFather.transform);
                item.SetData(serverChoiceList[i], SelectServer);
                serverChoiceItems[i] = item;

            }
            else
            {
                serverChoiceItems[i].SetData(serverChoiceList[i], SelectServer);
            }
            serverChoiceItems[i].gameObject.SetActive(true);
        }
        if (serverFather != null)
        {
            serverFather.Reposition();
        }
    }

    /// <summary>
    /// 渲染服务器页码
    /// </summary>
    void ShowPage()
    {
        // Page buttons are created from the highest page down. For example, totalPage 3 creates or
        // refreshes pages 3, 2, 1 in that order.
        for (int i = totalPage; i > 0; i--)
        {
            if (!serverPageItems.ContainsKey(i))
            {
                ServerPageItem item = ServerPageItem.CreateNew(pageFather.transform);
                item.SetData(i, SelectPage);
                serverPageItems[i] = item;

            }
            else
            {
                serverPageItems[i].SetData(i, SelectPage);
            }
            serverPageItems[i].gameObject.SetActive(true);
        }
        if (pageFather != null)
        {
            pageFather.Reposition();
        }
    }

    /// <summary>
    /// 选择服务器
    /// </summary>
    /// <param name="_data"></param>
    private void SelectServer(ServerChoiceData _data)
    {
        // Clicking a row applies it at once through ClickSure, which also closes the panel.
        curSelectData = _data;
        ClickSure();
    }

    /// <summary>
    /// 选择服务器分页
    /// </summary>
    /// <param name="_page"></param>
    private void SelectPage(int _page)
    {
        // Repeated clicks on the current page send nothing. Otherwise the page is stored on the
        // login manager and requested from the stage. The reply comes back through
        // OnServerListEvent into RefreshServer.
        if (_page == whichPage)
        {
            return;
        }

        whichPage = _page;
        GameCenter.loginMng.CurServerPage = _page;
        this.LoginStage.GetServerInfo(_page);
    }

    /// <summary>
    /// 隐藏服务器相关的条目
    /// </summary>
    void HideItems()
    {
        // Page keys run contiguously from 1, so counting down from Count reaches every button.
        foreach (var item in serverChoiceItems.Keys)
        {
            if (serverChoiceItems[item] != null)
            {
                serverChoiceItems[item].gameObject.SetActive(false);
            }
        }

        for (int i = serverPageItems.Count; i > 0; i--)
        {
            if (serverPageItems[i] != null)
            {
                serverPageItems[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 关闭服务器选择界面
    /// </summary>
    public void ClickClose()
    {
        // Closes the panel without changing the current selection.
        choiceObj.SetActive(false);
    }

    /// <summary>
    /// 点击服务器界面确定键
    /// </summary>
    protected void ClickSure()
    {
        // Maps the status to a parameter config ID for the label: Empty 829, Busy 830,
        // Introduce/Full/New 831, Maintain/Close 832. The selection fields set here feed the next
        // whitelist request.
        if (curSelectData != null)
        {
            int statusCode = 0;
            switch (curSelectData.serverStatus)
            {
                case SeverStatusType.Empty:
                    statusCode = 829;
                    break;
                case SeverStatusType.Busy:
                    statusCode = 830;
                    break;
                case SeverStatusType.Introduce:
                case SeverStatusType.Full:
                case SeverStatusType.New:
                    statusCode = 831;
                    break;
                case SeverStatusType.Maintain:
                case SeverStatusType.Close:
                    statusCode = 832;
                    break;
            }
            ParaConfigRef para = ConfigMng.Instance.GetParaRef(statusCode);
            statusLab.text = "[b](" + para.des + ")";
            curSelectServerLab.text = "[b]" + curSelectData.serverName;
            selectID = curSelectData.serverID;
            selectIP = curSelectData.serverIP;
            selectedPort = curSelectData.serverPort;
            selectedName = curSelectData.serverName;
        }
        choiceObj.SetActive(false);
    }

    #endregion normalFunction

    #region ServerManagerFunction
    /// <summary>
    /// 网络连接处理
    /// </summary>
    /// <param name="_isConnect"></param>
    protected void OnConnectStateChange(bool _isConnect)
    {
        // Ignores the flag passed in and reads IsConnected instead. A connection made after the
        // whitelist check therefore sends the login that CheckWhiteList deferred.
        if(GameCenter.instance.IsConnected)
        {
            // 判断服务器状态
            if (GameCenter.instance.isPassAuditModel)
            {
                GameCenter.loginMng.C2S_PassAuditLogin();
            }
            else
            {
                GameCenter.loginMng.C2S_Login();
            }
        }
    }
    #endregion ServerManagerFunction

    #region PrivateFunction
    /// <summary>
    /// Nothing to do once the creation info has been built.
    /// </summary>
    protected void PreloadModel()
    {
        if (GameCenter.loginMng.createPlayerInfoDic.Count > 0) return;
        StartCoroutine(CouPreloadModel());
    }

    IEnumerator CouPreloadModel()
    {
        // Polls once per fixed update until the config manager has no pending loads, since the
        // creation info is built from config data.
        while (ConfigMng.Instance.Pendings > 0)
        {
            yield return SettingsMng.waitForFixedUpdate;
        }

        // Checked again after waiting, in case the info was built meanwhile. For each role, a
        // level-1 ability group is built and the first process effect is requested with an empty
        // callback, only so the asset gets loaded ahead of use.
        if (GameCenter.loginMng.createPlayerInfoDic.Count == 0)
        {
            GameCenter.loginMng.InitCreatePlayerInfo();
            foreach (var roleData in GameCenter.loginMng.createPlayerInfoDic.Values)
            {
                var ability = new AbilityInstanceGroup(roleData.CreateAbilityID, 1, null, null);
                if(ability != null)
                {              
                    var effectName = ability.CurAbilityInstance.ProcessEffectList.Count > 0 ? ability.CurAbilityInstance.ProcessEffectList[0] : string.Empty;                   
                    if(!string.IsNullOrEmpty(effectName))
                    {                        
                        AssetMng.GetEeffctAssetObject(effectName, asset =>
                        {                          
                        });
                    }
                }
            }
        }
    }

    /// <summary>
    /// 被顶号时显示提示，并延时重新登录
    /// </summary>
    private void RefreshLoginResurlt()
    {
        // CancelInvoke first, so opening the screen twice while squeezed out still yields a single
        // relogin.
        if (GameCenter.loginMng.IsLoginSqueezingNo)
        {
            if (loginSqueezingNo != null)
            {
                loginSqueezingNo.SetActive(true);
            }
            CancelInvoke("DoLoginAgian");
            Invoke("DoLoginAgian", 4f);
        }
    }

    /// <summary>
    /// 重新登录
    /// </summary>
    private void DoLoginAgian()
    {
        // The flag is cleared before relogging, so a later open does not schedule another.
        // SendMessage("OnClick") reaches the button's click listener, and DontRequireReceiver
        // avoids an error if nothing handles it.
        GameCenter.loginMng.IsLoginSqueezingNo = false;
        if (loginSqueezingNo != null)
        {
            loginSqueezingNo.SetActive(false);
        }
        if (platformLoginBtn != null)
        {
            platformLoginBtn.SendMessage("OnClick", platformLoginBtn.gameObject, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// 加载用于服务器登录验证的版本号信息
    /// </summary>
    protected void StartLoadVersionCodeTxtToServer()
    {
        // Only platform builds load the version text.
        if (GameCenter.instance.isPlatform)
        {
            StartCoroutine(LoadVersionCodeTxtToServer());
        }
    }

    protected IEnumerator LoadVersionCodeTxtToServer()
    {
        // Cleared first, so a failed load leaves an empty string rather than a stale one.
        GameCenter.loginMng.VersionCodeTxtToServer = string.Empty;
        string assetVersionPath = PlatformPathMng.GetWWWPath("assetversionname.txt", AssetPathType.StreamingAssetsPath, string.Empty);
        WWW www = new WWW(assetVersionPath);
        yield return www;
        if (www != null && www.isDone)
        {
            GameCenter.loginMng.VersionCodeTxtToServer = www.text;
            NGUIDebug.Log("用于服务器登录验证版本号信息的Txt：" + www.text);
        }
        else
        {
            NGUIDebug.Log("用于服务器登录验证版本号的txt加载失败：" + assetVersionPath);
        }
        www.Dispose();
    }
    #endregion PrivateFunction

    #region ExpansionField

    /// <summary>
    /// 白名单验证返回的状态
    /// </summary>
    public enum LoginBackType
    {
        /// <summary>
        /// Values match the state integers in the whitelist reply.
        /// </summary>
        SUCCESS = 1,
        MAINTAIN = 0,
        SIGNERROR = -1,
        MISSING = -2,
        NOSERVERID = -3,
        EDITIONERROR = -4,
        WHITENOTFOUND = -5,
    }
    #endregion ExpansionField
}
