/*
 * Tests the network layer through Wire. A pushed frame must reach the handler registered for its
 * command with every field decoded intact. A sent request must read back as the server would see
 * it. A request carrying a serialize id must raise the WAIT window until an answer with that same
 * seq arrives. A handler that removes itself during dispatch must not stop the next handler from
 * running.
 */
using st.net.NetBase;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class NetTests
{
    [Fact]
    public void PushedFrameReachesTheRegisteredHandlerDecoded()
    {
        using (var wire = new Wire())
        {
            pt_action_int_d003 got = null;
            MsgHander.Regist(cmd_action_d.pt_action_int_d003, pt => got = (pt_action_int_d003)pt);
            // A negative action and a 64-bit data with a different byte in each position would
            // show sign or byte-order mistakes in the round trip.
            wire.Push(new pt_action_int_d003 { action = -5, data = 0x0102030405060708ul, seq = 77 });

            Assert.NotNull(got);
            Assert.Equal(-5, got.action);
            Assert.Equal(0x0102030405060708ul, got.data);
            Assert.Equal(77u, got.seq);
        }
    }

    [Fact]
    public void SentRequestArrivesAsTheFrameTheServerReads()
    {
        using (var wire = new Wire())
        {
            // The seq comes from CreateNewSerializeID, and the frame read back must carry the same
            // value.
            var msg = new pt_action_int_d003 { action = 1424, data = 9, seq = NetMsgMng.CreateNewSerializeID() };
            NetMsgMng.SendMsg(msg);

            var sent = wire.Sent<pt_action_int_d003>();
            Assert.Equal(1424, sent.action);
            Assert.Equal(9ul, sent.data);
            Assert.Equal(msg.seq, sent.seq);
        }
    }

    [Fact]
    public void LockedRequestShowsTheWaitWindowUntilTheAnswerWithItsSeq()
    {
        // The WAIT window's view comes from the repository's data, so the data folder points
        // there.
        EngineHost.DataFolder = Wire.RepoData();
        using (var wire = new Wire())
        {
            MsgHander.Regist(cmd_action_d.pt_action_int_d003, pt => { });
            uint seq = NetMsgMng.CreateNewSerializeID();
            NetMsgMng.SendMsg(new pt_action_int_d003 { seq = seq });
            Assert.NotNull(GameObject.Find("GameCenter/UIRoot/WAIT"));

            // An answer whose seq is one off leaves the wait window up; only the matching seq
            // closes it.
            wire.Push(new pt_action_int_d003 { seq = seq + 1 });
            Assert.NotNull(GameObject.Find("GameCenter/UIRoot/WAIT"));
            wire.Push(new pt_action_int_d003 { seq = seq });
            Assert.Null(GameObject.Find("GameCenter/UIRoot/WAIT"));
        }
    }

    [Fact]
    public void HandlerThatUnregistersItselfLetsTheNextHandlerRun()
    {
        using (var wire = new Wire())
        {
            bool second = false;
            System.Action<Pt> first = null;
            // first is declared as null before it is assigned, so the lambda can name itself when
            // it unregisters.
            first = pt => MsgHander.UnRegist(cmd_action_d.pt_action_int_d003, first);
            MsgHander.Regist(cmd_action_d.pt_action_int_d003, first);
            MsgHander.Regist(cmd_action_d.pt_action_int_d003, pt => second = true);
            wire.Push(new pt_action_int_d003 { action = 1 });

            Assert.True(second);
        }
    }
}
