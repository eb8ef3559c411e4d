using System.Linq;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The chat window (GUIType.CHAT) opened from its view as the main screen's chat button opens it: it shows the world
/// lines ChatMng holds, adds a line as it arrives, and its input sends a world message; the team channel refuses a player without a team.
/// </summary>
[Collection("Engine")]
public class ChatWindowTests
{
    const string Wnd = "GameCenter/UIRoot/CHAT/";

    static pt_chat_d208 World(string _name, string _text)
    {
        return new pt_chat_d208 { chanle = 1, name = _name, content = { _text } };
    }

    [Fact]
    public void ChatWindowShowsWorldLinesAddsNewOnesAndSendsTheInput()
    {
        using (Wire wire = JobTests.Enter(c => { Wire.Tables("serverMSG", "textReplace"); c.InitServerMSGRefTable(); c.InitTextReplaceConfigRefTable(); c.InitParaRefTable(); }, "paraConfig", "ParaConfigRefTable", "{\"id\":707,\"des\":\"World\"}"))
        {
            Wire.Views("UI/CHAT");
            wire.Push(World("A", "one"));

            GameCenter.uIMng.SwitchToUI(GUIType.CHAT);
            ChatWnd wnd = GameCenter.uIMng.GetGui<ChatWnd>();
            System.Func<string> lines = () => string.Join(",", wnd.grid.GetChildList().Where(t => t.gameObject.activeSelf).Select(t => t.GetComponent<ChatContentUI>().chatContent.text));
            Assert.Equal("[ffffff]A:one[-]", lines());

            wire.Push(World("B", "two"));
            Assert.Equal("[ffffff]A:one[-],[ffffff]B:two[-]", lines());

            Assert.True(UIHost.Type(Wnd + "Input", "hello"));
            Assert.True(UIHost.Click(Wnd + "SendBtn"));
            pt_req_chat_d209 sent = JobTests.Request<pt_req_chat_d209>(wire, p => true);
            Assert.Equal(new object[] { 1u, "hello" }, new object[] { sent.chanle, sent.content });
            Assert.Equal("", wnd.input.value);
            Assert.Equal("[u]操作[/u]", wnd.grid.GetChildList()[0].GetComponent<ChatContentUI>().operatorLabel.text); // each line's operator text (textReplace 29)

            // the team channel without a team: message 356 (the shipped text)
            Assert.True(UIHost.Click(Wnd + "TeamTab"));
            Assert.True(UIHost.Type(Wnd + "Input", "team"));
            Assert.True(UIHost.Click(Wnd + "SendBtn"));
            MessageInstanceMng.ClientMsg refused = GameCenter.messageMng.PopClientMsg();
            Assert.Equal((356, "您还没加入队伍！"), (refused.messID, refused.text));
        }
    }
}
