using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The client's network stack made up as the program makes it (GameCenter.EnterAwakeState, NetMsgMng.CreateNew),
/// connected to a listener on 127.0.0.1 that plays the server. GameCenter is there but disabled: its state machine
/// stays off and the test drives the frame. Use in [Collection("Engine")] tests and dispose at the end.
/// </summary>
public sealed class Wire : IDisposable
{
    public readonly TcpListener Listener = new TcpListener(IPAddress.Loopback, 0);
    public readonly GameObject Root;
    readonly TcpClient server;
    readonly NetworkStream stream;

    public Wire()
    {
        Listener.Start();
        Root = Stack(((IPEndPoint)Listener.LocalEndpoint).Port);
        var accept = Listener.AcceptTcpClientAsync();
        Assert.True(accept.Wait(5000), "the client did not connect");
        server = accept.Result;
        stream = server.GetStream();
        stream.ReadTimeout = 5000;
        Until(() => NetCenter.Connected);
    }

    /// <summary>The repository's data folder (window views, tables), found above the test's output folder</summary>
    public static string RepoData()
    {
        for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
            if (Directory.Exists(Path.Combine(d.FullName, "data", "Resources"))) return Path.Combine(d.FullName, "data");
        throw new DirectoryNotFoundException("data");
    }

    /// <summary>Copies the repository's views (paths under Resources, as "UI/MAILBOX") into the data folder the test runs in</summary>
    public static void Views(params string[] views)
    {
        foreach (string view in views)
        {
            string to = Path.Combine(Application.dataPath, "Resources", view + ".json");
            Directory.CreateDirectory(Path.GetDirectoryName(to));
            File.Copy(Path.Combine(RepoData(), "Resources", view + ".json"), to, true);
        }
    }

    /// <summary>Copies the repository's config tables (data files under Persistent/Config, as "serverMSG") into the data folder the test runs in</summary>
    public static void Tables(params string[] tables)
    {
        foreach (string table in tables)
            File.Copy(Path.Combine(RepoData(), "Persistent", "Config", table + ".unity3d"), Path.Combine(Application.persistentDataPath, "Config", table + ".unity3d"), true);
    }

    /// <summary>GameCenter (disabled) with UIMng, the statics MsgHander/MsgLoackingMng read, NetMsgMng, connecting to port</summary>
    public static GameObject Stack(int port)
    {
        Environment.SetEnvironmentVariable("GAME_SERVER", "127.0.0.1:" + port);
        GameObject root = new GameObject("GameCenter");
        root.SetActive(false);
        GameCenter game = root.AddComponent<GameCenter>();
        game.enabled = false;
        game.isDevelopmentPattern = true;
        GameCenter.uIMng = root.AddComponent<UIMng>();
        root.SetActive(true);
        GameCenter.instance = game;
        GameCenter.msgLoackingMng = MsgLoackingMng.CreateNew();
        // the port comes from GAME_SERVER, not from the address the code passes
        GameCenter.netMsgMng = NetMsgMng.CreateNew("127.0.0.1", 0);
        NetMsgMng.ConectServer("127.0.0.1", 0);
        return root;
    }

    /// <summary>Frames the message as the server does, hands the packet to MsgHander.PutCmd and runs a frame</summary>
    public void Push(Pt message)
    {
        MsgHander.PutCmd(MyProtocol.ReadPacket(new MemoryStream(MyProtocol.Pack(message))));
        Frame();
    }

    /// <summary>One frame: queued messages go to their handlers (as GameCenter.NetUpdate does), then the engine frame</summary>
    public static void Frame()
    {
        MsgHander.Update();
        EngineHost.RunFrame(0.033f);
    }

    /// <summary>Runs frames until the condition holds (at most 10 s)</summary>
    public static void Until(Func<bool> done)
    {
        for (int i = 0; i < 1000 && !done(); i++)
        {
            Thread.Sleep(10);
            Frame();
        }
        Assert.True(done(), "timed out");
    }

    /// <summary>The next frame the client sent, decoded with its pt_ class (seq from the frame)</summary>
    public T Sent<T>() where T : Pt, new()
    {
        byte[] packet = MyProtocol.ReadPacket(stream);
        Assert.NotNull(packet);
        T pt = new T();
        Assert.Equal(pt.GetID().ToString("x4"), ByteAr_b.b2us(packet).ToString("x4"));
        byte[] seq = new byte[4];
        byte[] body = new byte[packet.Length - MyProtocol.HeadSize];
        ByteAr_b.PickBytes(packet, seq.Length, seq, 2);
        ByteAr_b.PickBytes(packet, body.Length, body, MyProtocol.HeadSize);
        pt.seq = ByteAr_b.b2ui(seq);
        pt.fromBinary(body);
        return pt;
    }

    public void Dispose()
    {
        NetMsgMng.ConectClose();
        server.Close();
        Listener.Stop();
        UnityEngine.Object.DestroyImmediate(Root);
        GameCenter.instance = null;
        GameCenter.uIMng = null;
        // the next test loads its own tables
        typeof(ConfigMng).GetField("instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
        Environment.SetEnvironmentVariable("GAME_SERVER", null);
    }

    /// <summary>Drops every request the client has sent so far (those the managers send as they come up)</summary>
    public void DropSent()
    {
        while (stream.DataAvailable) MyProtocol.ReadPacket(stream);
    }
}
