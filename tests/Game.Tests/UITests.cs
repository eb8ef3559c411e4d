using System.IO;
using System.Linq;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// A window opened through UIMng from its view: the team window (GUIType.TEAMMATEWND) shows what TeamMng holds, its tabs
/// switch the sub-windows, the find page's quick join is refused in a team, a sub-window follows the manager only while
/// open, and its buttons send the team requests.
/// </summary>
[Collection("Engine")]
public class UITests
{
    const string Wnd = "GameCenter/UIRoot/TEAMMATEWND/";
    const ulong Me = 1000;

    static team_member_list Member(ulong _uid)
    {
        return new team_member_list { uid = _uid, name = "m" + _uid };
    }

    [Fact]
    public void TeamWindowShowsTheTeamSwitchesTabsSendsRequestsAndLetsGoWhenClosed()
    {
        using (Wire wire = JobTests.Enter())
        {
            Wire.Views("UI/TEAMMATEWND");
            wire.Push(new pt_team_info_d022 { tid = 3, leader_id = Me, team_member_list = { Member(Me), Member(8) } });

            // opened on its team page as the task window does
            GameCenter.uIMng.SwitchToUI(GUIType.TEAMMATEWND, SubGUIType.MYTEAM);
            NewTeamWnd wnd = GameCenter.uIMng.GetGui<NewTeamWnd>();
            MyTeamWnd myTeam = (MyTeamWnd)wnd.subWndArray[0];
            FindTeamWnd findTeam = (FindTeamWnd)wnd.subWndArray[1];
            System.Func<string> rows = () => string.Join(",", myTeam.itemGird.GetChildList().Select(t => t.GetComponent<TeamMemberListSingle>().nameLabel.text));
            Assert.Equal("m1000,m8", rows());
            Assert.True(myTeam.quitBtn.gameObject.activeSelf && !myTeam.createBtn.gameObject.activeSelf);
            Assert.True(wnd.toggle[0].value && myTeam.gameObject.activeSelf && !findTeam.gameObject.activeSelf);

            // the find tab closes the team page, which no longer follows the team
            Assert.True(UIHost.Click(Wnd + "FindTeamTab"));
            Assert.True(!myTeam.gameObject.activeSelf && findTeam.gameObject.activeSelf && !wnd.toggle[0].value);
            wire.Push(new pt_team_member_leave_d029 { leave_uid = 8 });
            Assert.Equal("m1000,m8", rows());

            // quick join while in a team is refused (message 1006)
            Assert.True(UIHost.Click(Wnd + "FindTeam/PopBtn"));
            Assert.Equal(1006, GameCenter.messageMng.PopClientMsg().messID);

            // refresh asks for teams of the first type, then waits out its 5 s countdown
            Assert.True(UIHost.Click(Wnd + "FindTeam/RefreshBtn"));
            pt_action_int_d003 ask = JobTests.Request<pt_action_int_d003>(wire, p => p.action == 8049);
            Assert.Equal(1ul, ask.data);
            UILabel countdown = findTeam.timer.GetComponent<UILabel>();
            Assert.Equal("00:00:05", countdown.text);
            Assert.False(UIHost.Click(Wnd + "FindTeam/RefreshBtn"));
            EngineHost.RunFrame(2f);
            Assert.Equal("00:00:03", countdown.text);
            EngineHost.RunFrame(3f);
            Assert.False(findTeam.timer.gameObject.activeSelf);
            Assert.True(UIHost.Click(Wnd + "FindTeam/RefreshBtn"));

            // back on the team page: it shows the team as it is now and follows it again; quit asks to leave
            Assert.True(UIHost.Click(Wnd + "MyTeamTab"));
            Assert.True(myTeam.gameObject.activeSelf && !findTeam.gameObject.activeSelf);
            Assert.Equal("m1000", rows());
            wire.Push(new pt_team_info_d022 { tid = 3, leader_id = Me, team_member_list = { Member(Me), Member(9) } });
            Assert.Equal("m1000,m9", rows());
            Assert.True(UIHost.Click(Wnd + "MyTeam/QuitBtn"));
            JobTests.Request<pt_action_d002>(wire, p => p.action == 8043);

            // closed by its close button: hidden and no longer following the team
            Assert.True(UIHost.Click(Wnd + "CloseBtn"));
            Assert.Null(GameCenter.uIMng.GetGui<NewTeamWnd>());
            Assert.False(wnd.gameObject.activeSelf || myTeam.gameObject.activeSelf);
            wire.Push(new pt_team_member_leave_d029 { leave_uid = Me });
            Assert.False(GameCenter.teamMng.isInTeam);
            Assert.Equal("m1000,m9", rows());
            Assert.True(myTeam.quitBtn.gameObject.activeSelf);
        }
    }
}
