using System.IO;
using System.Linq;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The guild invitation window (GUIType.GUILDEINVITED) opened from its view as the main screen's invite button does:
/// it lists the invitations GuildMng holds, accepting one answers the invitation and drops its row.
/// </summary>
[Collection("Engine")]
public class GuildInviteWindowTests
{
    const string Wnd = "GameCenter/UIRoot/GUILDEINVITED/";

    [Fact]
    public void InviteWindowListsTheInvitationsAndAcceptAnswersOneAndDropsIt()
    {
        using (Wire wire = JobTests.Enter())
        {
            Wire.Views("UI/GUILDEINVITED");
            foreach (string who in new[] { "Ann", "Bob", "Ann" })
                wire.Push(new pt_invite_join_guild_d119 { name = who });

            GameCenter.uIMng.SwitchToUI(GUIType.GUILDEINVITED);
            GuidleInviteWnd wnd = GameCenter.uIMng.GetGui<GuidleInviteWnd>();
            System.Func<string> rows = () => string.Join(",", wnd.gride.GetChildList().Where(t => t.gameObject.activeSelf).Select(t => t.GetComponent<GuildeInviteSingleUI>().nameLab.text));
            Assert.Equal("Ann,Bob", rows());

            Assert.True(UIHost.Click(Wnd + "View/Grid/Row/AcceptBtn"));
            Assert.Equal("Ann", JobTests.Request<pt_action_string_d004>(wire, p => p.action == 1263).data);
            Assert.Equal("Bob", rows());

            Assert.True(UIHost.Click(Wnd + "CloseBtn"));
            Assert.Null(GameCenter.uIMng.GetGui<GuidleInviteWnd>());
        }
    }
}
