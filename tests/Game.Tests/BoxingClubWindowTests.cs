using System.IO;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The boxing club window (GUIType.BOXINGCLUB, BoxingClubWnd) opened as the task guide does: it shows the rank, best floor, resets
/// and the three floors around the current one from BoxingClubMng's tower data; challenge and sweep send their requests and the
/// sweep reply moves the floors on. The challenged floor's settlement (DUNGEONSETTLEMENT's tower panel): lost, its fail side
/// shows the next floor's level and tries again (action 75); won, its win side shows the reward and goes on to the next floor
/// (action 73); the fail side's quit leaves (action 17).
/// </summary>
[Collection("Engine")]
public class BoxingClubWindowTests
{
    const string Wnd = "GameCenter/UIRoot/BOXINGCLUB/";

    [Fact]
    public void BoxingClubShowsTheFloorsChallengesAndSweepsOn()
    {
        using (Wire wire = JobTests.Enter(c => { c.InitBoxingClubRefTable(); c.InitStarSoulHolesRefTable(); c.InitDungeonRefTable(); }, "Boxingconfig", "BoxingClubRefTable",
            "{\"id\":1,\"boxName\":\"F1\"},{\"id\":2,\"sceneId\":5302,\"boxName\":\"F2\"},{\"id\":3,\"gs\":1,\"boxName\":\"F3\"},{\"id\":4,\"boxName\":\"F4\"}",
            "dungenConfig", "DungeonRefTable", "{\"id\":10002,\"dungeonScene\":5302,\"dungeonsType\":\"CLIMBTOWER\"}",
            "StarSoulHoles", "StarSoulHolesRefTable", "{\"id\":2,\"words\":\"hole 2\"}"))
        {
            try
            {
                Wire.Views("UI/BOXINGCLUB", "UI/DUNGEONSETTLEMENT", "GUI/Item_icon/Item_icon_p11", "GUI/Boxing_club/towerButtom", "GUI/Boxing_club/towerMid", "GUI/Boxing_club/towerTop");
                GameCenter.previewManager = PreviewManager.CreateNew(); // as GameCenter's awake state makes it
                GameCenter.soundMng = SoundMng.CreateNew(); // the settlement window plays its sounds
                GameCenter.mainPlayerMng = MainPlayerMng.CreateNew(new MainPlayerInfo(new pt_usr_info_b102() { id = 1000, prof = 1, name = "Me", level = 1 })); // up to floor 3's level
                MainPlayerInfo info = GameCenter.mainPlayerMng.MainPlayerInfo;
                info.ChangeValue(new property { sort = (uint)AttrType.basic, type = (uint)ActorBaseTag.CurHP, data = 100 }); // alive: leaving is action 17
                MainPlayer.CreateDummy(info); // the challenge button is shown by the player's level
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
                // in the floor's scene, lost: the fail side shows floor 3's level; again (75), won: the reward, next floor (73)
                const string Tower = "GameCenter/UIRoot/DUNGEONSETTLEMENT/Whole/Tower/";
                wire.Push(new pt_req_load_scene_b104 { scene = 5302 });
                wire.Push(new pt_copy_win_d20e { winorlose = 0 });
                Assert.Equal("1", GameCenter.uIMng.GetGui<DungeonSettlementWnd>().clubNextLevelLev.text);
                Assert.True(UIHost.Click(Tower + "Fail/AgainBtn"));
                JobTests.Request<pt_action_d002>(wire, p => p.action == 75);
                wire.Push(new pt_copy_win_d20e { winorlose = 1, items = { new item_list { item_id = 3101, item_num = 2 } } });
                Assert.Equal(2, GameCenter.uIMng.GetGui<DungeonSettlementWnd>().itemGrid.GetComponentInChildren<ItemUI>().EQInfo.StackCurCount);
                Assert.False(UIHost.Click(Tower + "Fail/QuitBtn"));
                Assert.True(UIHost.Click(Tower + "Win/NextBtn"));
                JobTests.Request<pt_action_d002>(wire, p => p.action == 73);
                wire.Push(new pt_copy_win_d20e { winorlose = 0 });
                Assert.True(UIHost.Click(Tower + "Fail/QuitBtn"));
                JobTests.Request<pt_action_d002>(wire, p => p.action == 17);
                Assert.Null(GameCenter.uIMng.GetGui<DungeonSettlementWnd>());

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

    [Fact]
    public void BoxingClubOpensBeforeTheTowerDataAndFillsWhenItArrives()
    {
        GameCenter.boxingClubMng = null;
        using (Wire wire = JobTests.Enter(c => { c.InitBoxingClubRefTable(); c.InitStarSoulHolesRefTable(); }, "Boxingconfig", "BoxingClubRefTable",
            "{\"id\":1,\"boxName\":\"F1\"},{\"id\":2,\"boxName\":\"F2\"},{\"id\":3,\"boxName\":\"F3\"}",
            "StarSoulHoles", "StarSoulHolesRefTable", "{\"id\":1,\"words\":\"hole 1\"}"))
        {
            Wire.Views("UI/BOXINGCLUB", "GUI/Item_icon/Item_icon_p11", "GUI/Boxing_club/towerButtom", "GUI/Boxing_club/towerMid", "GUI/Boxing_club/towerTop");
            try
            {
                GameCenter.previewManager = PreviewManager.CreateNew();
                GameCenter.mainPlayerMng = MainPlayerMng.CreateNew(new MainPlayerInfo(new pt_usr_info_b102() { id = 1000, prof = 1, name = "Me", level = 1 }));
                MainPlayer.CreateDummy(GameCenter.mainPlayerMng.MainPlayerInfo);
                // no tower data yet: the window opens and asks for it
                GameCenter.uIMng.SwitchToUI(GUIType.BOXINGCLUB, GUIType.NONE);
                JobTests.Request<pt_action_d002>(wire, p => p.action == 70);
                BoxingClubWnd wnd = GameCenter.uIMng.GetGui<BoxingClubWnd>();
                wire.Push(new pt_climb_tower_data_d252 { curr_tower = 1, max_tower = 3, rank = 7, times = 1 });
                Assert.Equal("7 3 1", wnd.myRankLabel.text + " " + wnd.myScoreLabel.text + " " + wnd.resetCntLabel.text);
            }
            finally
            {
                GameCenter.uIMng.HideGUI(GUIType.BOXINGCLUB);
                if (GameCenter.curMainPlayer != null) Object.DestroyImmediate(GameCenter.curMainPlayer.gameObject);
                GameCenter.curMainPlayer = null;
            }
        }
    }

    [Fact]
    public void SettlementAfterTheLastFloorShowsNoNextFloorAndLeavesOnTime()
    {
        using (Wire wire = JobTests.Enter(c => { c.InitBoxingClubRefTable(); c.InitStarSoulHolesRefTable(); c.InitDungeonRefTable(); }, "Boxingconfig", "BoxingClubRefTable",
            "{\"id\":1,\"boxName\":\"F1\"},{\"id\":2,\"sceneId\":5302,\"boxName\":\"F2\"},{\"id\":3,\"boxName\":\"F3\"},{\"id\":4,\"boxName\":\"F4\"}",
            "dungenConfig", "DungeonRefTable", "{\"id\":10002,\"dungeonScene\":5302,\"dungeonsType\":\"CLIMBTOWER\"}",
            "StarSoulHoles", "StarSoulHolesRefTable", "{\"id\":2,\"words\":\"hole 2\"}"))
        {
            try
            {
                Wire.Views("UI/BOXINGCLUB", "UI/DUNGEONSETTLEMENT", "GUI/Item_icon/Item_icon_p11", "GUI/Boxing_club/towerButtom", "GUI/Boxing_club/towerMid", "GUI/Boxing_club/towerTop");
                GameCenter.previewManager = PreviewManager.CreateNew();
                GameCenter.soundMng = SoundMng.CreateNew();
                GameCenter.mainPlayerMng = MainPlayerMng.CreateNew(new MainPlayerInfo(new pt_usr_info_b102() { id = 1000, prof = 1, name = "Me", level = 1 }));
                MainPlayerInfo info = GameCenter.mainPlayerMng.MainPlayerInfo;
                info.ChangeValue(new property { sort = (uint)AttrType.basic, type = (uint)ActorBaseTag.CurHP, data = 100 });
                MainPlayer.CreateDummy(info);
                // floors 1-3 done: floor 4, the table's last, is next
                wire.Push(new pt_climb_tower_data_d252 { curr_tower = 3, max_tower = 3, rank = 7, times = 1 });

                GameCenter.uIMng.SwitchToUI(GUIType.BOXINGCLUB, GUIType.NONE);
                JobTests.Request<pt_action_d002>(wire, p => p.action == 70);
                Assert.True(UIHost.Click(Wnd + "ChallengeBtn"));
                JobTests.Request<pt_action_d002>(wire, p => p.action == 73);
                // floor 4 lost: there is no floor 5, so no next floor is offered
                wire.Push(new pt_req_load_scene_b104 { scene = 5302 });
                wire.Push(new pt_copy_win_d20e { winorlose = 0 });
                DungeonSettlementWnd settlement = GameCenter.uIMng.GetGui<DungeonSettlementWnd>();
                Assert.True(settlement.clubNoNext.activeSelf);
                Assert.False(settlement.clubNextBtn.activeSelf);
                // the settlement's 15 s run out: it leaves (action 17)
                for (int i = 0; i < 500; i++) Wire.Frame();
                JobTests.Request<pt_action_d002>(wire, p => p.action == 17);
                Assert.True(UIHost.Click(Wnd + "CloseBtn"));
            }
            finally
            {
                if (GameCenter.curMainPlayer != null) Object.DestroyImmediate(GameCenter.curMainPlayer.gameObject);
                GameCenter.curMainPlayer = null;
            }
        }
    }
}
