/*
 * Runs one connect-and-read loop for a socket on a background thread and passes each packet to the
 * callback on that thread. The loop ends when Receive returns null or anything throws; either way
 * the socket is closed afterwards.
 */
using System;
using System.Threading;
using UnityEngine;
using st.net.NetBase;

/// <summary>
/// 网络线程: 在后台线程里连接服务器, 然后一包一包地读, 每个包 (协议号+序列号+包体) 交给 onPacket.
/// 连接失败或断开时关闭连接, 线程结束; 主线程从 MySocketNet.Connected 看到连接状态.
/// </summary>
public class NetLogicThread
{
    protected MySocketNet net;
    protected string ip;
    protected int port;
    protected Action<byte[]> onPacket;
    protected Thread thread;

    public NetLogicThread(MySocketNet _net, string _ip, int _port, Action<byte[]> _onPacket)
    {
        net = _net;
        ip = _ip;
        port = _port;
        onPacket = _onPacket;
    }

    public void Start()
    {
        thread = new Thread(Run);
        // A background thread, so a blocked read does not keep the process alive at exit.
        thread.IsBackground = true;
        thread.Name = "NetLogicThread";
        thread.Start();
    }

    protected void Run()
    {
        try
        {
            if (net.Connect(ip, port))
            {
                byte[] packet;
                while ((packet = net.Receive()) != null)
                {
                    onPacket(packet);
                }
            }
        }
        catch (Exception ex)
        {
            Debug.Log("网络断开 " + ip + ":" + port + " " + ex.Message);
        }
        // Runs after a failed connect, a normal end or an exception alike.
        net.Close();
    }
}
