using System.IO;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The boxing club window (GUIType.BOXINGCLUB, BoxingClubWnd) opened as the task guide does: it shows the rank, best floor, resets
/// and the three floors around the current one from BoxingClubMng's tower data; challenge and sweep send their requests and the
/// sweep reply moves the floors on.
/// </summary>
[Collection("Engine")]
public class BoxingClubWindowTests
{
    const string Wnd = "GameCenter/UIRoot/BOXINGCLUB/";

    [Fact]
    public void BoxingClubShowsTheFloorsChallengesAndSweepsOn()
    {
        using (Wire wire = JobTests.Enter(c => { c.InitBoxingClubRefTable(); c.InitStarSoulHolesRefTable(); }, "Boxingconfig", "BoxingClubRefTable",
            "{\"id\":1,\"boxName\":\"F1\"},{\"id\":2,\"boxName\":\"F2\"},{\"id\":3,\"boxName\":\"F3\"},{\"id\":4,\"boxName\":\"F4\"}",
            "StarSoulHoles", "StarSoulHolesRefTable", "{\"id\":2,\"words\":\"hole 2\"}"))
        {
            try
            {
                Wire.Views("UI/BOXINGCLUB", "GUI/Boxing_club/towerButtom", "GUI/Boxing_club/towerMid", "GUI/Boxing_club/towerTop");
                GameCenter.previewManager = PreviewManager.CreateNew(); // as GameCenter's awake state makes it
                MainPlayer.CreateDummy(GameCenter.mainPlayerMng.MainPlayerInfo); // the challenge button is shown by the player's level
                // floor 1 done, best floor 3, rank 7, one reset left
                wire.Push(new pt_climb_tower_data_d252 { curr_tower = 1, max_tower = 3, rank = 7, times = 1 });
                // star-soul hole 1 open: the window tells how the next hole opens
                wire.Push(new pt_open_star_stone_hole_d277 { infos = { new reward_info { id = 1, stat = 1 } } });

                GameCenter.uIMng.SwitchToUI(GUIType.BOXINGCLUB, GUIType.NONE);
                JobTests.Request<pt_action_d002>(wire, p => p.action == 70);
                BoxingClubWnd wnd = GameCenter.uIMng.GetGui<BoxingClubWnd>();
                System.Func<int, BoxingClubLevel> level = i => wnd.levelObjs[i].GetComponent<BoxingClubLevel>();
                Assert.Equal("7 3 1", wnd.myRankLabel.text + " " + wnd.myScoreLabel.text + " " + wnd.resetCntLabel.text);
                Assert.Equal("F1 F2 F3", level(0).levelNumLabel.text + " " + level(1).levelNumLabel.text + " " + level(2).levelNumLabel.text);
                Assert.True(level(0).finishObj.activeSelf && level(1).onGoingObj.activeSelf && level(2).unFinishedObj.activeSelf);
                Assert.Equal("hole 2", wnd.unLockNextHoleTipLabel.text);

                Assert.True(UIHost.Click(Wnd + "ChallengeBtn"));
                JobTests.Request<pt_action_d002>(wire, p => p.action == 73);
                Assert.True(UIHost.Click(Wnd + "SweepBtn"));
                JobTests.Request<pt_action_d002>(wire, p => p.action == 74);
                // swept up to the best floor: floor 4 is next and there is nothing left to sweep
                wire.Push(new pt_climb_tower_fast_d254 { tower_id = 3 });
                Assert.Equal("F2 F3 F4", level(0).levelNumLabel.text + " " + level(1).levelNumLabel.text + " " + level(2).levelNumLabel.text);
                Assert.True(level(1).finishObj.activeSelf && level(2).onGoingObj.activeSelf);
                Assert.False(UIHost.Click(Wnd + "SweepBtn"));

                Assert.True(UIHost.Click(Wnd + "CloseBtn"));
                Assert.Null(GameCenter.uIMng.GetGui<BoxingClubWnd>());
            }
            finally
            {
                if (GameCenter.curMainPlayer != null) Object.DestroyImmediate(GameCenter.curMainPlayer.gameObject);
                GameCenter.curMainPlayer = null;
            }
        }
    }
}
