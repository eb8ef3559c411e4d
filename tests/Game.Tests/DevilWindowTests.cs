using System.IO;
using System.Linq;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The devil square team window (GUIType.DEVILTEAMWND) opened from its view: it lists the open teams and the challenge
/// count the server sends, its match button asks to match and the matching reply leaves only the cancel button; the open
/// team's join button asks to join and the server's member list opens the member window (DEVILPLAYERWND) in its place;
/// there the leader's empty-slot add button opens the friend panel, whose invite button invites the friend by id.
/// The devil square's settlement opens the finish window (DEVILFINISHWND), which UIMng reuses for the next stage's.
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
            try
            {
                Wire.Views("UI/DEVILTEAMWND", "UI/DEVILPLAYERWND");
                GameCenter.curGameStage = wire.Root.AddComponent<GameStage>(); // the member list opens windows outside dungeons
                MainPlayer.CreateDummy(GameCenter.mainPlayerMng.MainPlayerInfo); // the member window asks whether the player leads

                // opened as the task guide does with no devil team; it asks for the list and the count, the server answers
                GameCenter.uIMng.SwitchToUI(GUIType.DEVILTEAMWND, GUIType.NONE);
                DevilTeamWnd wnd = GameCenter.uIMng.GetGui<DevilTeamWnd>();
                JobTests.Request<pt_action_d002>(wire, p => p.action == 1426);
                JobTests.Request<pt_action_d002>(wire, p => p.action == 1439);
                pt_devil_team_info_d42f teams = new pt_devil_team_info_d42f { devil_team_list = {
                    new devil_team_list { team_id = 7, team_num = 5, team_leader_name = "Full", team_leader_lev = 1, team_scene = "" },
                    new devil_team_list { team_id = 8, team_num = 2, team_leader_name = "Open", team_leader_lev = 1, team_scene = "" } } };
                wire.Push(teams);
                wire.Push(new pt_devil_time_d432 { time = 3 });
                Assert.Equal("Open 2/5,Full 5/5", string.Join(",", wnd.itemGird.GetChildList().Select(t => t.GetComponent<DevilSingleTeamItem>())
                    .Select(i => i.nameLabel.text + " " + i.numLabel.text)));
                Assert.Equal("3/10", wnd.numLabel.text);

                // match asks the server; its matching reply leaves only the cancel button
                Assert.True(UIHost.Click(Wnd + "MatchBtn"));
                JobTests.Request<pt_action_d002>(wire, p => p.action == 1425);
                teams.devil_match_state = 1;
                wire.Push(teams);
                Assert.True(wnd.cancelMatchTeamBtn.gameObject.activeSelf && !wnd.matchTeamBtn.gameObject.activeSelf && !wnd.createTeamBtn.gameObject.activeSelf);

                // the full team's row has no join button; the open team's asks to join team 8
                Assert.False(UIHost.Click(Wnd + "Grid/Row(Clone)#2/AddBtn"));
                Assert.True(UIHost.Click(Wnd + "Grid/Row(Clone)#1/AddBtn"));
                Assert.Equal(8ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == 1424).data);

                // the server's member list: the member window takes the team window's place, leader first, no start for a member
                wire.Push(new pt_devil_team_d430 { team_id = 8, team_leader = 50, devil_team = {
                    new devil_team_des { uid = 1000, name = "Me", lev = 1 }, new devil_team_des { uid = 50, name = "Open", lev = 1 } } });
                Assert.Null(GameCenter.uIMng.GetGui<DevilTeamWnd>());
                DevilPlayerWnd members = GameCenter.uIMng.GetGui<DevilPlayerWnd>();
                Assert.Equal("[ffffffff]Open,[8EDC55FF]Me", string.Join(",", members.devilTeamPlayer.Where(m => m.HavePlayerGo.activeSelf).Select(m => m.nameLabel.text)));
                Assert.False(members.startBtn.gameObject.activeSelf || members.recruitBtn.gameObject.activeSelf);
                Assert.True(UIHost.Click("GameCenter/UIRoot/DEVILPLAYERWND/QuitBtn"));
                JobTests.Request<pt_action_d002>(wire, p => p.action == 1428);

                // a member's empty-slot add button leaves the friend panel shut; once the server's list makes the player
                // leader, it opens on the server's friend (d107), whose invite button sends his id
                const string Plr = "GameCenter/UIRoot/DEVILPLAYERWND/";
                wire.Push(new pt_friends_info_d107 { friends_info = { new friends_info { uid = 5, name = "FriendOne", lev = 35, prof = 1 } } });
                Assert.True(UIHost.Click(Plr + "Player3/Empty/AddBtn"));
                Assert.False(members.friendGo.activeSelf);
                wire.Push(new pt_devil_team_d430 { team_id = 8, team_leader = 1000, devil_team = { new devil_team_des { uid = 1000, name = "Me", lev = 1 } } });
                Assert.True(UIHost.Click(Plr + "Player2/Empty/AddBtn"));
                DevilFriendItem friend = members.friendGird.GetChildList().Single().GetComponent<DevilFriendItem>();
                Assert.Equal("[b]FriendOne [b]35", friend.nameLabel.text + " " + friend.levLabel.text);
                Assert.True(UIHost.Click(Plr + "Friend/Grid/Row(Clone)/InviteBtn"));
                Assert.Equal(5ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == 1429).data);
            }
            finally
            {
                if (GameCenter.curMainPlayer != null) Object.DestroyImmediate(GameCenter.curMainPlayer.gameObject);
                GameCenter.curMainPlayer = null;
                GameCenter.curGameStage = null;
            }
        }
    }

    [Fact]
    public void DevilFinishWindowOpenedAgainShowsOnlyItsRewardAndTheLeaderQuits()
    {
        using (Wire wire = JobTests.Enter(c => c.InitDungeonRefTable(), "dungenConfig", "DungeonRefTable", "{\"id\":1,\"dungeonScene\":5500001,\"dungeonsType\":\"DEVIL\"}"))
        {
            try
            {
                Wire.Views("UI/DEVILFINISHWND", "GUI/Item_icon/Item_icon_p11");
                MainPlayer.CreateDummy(GameCenter.mainPlayerMng.MainPlayerInfo);
                GameCenter.devilTeamMng.leaderId = 1000; // the player leads the team, as the server's team (d430) sets it
                wire.Push(new pt_req_load_scene_b104 { scene = 5500001 });

                // a stage's settlement opens the window, the next stage's load closes it, its settlement opens it again
                wire.Push(new pt_copy_win_d20e { winorlose = 1, items = { new item_list { item_id = 103, item_num = 2 } } });
                GameCenter.uIMng.HideGUI(GUIType.DEVILFINISHWND);
                wire.Push(new pt_copy_win_d20e { winorlose = 1, items = { new item_list { item_id = 501, item_num = 6 } } });
                DevilFinishWnd wnd = GameCenter.uIMng.GetGui<DevilFinishWnd>();
                Assert.Equal(6, Assert.Single(wnd.itemGird.GetComponentsInChildren<ItemUI>()).EQInfo.StackCurCount);

                Assert.True(UIHost.Click("GameCenter/UIRoot/DEVILFINISHWND/Leader/QuitBtn"));
                JobTests.Request<pt_action_d002>(wire, p => p.action == 4055);
                Assert.Null(GameCenter.uIMng.GetGui<DevilFinishWnd>());
            }
            finally
            {
                if (GameCenter.curMainPlayer != null) Object.DestroyImmediate(GameCenter.curMainPlayer.gameObject);
                GameCenter.curMainPlayer = null;
            }
        }
    }
}
