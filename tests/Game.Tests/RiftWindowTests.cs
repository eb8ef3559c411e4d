using System.IO;
using System.Linq;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The big rift team window (GUIType.BIGRIFTTEAMWND) opened as the main screen's rift button does: it shows the chosen
/// rift and the team from TeamMng, the leader's go button asks to enter the rift, and a team change redraws it.
/// </summary>
[Collection("Engine")]
public class RiftWindowTests
{
    const string Wnd = "GameCenter/UIRoot/BIGRIFTTEAMWND/";

    [Fact]
    public void RiftTeamWindowShowsTheTeamSendsEnterAndFollowsTheTeam()
    {
        using (Wire wire = JobTests.Enter())
        {
            Wire.Views("UI/BIGRIFTTEAMWND");
            GameCenter.riftActMng.curChooseRiftActRef = new RiftActRef { id = 1, riftName = "Rift", riftDes = "Des" };
            wire.Push(new pt_team_info_d022 { tid = 3, leader_id = 1000, target_id = 1, team_member_list = { new team_member_list { uid = 1000, name = "Me" }, new team_member_list { uid = 8, name = "m8" } } });

            GameCenter.uIMng.SwitchToUI(GUIType.BIGRIFTTEAMWND);
            BigRiftTeamWnd wnd = GameCenter.uIMng.GetGui<BigRiftTeamWnd>();
            System.Func<string> rows = () => string.Join(",", wnd.playerGird.GetChildList().Where(t => t.gameObject.activeSelf)
                .Select(t => t.GetComponent<RiftTeamItem>().teamLeaderLab.text + (t.GetComponent<RiftTeamItem>().leaderGo.activeSelf ? "*" : "")));
            Assert.Equal("Rift", wnd.bigRiftNameLab.text);
            Assert.Equal("Me*,m8", rows());
            Assert.True(wnd.leaderGo.activeSelf && !wnd.memberGo.activeSelf);

            Assert.True(UIHost.Click(Wnd + "Leader/GoBtn"));
            JobTests.Request<pt_action_d002>(wire, p => p.action == (int)GameCmd.C2S.EnterSecret);

            // a new leader: the rows and the member controls follow
            wire.Push(new pt_team_info_d022 { tid = 3, leader_id = 8, target_id = 1, team_member_list = { new team_member_list { uid = 8, name = "m8" }, new team_member_list { uid = 1000, name = "Me" } } });
            Assert.Equal("m8*,Me", rows());
            Assert.True(!wnd.leaderGo.activeSelf && wnd.memberGo.activeSelf);

            Assert.True(UIHost.Click(Wnd + "CloseBtn"));
            Assert.Null(GameCenter.uIMng.GetGui<BigRiftTeamWnd>());
        }
    }
}
