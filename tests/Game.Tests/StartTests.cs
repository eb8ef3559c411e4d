using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The start as the host example runs it: the game server and sign-in web stand-ins as child processes on free ports,
/// the client in this process built as Host/Program.cs builds it, driven frame by frame through the windows.
/// </summary>
[Collection("Engine")]
public class StartTests : IDisposable
{
    const string Ui = "GameCenter/UIRoot/";
    static readonly string Repo = FindRepo();
    readonly StringBuilder serverLog = new StringBuilder();
    readonly Process server, web;
    readonly GameCenter game;
    readonly int gamePort;
    readonly string scenario;

    public StartTests()
    {
        gamePort = FreePort();
        int webPort = FreePort();
        // the server drops the connection when asked action 9999 (only ReconnectsIntoTheSameScene asks it);
        // its clock (action 42) is 08:13:20 UTC; the soul stone shop (store 50) is empty
        scenario = Path.GetTempFileName();
        File.WriteAllText(scenario, "on d002 action=9999\ndrop\non d002 action=42\npt_system_time_d236 {\"time\":1765700000}\non d003 action=2007 data=50\npt_store_info_d033 {\"store_id\":50}\n");
        server = Run("GameServer", gamePort + " \"" + scenario + "\"");
        web = Run("SignInWeb", webPort + " " + gamePort);
        try
        {
            Until(() => Log().Contains("GameServer listening") && Log().Contains("SignInWeb listening"), 10);
        }
        catch
        {
            Stop();
            throw;
        }

        EngineHost.DataFolder = Path.Combine(Repo, "data");
        foreach (string host in new[] { "gate.gamesvc.example", "test.gamesvc.example", "203.0.113.10" }) EngineHost.HostMap[host] = "127.0.0.1:" + webPort;
        GameObject root = new GameObject("GameCenter");
        root.SetActive(false);
        game = root.AddComponent<GameCenter>();
        game.isDevelopmentPattern = true;
        game.isPlatform = false;
        root.AddComponent<UIMng>();
        root.AddComponent<CameraMng>();
        root.SetActive(true);
    }

    [Fact]
    public void LogsInCreatesACharacterAndEntersTheCity()
    {
        LogIn("start1");
        Assert.Equal("createChar", State());
        Assert.True(UIHost.Click(Ui + "CREATE_CHAR/EnterBtn"));
        // the client enters every scene the server loads (b104) through enterDungeon/runDungeon (MainPlayerMng)
        Until(() => State() == "runDungeon", 20);
        Assert.Equal(5000001, GameCenter.curGameStage.SceneID);
        Assert.Equal(SceneType.CITY, GameCenter.curGameStage.SceneType);
        Assert.Contains("<- pt_req_create_usr_a006", Log());
        Assert.Contains("<- pt_load_scene_finish_b005", Log());
    }

    [Fact]
    public void NameWithASpaceOrABadWordIsRefusedAndNothingSent()
    {
        LogIn("start2");
        Assert.True(UIHost.Type(Ui + "CREATE_CHAR/Name", "ab cd"));
        Assert.True(UIHost.Click(Ui + "CREATE_CHAR/EnterBtn"));
        // the refusal (message 1106) shows in the message window
        Until(() => Text(Ui + "MESSAGE/Label") == "名字中不能有空格", 10);
        // a word of the bad-word list (Resources/badwords) is refused too
        Assert.True(UIHost.Type(Ui + "CREATE_CHAR/Name", "fuck1"));
        Assert.True(UIHost.Click(Ui + "CREATE_CHAR/EnterBtn"));
        for (int i = 0; i < 30; i++) Frame();
        Assert.Equal("createChar", State());
        Assert.DoesNotContain("pt_req_create_usr_a006", Log());
    }

    [Fact]
    public void AnAccountWithACharacterPicksItInTheSelectWindowAndEntersTheCity()
    {
        // another session made the account's character (login, then create)
        using (var other = new TcpClient("127.0.0.1", gamePort))
        {
            foreach (Pt pt in new Pt[] { new pt_sdk_login_a10f { acc = "start3", pwd = "", line = "1", client_version = "" }, new pt_req_create_usr_a006 { prof = 3, name = "old", camp = 2 } })
            {
                byte[] frame = MyProtocol.Pack(pt);
                other.GetStream().Write(frame, 0, frame.Length);
                MyProtocol.ReadPacket(other.GetStream());
            }
        }
        LogIn("start3", "CHOOSE_CHAR/EnterBtn");
        Assert.Equal("selectChar", State());
        Assert.Equal("old Lv.1", Text(Ui + "CHOOSE_CHAR/Chars/CharItem(Clone)/Name"));
        Assert.True(UIHost.Click(Ui + "CHOOSE_CHAR/EnterBtn"));
        Until(() => State() == "runDungeon", 20);
        Assert.Contains("<- pt_usr_enter_b001", Log());
    }

    [Fact]
    public void ADroppedConnectionReconnectsIntoTheSameSceneWithoutLoading()
    {
        LogIn("start4");
        Assert.True(UIHost.Click(Ui + "CREATE_CHAR/EnterBtn"));
        Until(() => State() == "runDungeon", 20);
        GameStage stage = GameCenter.curGameStage;
        // the server's clock shows on the main screen (MainFightWnd.timeNow)
        Until(() => Text(Ui + "MAINFIGHT/Time").EndsWith(":13"), 10);
        NetMsgMng.SendMsg(new pt_action_d002 { action = 9999 });
        // the drop opens the auto-reconnect window, which connects again and logs in: the same character re-enters
        Until(() => GameObject.Find(Ui + "AUTO_RECONNECT/Label") != null, 10);
        Until(() => Log().Split("<- pt_load_scene_finish_b005").Length == 3 && State() == "runDungeon", 20);
        Assert.Same(stage, GameCenter.curGameStage);
        Assert.False(GameCenter.instance.IsReConnecteding);
        Assert.Null(GameObject.Find(Ui + "AUTO_RECONNECT/Label"));
        Assert.Equal(2, Log().Split("<- pt_usr_enter_b001").Length - 1);
    }

    [Fact]
    public void TheSoulStoneShopAfterEntryShowsTheEntrysZeroSoulStones()
    {
        LogIn("start5");
        Assert.True(UIHost.Click(Ui + "CREATE_CHAR/EnterBtn"));
        Until(() => State() == "runDungeon", 20);
        // the shop reads the soul stones (MainPlayerInfo.SoulStone) that only the entry's base values (d01d) carry
        GameCenter.uIMng.SwitchToUI(GUIType.HEROKILLER, GUIType.NONE);
        Until(() => UIHost.Click(Ui + "HEROKILLER/ShopTab"), 10);
        Until(() => Text(Ui + "HEROKILLER/Shop/SoulStone") == "[b]0", 10);
    }

    /// <summary>awake to login, the account typed into the login window, on to the creation (or select) window</summary>
    void LogIn(string account, string next = "CREATE_CHAR/EnterBtn")
    {
        // the login window shows the server the sign-in service lists
        Until(() => State() == "login" && Text(Ui + "LOGIN/PlatformLogin/ChoiceBtn/Server") != "", 20);
        Assert.True(UIHost.Type(Ui + "LOGIN/DevLogin/Account", account));
        Assert.True(UIHost.Type(Ui + "LOGIN/DevLogin/Password", "123"));
        Assert.True(UIHost.Click(Ui + "LOGIN/PlatformLogin/LoginBtn"));
        Until(() => GameObject.Find(Ui + next) != null, 10);
        Assert.Contains("<- pt_sdk_login_a10f", Log());
        Assert.Contains("-> pt_usr_list_a102", Log());
    }

    /// <summary>The name of the state GameCenter's state machine is in</summary>
    string State()
    {
        object machine = typeof(Game).GetField("stateMachine", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(game);
        var state = (fsm.State)typeof(fsm.StateMachine).GetField("curState", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(machine);
        return state == null ? null : state.name;
    }

    static string Text(string path)
    {
        GameObject go = GameObject.Find(path);
        return go == null ? "" : go.GetComponent<UILabel>().text;
    }

    static void Frame()
    {
        EngineHost.RunFrame(1f / 30);
        Thread.Sleep(5);
    }

    void Until(Func<bool> done, int seconds)
    {
        Stopwatch clock = Stopwatch.StartNew();
        while (!done() && clock.Elapsed.TotalSeconds < seconds) Frame();
        Assert.True(done(), "timed out in state " + (game == null ? "-" : State()) + "; server log:\n" + Log());
    }

    string Log()
    {
        lock (serverLog) return serverLog.ToString();
    }

    Process Run(string stub, string args)
    {
        string rel = Path.GetRelativePath(Path.Combine(Repo, "tests", "Game.Tests"), AppContext.BaseDirectory);
        var info = new ProcessStartInfo("dotnet", "\"" + Path.Combine(Repo, "stubs", stub, rel, stub + ".dll") + "\" " + args);
        info.RedirectStandardOutput = true;
        info.UseShellExecute = false;
        Process p = Process.Start(info);
        p.OutputDataReceived += (s, e) => { if (e.Data != null) lock (serverLog) serverLog.AppendLine(stub == "GameServer" ? e.Data : "web: " + e.Data); };
        p.BeginOutputReadLine();
        return p;
    }

    static int FreePort()
    {
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    static string FindRepo()
    {
        for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
            if (Directory.Exists(Path.Combine(d.FullName, "data", "Resources"))) return d.FullName;
        throw new DirectoryNotFoundException("no data folder above " + AppContext.BaseDirectory);
    }

    public void Dispose()
    {
        foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
            if (t != null && t.parent == null) UnityEngine.Object.DestroyImmediate(t.gameObject);
        GameCenter.instance = null;
        Stop();
        File.Delete(scenario);
    }

    void Stop()
    {
        foreach (Process p in new[] { server, web })
        {
            if (!p.HasExited) p.Kill();
            p.WaitForExit();
        }
    }
}
