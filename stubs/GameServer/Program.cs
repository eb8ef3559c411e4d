// Stand-in for the game's server, which is not part of the client: a plain console program that
// listens on 127.0.0.1, speaks the client's frame (st.net.NetBase.MyProtocol) and reads and writes
// messages with the client's own pt_ classes. It answers login, the account's character list,
// character creation, entering the game and the scene, and ping; a payment request is answered as
// unpaid. Everything else comes from the scenario file (see Scenario.cs).
// Usage: GameServer <port> [scenario-file]
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using st.net.NetBase;

static class Program
{
    public static readonly Dictionary<int, Type> PtById = new Dictionary<int, Type>();
    public static readonly Dictionary<string, Type> PtByName = new Dictionary<string, Type>();
    public static Scenario Scenario = new Scenario();
    // account -> its characters; shared by all connections
    public static readonly Dictionary<string, List<create_usr_info>> Accounts = new Dictionary<string, List<create_usr_info>>();
    public static ulong NextUid = 1;
    public static int NextOrder = 1;

    static int Main(string[] args)
    {
        int port;
        if (args.Length < 1 || !int.TryParse(args[0], out port))
        {
            Console.Error.WriteLine("usage: GameServer <port> [scenario-file]");
            return 2;
        }
        foreach (Type t in typeof(Pt).Assembly.GetTypes())
        {
            if (!t.IsSubclassOf(typeof(Pt)) || t.IsAbstract || t.GetConstructor(Type.EmptyTypes) == null)
            {
                continue;
            }
            int id = ((Pt)Activator.CreateInstance(t)).Id;
            PtByName[t.Name] = t;
            if (!PtById.ContainsKey(id) || t.Name.EndsWith("_" + id.ToString("x4")))
            {
                PtById[id] = t;
            }
        }
        if (args.Length > 1)
        {
            Scenario = Scenario.Load(args[1]);
        }
        TcpListener listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine("GameServer listening on 127.0.0.1:" + port);
        while (true)
        {
            Session session = new Session(listener.AcceptTcpClient());
            Thread thread = new Thread(session.Run);
            thread.IsBackground = true;
            thread.Start();
        }
    }
}
