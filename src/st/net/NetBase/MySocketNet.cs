/*
 * Wraps one blocking TCP connection: Connect sets up the client and stream, Receive reads whole
 * packets through MyProtocol, Send packs a Pt and writes it, and Close tears the socket down.
 * sendLock guards the client, stream and both flags, so a Close racing a Connect or Send is seen
 * consistently. Once closed, an instance stays closed, since nothing clears the closed flag.
 */
namespace st.net.NetBase
{
    using UnityEngine;
    using System;
    using System.Security;
    using System.Security.Cryptography.X509Certificates;
    using System.Net.Security;
    using System.Net.Sockets;

    public delegate void CommandDelegate(MySocketNet mynet, Pt pt);
    public delegate void NetEventHandler(object sender, System.EventArgs e);

    /// <summary>
    /// 与服务器的一条 TCP 连接. Connect 和 Receive 会阻塞, 由 NetLogicThread 在后台线程调用;
    /// Send 和 Close 在主线程调用. 包格式见 MyProtocol.
    /// </summary>
    public class MySocketNet
    {
        protected TcpClient client = null;
        protected NetworkStream stream = null;
        protected readonly object sendLock = new object();
        /// <summary>
        /// Volatile so the Connected getter on another thread sees the latest value without taking
        /// the lock.
        /// </summary>
        protected volatile bool connected = false;
        protected volatile bool closed = false;

        /// <summary>已连上且还没断开</summary>
        public bool Connected
        {
            get { return connected; }
        }

        /// <summary>连接服务器; 连接前已被 Close 时返回 false</summary>
        public bool Connect(string _ip, int _port)
        {
            TcpClient tcp = new TcpClient();
            // Disables Nagle batching so small packets go out at once.
            tcp.NoDelay = true;
            tcp.Connect(_ip, _port);
            lock (sendLock)
            {
                // Close may run while tcp.Connect blocks; this check discards the new socket
                // instead of reviving a closed connection.
                if (closed)
                {
                    tcp.Close();
                    return false;
                }
                client = tcp;
                stream = tcp.GetStream();
                connected = true;
            }
            return true;
        }

        /// <summary>读下一个包 (协议号+序列号+包体); 断开时返回 null</summary>
        public byte[] Receive()
        {
            return MyProtocol.ReadPacket(stream);
        }

        /// <summary>发送一条消息; 未连接或发送失败 (连接随之关闭) 时返回 false</summary>
        public bool Send(Pt _pt)
        {
            // Packing happens outside the lock so other senders wait only for the write.
            byte[] frame = MyProtocol.Pack(_pt);
            lock (sendLock)
            {
                if (!connected)
                {
                    return false;
                }
                try
                {
                    stream.Write(frame, 0, frame.Length);
                    return true;
                }
                catch (Exception)
                {
                }
            }
            // Reached only when Write threw; closing marks the connection down so later Sends
            // return false at once.
            Close();
            return false;
        }

        public void Close()
        {
            lock (sendLock)
            {
                closed = true;
                connected = false;
                if (client != null)
                {
                    client.Close();
                    client = null;
                }
            }
        }
    }
}
