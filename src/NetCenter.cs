/*
 * Holds the one current game server connection and times ping round trips. Connect drops any old
 * socket and hands a new one to a background reader thread, whose packets pass through OnReceive
 * into MsgHander; Send writes from the caller's thread. Ping timing is shared by both threads
 * under pingLock: a sent ping starts a wait, and the reply ends it and stores the elapsed seconds.
 */
using UnityEngine;
using st.net.NetBase;

/// <summary>
/// 网络中心: 当前与游戏服务器的连接. 连接和读包在 NetLogicThread 的后台线程里, 收到的包交给
/// MsgHander.PutCmd; GameCenter.NetUpdate 每帧读 Connected 和 LastConnectedPing.
/// </summary>
public static class NetCenter
{
    static MySocketNet socketNet = null;
    static readonly object pingLock = new object();
    static bool pingWaiting = false;
    static float pingSendTime = 0f;
    static float lastPing = 0f;

    /// <summary>已连上服务器且连接未断</summary>
    public static bool Connected
    {
        get
        {
            // Reads the field once into a local so that a Close setting it to null cannot slip in
            // between the null check and the use.
            MySocketNet net = socketNet;
            return net != null && net.Connected;
        }
    }

    /// <summary>
    /// 有 ping 在等回应时, 为上一次 ping 的往返秒数 (至少 0.001); 没有 ping 在等时为 0.
    /// </summary>
    public static float LastConnectedPing
    {
        get
        {
            lock (pingLock)
            {
                // Floors at 0.001, so a waiting ping never reads as 0, even before any reply has
                // set lastPing.
                return pingWaiting ? Mathf.Max(lastPing, 0.001f) : 0f;
            }
        }
    }

    /// <summary>关掉旧连接, 在后台连接新地址</summary>
    public static void Connect(string _ip, int _port)
    {
        Close();
        lock (pingLock)
        {
            // Resets timing so a ping still pending on the old connection is not counted for the
            // new one.
            pingWaiting = false;
            lastPing = 0f;
        }
        socketNet = new MySocketNet();
        new NetLogicThread(socketNet, _ip, _port, OnReceive).Start();
    }

    public static void Close()
    {
        if (socketNet != null)
        {
            socketNet.Close();
            socketNet = null;
        }
    }

    /// <summary>发送一条消息; 未连接时丢弃并返回 false</summary>
    public static bool Send(Pt _pt)
    {
        // Same single read of the field as in Connected.
        MySocketNet net = socketNet;
        if (net == null || !net.Send(_pt))
        {
            Debug.LogWarning("未连接服务器, 消息未发送: " + System.Convert.ToString(_pt.GetID(), 16));
            return false;
        }
        if (_pt.GetID() == cmd_login_a.pt_ping_a10a)
        {
            lock (pingLock)
            {
                // A second ping sent while one is pending keeps the first send time, so the round
                // trip is measured from the oldest unanswered ping.
                if (!pingWaiting)
                {
                    pingWaiting = true;
                    pingSendTime = Time.realtimeSinceStartup;
                }
            }
        }
        return true;
    }

    /// <summary>网络线程: ping 的回应结束等待并记下往返时间, 然后交给 MsgHander</summary>
    static void OnReceive(byte[] _packet)
    {
        // Reads the protocol number at the head of the packet to spot ping replies.
        if (ByteAr_b.b2us(_packet) == cmd_login_a.pt_ping_a10a)
        {
            lock (pingLock)
            {
                if (pingWaiting)
                {
                    pingWaiting = false;
                    lastPing = Time.realtimeSinceStartup - pingSendTime;
                }
            }
        }
        // Every packet, ping replies included, still goes on to MsgHander.
        MsgHander.PutCmd(_packet);
    }
}
