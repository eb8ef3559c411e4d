// Stand-in for the game's server: one client connection (see Program.cs).
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using st.net.NetBase;

/// <summary>
/// Serves one TCP client: it reads packets until MyProtocol.ReadPacket gives null, an exception is
/// thrown or a scenario rule drops the connection, and answers each packet with replies carrying
/// its sequence number. The id comes from the packet's start and a four-byte sequence from offset
/// 2, and the body is decoded into the Pt class that Program.PtById registers for that id. Built-in
/// answers cover login, character creation, entering the world and scene, ping and payment orders.
/// A matching scenario rule replaces them, except for payment orders, and builds on a built-in
/// reply of the same class. After entering the scene, the scenario's push messages follow with
/// sequence 0.
/// </summary>
class Session
{
    TcpClient client;
    NetworkStream stream;
    string account = string.Empty;
    bool dropped;
    ulong player = 0;

    public Session(TcpClient _client)
    {
        client = _client;
        client.NoDelay = true;
        stream = client.GetStream();
    }

    public void Run()
    {
        Console.WriteLine("client connected " + client.Client.RemoteEndPoint);
        try
        {
            byte[] packet;
            while (!dropped && (packet = MyProtocol.ReadPacket(stream)) != null)
            {
                Handle(packet);
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine("connection error: " + ex.Message);
        }
        client.Close();
        Console.WriteLine("client gone");
    }

    void Handle(byte[] _packet)
    {
        int id = ByteAr_b.b2us(_packet);
        byte[] seqBytes = new byte[4];
        byte[] body = new byte[_packet.Length - MyProtocol.HeadSize];
        ByteAr_b.PickBytes(_packet, 4, seqBytes, 2);
        ByteAr_b.PickBytes(_packet, body.Length, body, MyProtocol.HeadSize);
        uint seq = ByteAr_b.b2ui(seqBytes);
        Type type;
        if (!Program.PtById.TryGetValue(id, out type))
        {
            Console.WriteLine("<- " + id.ToString("x4") + " (no pt class) seq " + seq);
            return;
        }
        Pt req = (Pt)Activator.CreateInstance(type);
        req.fromBinary(body);
        Console.WriteLine("<- " + type.Name + " seq " + seq);

        List<Pt> replies = BuiltIn(id, req);
        Scenario.Rule rule = id == cmd_action_d.pt_gen_order_e11e ? null : Program.Scenario.Find(id, req);
        if (rule != null)
        {
            List<Pt> fromRule = new List<Pt>();
            foreach (Scenario.Message msg in rule.messages)
            {
                // a message of the built-in reply's class changes only the fields it names
                Pt basePt = replies != null ? replies.Find(p => p.GetType() == msg.type) : null;
                fromRule.Add(msg.Build(basePt));
            }
            replies = fromRule;
        }
        if (replies == null)
        {
            Console.WriteLine("   (no answer)");
            return;
        }
        foreach (Pt reply in replies)
        {
            Send(reply, seq);
        }
        if (rule != null && rule.drop)
        {
            Console.WriteLine("   (drops the connection)");
            dropped = true;
            return;
        }
        if (id == cmd_login_b.pt_usr_enter_scene_b003)
        {
            foreach (Scenario.Message msg in Program.Scenario.push)
            {
                Send(msg.Build(null), 0);
            }
        }
    }

    /// <summary>The login and enter-world answers, ping, and payment (unpaid); null for other requests.</summary>
    List<Pt> BuiltIn(int _id, Pt _req)
    {
        List<Pt> list = new List<Pt>();
        lock (Program.Accounts)
        {
            if (_req is pt_sdk_login_a10f || _req is pt_pass_audit_login_a111)
            {
                account = _req is pt_sdk_login_a10f ? ((pt_sdk_login_a10f)_req).acc : ((pt_pass_audit_login_a111)_req).acc;
                pt_usr_list_a102 usrList = new pt_usr_list_a102();
                usrList.usr_list = new List<create_usr_info>(Characters(account));
                list.Add(usrList);
            }
            else if (_req is pt_req_create_usr_a006)
            {
                pt_req_create_usr_a006 create = (pt_req_create_usr_a006)_req;
                create_usr_info usr = new create_usr_info();
                usr.id = Program.NextUid++;
                usr.name = create.name;
                usr.prof = create.prof;
                usr.camp = create.camp;
                usr.level = 1;
                usr.create_time = (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                Characters(account).Add(usr);
                pt_create_usr_list_a107 created = new pt_create_usr_list_a107();
                created.usr_list.Add(usr);
                list.Add(created);
            }
            else if (_req is pt_usr_enter_b001)
            {
                ulong uid = ((pt_usr_enter_b001)_req).uid;
                player = uid;
                pt_usr_info_b102 info = new pt_usr_info_b102();
                info.id = uid;
                // the character enters alive, at full health
                info.cur_hp = info.limit_hp = 100;
                foreach (List<create_usr_info> chars in Program.Accounts.Values)
                {
                    create_usr_info usr = chars.Find(c => c.id == uid);
                    if (usr != null)
                    {
                        info.name = usr.name;
                        info.level = usr.level;
                        info.prof = usr.prof;
                        info.camp = usr.camp;
                        info.create_time = usr.create_time;
                    }
                }
                list.Add(info);
            }
            else if (_id == cmd_login_b.pt_usr_enter_scene_b003)
            {
                // the first scene of the data folder's scene table (SceneConfig: the main city)
                list.Add(new pt_req_load_scene_b104 { scene = 5000001 });
                // the player's base values that the character info does not carry (god power, soul stones,
                // guild contribution and guild points)
                pt_update_base_d01d values = new pt_update_base_d01d { uid = player };
                foreach (ActorBaseTag tag in new[] { ActorBaseTag.GodPower, ActorBaseTag.SoulStone, ActorBaseTag.GuildContrib, ActorBaseTag.GuildToatal })
                    values.property_list.Add(new property { sort = (uint)AttrType.basic, type = (uint)tag, data = 0 });
                list.Add(values);
            }
            else if (_id == cmd_login_a.pt_ping_a10a)
            {
                list.Add(new pt_ping_a10a());
            }
            else if (_id == cmd_action_d.pt_gen_order_e11e)
            {
                // payment request: an order is made, but it is never paid (no recharge success)
                pt_recharge_orderid_d507 order = new pt_recharge_orderid_d507();
                order.orderid = "unpaid-" + Program.NextOrder++;
                list.Add(order);
            }
            else
            {
                return null;
            }
        }
        return list;
    }

    List<create_usr_info> Characters(string _account)
    {
        List<create_usr_info> chars;
        if (!Program.Accounts.TryGetValue(_account, out chars))
        {
            chars = new List<create_usr_info>();
            Program.Accounts[_account] = chars;
        }
        return chars;
    }

    void Send(Pt _pt, uint _seq)
    {
        _pt.seq = _seq;
        byte[] frame = MyProtocol.Pack(_pt);
        stream.Write(frame, 0, frame.Length);
        Console.WriteLine("-> " + _pt.GetType().Name + " seq " + _seq);
    }
}
