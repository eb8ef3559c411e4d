using System.IO;
using System.Linq;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The devil square team window (GUIType.DEVILTEAMWND) opened from its view: it lists the open teams and the challenge
/// count the server sends, its match button asks to match and the matching reply leaves only the cancel button.
/// </summary>
[Collection("Engine")]
public class DevilWindowTests
{
    const string Wnd = "GameCenter/UIRoot/DEVILTEAMWND/";

    [Fact]
    public void DevilTeamWindowShowsTeamsAndCountAndMatches()
    {
        using (Wire wire = JobTests.Enter(c => c.InitDevilRefTable(), "Devil", "DevilRefTable", "{\"id\":1,\"levelMin\":0,\"levelMax\":50}"))
        {
            Wire.Views("UI/DEVILTEAMWND");

            // opened as the task guide does with no devil team; it asks for the list and the count, the server answers
            GameCenter.uIMng.SwitchToUI(GUIType.DEVILTEAMWND, GUIType.NONE);
            DevilTeamWnd wnd = GameCenter.uIMng.GetGui<DevilTeamWnd>();
            JobTests.Request<pt_action_d002>(wire, p => p.action == 1426);
            JobTests.Request<pt_action_d002>(wire, p => p.action == 1439);
            wire.Push(new pt_devil_team_info_d42f { devil_team_list = {
                new devil_team_list { team_id = 7, team_num = 5, team_leader_name = "Full", team_leader_lev = 1, team_scene = "" },
                new devil_team_list { team_id = 8, team_num = 2, team_leader_name = "Open", team_leader_lev = 1, team_scene = "" } } });
            wire.Push(new pt_devil_time_d432 { time = 3 });
            Assert.Equal("Open 2/5,Full 5/5", string.Join(",", wnd.itemGird.GetChildList().Select(t => t.GetComponent<DevilSingleTeamItem>())
                .Select(i => i.nameLabel.text + " " + i.numLabel.text)));
            Assert.Equal("3/10", wnd.numLabel.text);

            // match asks the server; its matching reply leaves only the cancel button
            Assert.True(UIHost.Click(Wnd + "MatchBtn"));
            JobTests.Request<pt_action_d002>(wire, p => p.action == 1425);
            wire.Push(new pt_devil_team_info_d42f { devil_match_state = 1 });
            Assert.True(wnd.cancelMatchTeamBtn.gameObject.activeSelf && !wnd.matchTeamBtn.gameObject.activeSelf && !wnd.createTeamBtn.gameObject.activeSelf);

            Assert.True(UIHost.Click(Wnd + "CloseBtn"));
            Assert.Null(GameCenter.uIMng.GetGui<DevilTeamWnd>());
        }
    }
}
