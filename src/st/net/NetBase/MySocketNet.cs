namespace st.net.NetBase
{
    using UnityEngine;
    using System;
    using System.Security;
    using System.Security.Cryptography.X509Certificates;
    using System.Net.Security;
    using System.Net.Sockets;

    /// <summary>
    /// Handler for an incoming command: gets the socket instance that received it and the parsed
    /// packet.
    /// </summary>
    public delegate void CommandDelegate(MySocketNet mynet, Pt pt);
    /// <summary>
    /// Same shape as the standard EventHandler, used for connection events.
    /// </summary>
    public delegate void NetEventHandler(object sender, System.EventArgs e);
}
