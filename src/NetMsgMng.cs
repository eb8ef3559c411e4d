/*
 * Wraps NetCenter with address choice and request sequence numbers. CreateNew stores the chosen
 * address and starts a MsgHander. SendMsg sends through NetCenter and adds a wait lock in
 * MsgLoackingMng only when the send succeeds and seq is in the lock range. Two static counters
 * hand out lock and non-lock numbers in separate ranges, so a seq's range shows which kind it is.
 */
using System;
using UnityEngine;
using st.net.NetBase;

/// <summary>
/// 网络消息管理: 连接游戏服务器, 发送消息, 分配请求序列号.
/// 序列号 1..999999 (CreateNewSerializeID) 的请求发送时在 MsgLoackingMng 加锁, 回应带回同一序列号时
/// MsgHander.ProcComand 解锁; CreateNewUnLockSerializeID 的序列号从 1000000 起, 不加锁.
/// 服务器地址: 设置了环境变量 GAME_SERVER (ip:port) 时总是连它, 否则连本机 (127.0.0.1) 的同一端口;
/// 代码里写的地址不去连.
/// </summary>
public class NetMsgMng
{
    public const uint MaxLockSerializeID = 999999;

    /// <summary>CreateNew 给的服务器地址 (已按设置换成本机)</summary>
    public static string ServerIP = string.Empty;
    public static int ServerPort = 0;

    protected static uint serializeID = 0;
    /// <summary>
    /// Starts at the top of the lock range, so the first non-lock number is 1000000.
    /// </summary>
    protected static uint unLockSerializeID = MaxLockSerializeID;

    public static NetMsgMng CreateNew(string _ip, int _port)
    {
        SettingAddress(ref _ip, ref _port);
        ServerIP = _ip;
        ServerPort = _port;
        new MsgHander().Init();
        return new NetMsgMng();
    }

    /// <summary>连接服务器 (后台进行); 连上后 NetCenter.Connected 为 true</summary>
    public static void ConectServer(string _ip, int _port)
    {
        SettingAddress(ref _ip, ref _port);
        Debug.Log("连接服务器 " + _ip + ":" + _port);
        NetCenter.Connect(_ip, _port);
    }

    public static void ConectClose()
    {
        NetCenter.Close();
    }

    /// <summary>发送消息; 带加锁序列号的请求在发出后加锁, 等回应解锁</summary>
    public static void SendMsg(Pt _pt)
    {
        // seq 0 means no lock, and a failed send adds no lock, so the wait screen does not wait
        // for a reply to a message that was never sent.
        if (NetCenter.Send(_pt) && _pt.seq != 0 && _pt.seq <= MaxLockSerializeID)
        {
            GameCenter.msgLoackingMng.UpdateSerializeList((int)_pt.seq, true, false);
        }
    }

    /// <summary>加锁的序列号, 1..999999 循环</summary>
    public static uint CreateNewSerializeID()
    {
        // Wraps from 999999 back to 1 and skips 0: 999998, 999999, then 1.
        serializeID = serializeID >= MaxLockSerializeID ? 1 : serializeID + 1;
        return serializeID;
    }

    /// <summary>不加锁的序列号, 1000000 起</summary>
    public static uint CreateNewUnLockSerializeID()
    {
        // At uint.MaxValue it wraps to 1000000, so it never enters the lock range.
        unLockSerializeID = unLockSerializeID == uint.MaxValue ? MaxLockSerializeID + 1 : unLockSerializeID + 1;
        return unLockSerializeID;
    }

    static void SettingAddress(ref string _ip, ref int _port)
    {
        string setting = Environment.GetEnvironmentVariable("GAME_SERVER");
        // LastIndexOf takes the last colon, so the port is the text after it; a colon at index 0,
        // with no host, counts as unset.
        int colon = string.IsNullOrEmpty(setting) ? -1 : setting.LastIndexOf(':');
        if (colon > 0)
        {
            _ip = setting.Substring(0, colon);
            // int.Parse throws on a port that is not a number, such as "host:abc".
            _port = int.Parse(setting.Substring(colon + 1));
        }
        else
        {
            // Without the variable only the IP is replaced, and the given port is kept.
            _ip = "127.0.0.1";
        }
    }
}
