using System.IO;
using System.Linq;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The guild red envelope window (GUIType.GUILDREDBOX) opened as the main screen's red box button does: it asks for the
/// envelopes, shows those GuildMng holds with the open ones first, grabbing one sends the grab and asks the list again,
/// and the list the server sends back redraws the rows.
/// </summary>
[Collection("Engine")]
public class GuildRedBoxWindowTests
{
    static pt_guild_red_info_d283 Reds(uint _annState)
    {
        pt_guild_red_info_d283 info = new pt_guild_red_info_d283();
        info.reds.Add(new guild_red_list { id = 6, state = 2, give_name = "Bob", time = 200 });
        info.reds.Add(new guild_red_list { id = 5, state = _annState, give_name = "Ann", time = 100 });
        return info;
    }

    [Fact]
    public void RedBoxWindowShowsTheEnvelopesOpenFirstAndGrabbingOneAsksTheServer()
    {
        using (Wire wire = JobTests.Enter())
        {
            Wire.Views("UI/GUILDREDBOX");

            GameCenter.uIMng.SwitchToUI(GUIType.GUILDREDBOX);
            JobTests.Request<pt_action_d002>(wire, p => p.action == 9666);
            wire.Push(Reds(1));
            GuildRedBoxWnd wnd = GameCenter.uIMng.GetGui<GuildRedBoxWnd>();
            System.Func<GuildRedBagItem[]> rows = () => wnd.GuildRedBagUIGrid.GetChildList().Select(t => t.GetComponent<GuildRedBagItem>()).ToArray();
            Assert.Equal("Ann,Bob", string.Join(",", rows().Select(r => r.senderOfRedBagLabel.text)));
            Assert.False(wnd.noRedBag.activeSelf);
            Assert.True(rows()[0].redBagCatchButton.gameObject.activeSelf && rows()[1].hasCachedLabel.gameObject.activeSelf);
            Assert.False(rows()[1].redBagCatchButton.gameObject.activeSelf);

            // grabbing Ann's envelope asks for it and for the list again; the list sent back shows it grabbed, newest first
            Assert.True(UIHost.Click(rows()[0].redBagCatchButton.gameObject));
            Assert.Equal(5ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == 9665).data);
            JobTests.Request<pt_action_d002>(wire, p => p.action == 9666);
            wire.Push(Reds(2));
            Assert.Equal("Bob,Ann", string.Join(",", rows().Select(r => r.senderOfRedBagLabel.text)));
            Assert.True(rows().All(r => r.hasCachedLabel.gameObject.activeSelf && !r.redBagCatchButton.gameObject.activeSelf));

            Assert.True(UIHost.Click("GameCenter/UIRoot/GUILDREDBOX/CloseBtn"));
            Assert.Null(GameCenter.uIMng.GetGui<GuildRedBoxWnd>());
        }
    }
}
