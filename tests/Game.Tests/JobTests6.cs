/*
 * The same pattern as JobTests5, imported statically so that Enter and Request are called bare.
 * Each test sends a manager request, pushes the server's reply and checks the manager's fields,
 * its events and which GUIType the UI manager has open. Several tests also load a small config
 * table through Enter, such as an equipment row or player levels. The offline-gains tests read the
 * text the reward window shows after it has opened.
 */
using System.Collections.Generic;
using st.net.NetBase;
using UnityEngine;
using Xunit;
using static JobTests;

/// <summary>
/// One test a job (view another player, devil square, top PK, hero challenge, rift, idle play, treasure hunt):
/// the character enters as JobTests does, server messages go in through the protocol, requests come out on the wire.
/// </summary>
[Collection("Engine")]
public class JobTests6
{
    /// <summary>
    /// Preview: asking player 77 records that id, the reply fills the player's info and equipment
    /// by slot, and the skill tab request goes out for the same player.
    /// </summary>
    [Fact]
    public void PreviewAsksAPlayerTakesHisGearBySlotAndAsksTheTabsForTheSamePlayer()
    {
        // Equipment row 2001 gives slot 5, and the asserts expect item 2001 to land under
        // EquipSlot.weapon.
        using (Wire wire = Enter(c => c.InitEquipmentRefTable(), "ItemConfig", "EquipmentRefTable", "{\"id\":2001,\"slot\":5,\"family\":1}"))
        {
            // GameCenter makes it in the awake state, before the character enters
            PreviewManager mng = GameCenter.previewManager = PreviewManager.CreateNew();
            int got = 0;
            mng.OnGotCurAskPlayerInfo += () => got++;
            mng.C2S_AskOPCPreview(77);
            Assert.Equal(77ul, Request<pt_action_int_d003>(wire, p => p.action == PreviewManager.ASK_OPC_PREVIEW).data);
            pt_usr_info_equi_d123 info = new pt_usr_info_equi_d123 { pid = 77, name = "Other", prof = 2, camp = 1 };
            info.item_list.Add(new item_des { id = 12, type = 2001, num = 1, pos = 10001 });
            wire.Push(info);

            Assert.Equal(1, got);
            Assert.Equal("Other", mng.CurAskPlayerInfo.Name);
            Assert.Equal(2001, mng.curAskEquipDictionary[EquipSlot.weapon].EID);

            mng.C2S_AskSkill();
            // C2S_AskSkill takes no id, yet sends 77, the player asked for above.
            Assert.Equal(77ul, Request<pt_action_int_d003>(wire, p => p.action == PreviewManager.ASK_SKILL).data);
        }
    }

    /// <summary>
    /// Devil square: creating a team opens the member window with the leader listed first, and an
    /// empty team packet clears the members and reopens the team list.
    /// </summary>
    [Fact]
    public void DevilTeamCreatedOpensTheMemberWindowLeaderFirstAndAnEmptyTeamGoesBackToTheList()
    {
        using (Wire wire = Enter())
        {
            GameCenter.curGameStage = wire.Root.AddComponent<GameStage>();
            try
            {
                DevilTeamMng mng = GameCenter.devilTeamMng;
                int got = 0;
                mng.OnGetDevilPlayerList += () => got++;
                mng.C2S_CreateDevilTeam();
                Request<pt_action_d002>(wire, p => p.action == 1423);
                // team_leader 1000 is placed after uid 5 in the packet, so the leader-first order
                // below comes from GetSortDevilList and not from packet order.
                pt_devil_team_d430 team = new pt_devil_team_d430 { team_id = 9, team_leader = 1000 };
                team.devil_team.Add(new devil_team_des { uid = 5, name = "a" });
                team.devil_team.Add(new devil_team_des { uid = 1000, name = "Me" });
                wire.Push(team);

                Assert.Equal(9, mng.devilTeamId);
                Assert.Equal(new ulong[] { 1000, 5 }, mng.GetSortDevilList().ConvertAll(d => d.uid).ToArray());
                Assert.Equal(GUIType.DEVILPLAYERWND, GameCenter.uIMng.CurOpenType);

                mng.C2S_LeaveDevilTeam();
                Request<pt_action_d002>(wire, p => p.action == 1428);
                // A d430 with no members, after leaving, empties devilPlayerDic and switches the
                // UI to DEVILTEAMWND.
                wire.Push(new pt_devil_team_d430());
                Assert.Empty(mng.devilPlayerDic);
                Assert.Equal(GUIType.DEVILTEAMWND, GameCenter.uIMng.CurOpenType);
                // Both d430 packets raise OnGetDevilPlayerList.
                Assert.Equal(2, got);
            }
            finally
            {
                GameCenter.curGameStage = null;
            }
        }
    }

    /// <summary>
    /// Top PK: a second info packet updates the same ToppkData object, the match flag follows start
    /// and stop for sort 3, and a result opens the finish window.
    /// </summary>
    [Fact]
    public void ToppkScoreUpdatesInPlaceTheMatchQueueFlagFollowsTheDungeonMatchAndTheResultOpensTheFinish()
    {
        using (Wire wire = Enter())
        {
            ToppkMng mng = GameCenter.toppkMng;
            mng.C2S_GetToppkData();
            Request<pt_action_d002>(wire, p => p.action == 90);
            wire.Push(new pt_sky_ladder_info_d266 { rank = 3, score = 1500, times = 2 });
            ToppkData held = mng.toppkData;
            wire.Push(new pt_sky_ladder_info_d266 { rank = 2, score = 1600, times = 3 });
            // Assert.Same proves the handler writes into the held object rather than replacing it,
            // so views that keep a reference see the change.
            Assert.Same(held, mng.toppkData);
            Assert.Equal(1600, held.MyScore);
            // With times 3 the stored HaveTimes must be 9; the value is computed from the packet,
            // not copied from it.
            Assert.Equal(9, held.HaveTimes);

            mng.C2S_MatchToppk();
            // The match request sends 1 as its data under action 89.
            Assert.Equal(1ul, Request<pt_action_int_d003>(wire, p => p.action == 89).data);
            wire.Push(new pt_start_match_d217 { sort = 3 });
            Assert.True(mng.isMatchToppk);
            wire.Push(new pt_stop_match_d215 { sort = 3 });
            Assert.False(mng.isMatchToppk);

            wire.Push(new pt_sky_ladder_scene_result_d268 { result = 1 });
            Assert.Equal(1, mng.toppkResult);
            Assert.Equal(GUIType.TOPPKFINISH, GameCenter.uIMng.CurOpenType);
        }
    }

    /// <summary>
    /// Hero challenge: the info reply sets wave, difficulty and tries left, and a challenge request
    /// records the map on heroKillerMng and sends the chosen hero ids.
    /// </summary>
    [Fact]
    public void HeroChallengeTakesWaveDifficultyAndTriesThenJoinsWithTheHeroesAndKeepsTheScene()
    {
        using (Wire wire = Enter())
        {
            HeroChangllageMng mng = GameCenter.heroChangllageMng;
            int got = 0;
            mng.OnNewHeroChanllengeEvent += () => got++;
            mng.C2S_RequestHeroData();
            Request<pt_action_d002>(wire, p => p.action == (int)OPERATE_TYPE.HERO_CHALLENGE);
            wire.Push(new pt_hero_challenge_info_d415 { hero_challenge_wave = 4, hero_challenge_difficulty = 2, challenge_time = 7 });
            Assert.Equal(1, got);
            Assert.Equal(4, mng.CurCheckpoint);
            Assert.Equal(2, mng.CurLevDiff);
            Assert.Equal(7, mng.LeftChallengeTime);

            mng.C2S_RequestChanllenge(new List<uint> { 11, 12 }, 3001);
            // heroKillMapID is set when the request is sent, before any reply comes.
            Assert.Equal(3001, GameCenter.heroKillerMng.heroKillMapID);
            Assert.Equal(new uint[] { 11, 12 }, Request<pt_join_hero_challenge_d416>(wire, p => true).hero_challenge_id_list.ToArray());
        }
    }

    /// <summary>
    /// Rift: entries left are shown against 3, the team list is replaced on each reply, and the
    /// small rift scene id is passed on through an event.
    /// </summary>
    [Fact]
    public void RiftCountsClampAtZeroTheTeamListIsReplacedAndTheSmallRiftSceneIsPassedOn()
    {
        using (Wire wire = Enter())
        {
            RiftActMng mng = GameCenter.riftActMng;
            mng.C2S_ReqRiftNum();
            Request<pt_action_d002>(wire, p => p.action == (int)GameCmd.C2S.GetSecretInfo);
            wire.Push(new pt_secret_usr_info_d540 { big_num = 1, small_num = 5 });
            // 5 small entries used out of 3 clamps at 0, and 1 big entry used leaves 2, so the
            // text reads 0/3 and 2/3.
            Assert.Equal("[FF5466FF]0/3", mng.SmallCanIntoNum);
            Assert.Equal("[6FFF63FF]2/3", mng.BigCanIntoNum);

            mng.C2S_GetAllRiftTeam(2);
            Assert.Equal(2ul, Request<pt_action_int_d003>(wire, p => p.action == (int)GameCmd.C2S.GetSecretTeamInfo).data);
            pt_secret_team_info_d539 teams = new pt_secret_team_info_d539();
            teams.team_info.Add(new secret_team_info { teamid = 1, leader_name = "a" });
            teams.team_info.Add(new secret_team_info { teamid = 2, leader_name = "b" });
            wire.Push(teams);
            // The same packet object is pushed again with one team left; a single remaining entry
            // shows that the list was replaced, not appended to.
            teams.team_info.RemoveAt(0);
            wire.Push(teams);
            Assert.Equal(2u, Assert.Single(mng.riftTeamList).teamid);

            int scene = 0;
            mng.OnGetSmallRiftDataEvent += s => scene = s;
            mng.C2S_ReqGetSmallRiftScene();
            Request<pt_action_d002>(wire, p => p.action == (int)GameCmd.C2S.GetSecretScene);
            wire.Push(new pt_secret_usr_scene_d541 { scene = 4001 });
            Assert.Equal(4001, scene);
        }
    }

    /// <summary>
    /// Offline gains: a reply with no exp raises the reward event but leaves the window shut, while
    /// one with exp opens it with time, exp, quality rows and the level change. A city-exp request
    /// takes effect at once.
    /// </summary>
    [Fact]
    public void OfflineGainsOpenTheWindowOnlyWithExpAndCityExpStartsOnTheRequest()
    {
        using (Wire wire = Enter(c => c.InitPlayerExpRefTable(), "playerExpConfig", "PlayerExpRefTable", "{\"level\":0},{\"level\":1},{\"level\":2}"))
        {
            MainPlayerMng mng = GameCenter.mainPlayerMng;
            List<bool> rewards = new List<bool>();
            mng.OnQuitRewardEvent += rewards.Add;
            Wire.Views("UI/QuitGua");
            mng.C2S_AskOffLineReward();
            Request<pt_action_d002>(wire, p => p.action == 136);
            wire.Push(new pt_hang_up_gains_d273 { count = 60, exp = 0 });
            Assert.NotEqual(GUIType.QuitGua, GameCenter.uIMng.CurOpenType);
            // A scene manager is made before the gains packet that opens the window; the next test
            // does the same.
            GameCenter.sceneMng = SceneMng.CreateNew();
            // This update raises the main player's level to 3, the "after" value the window shows
            // against the gains' lev 1.
            wire.Push(new pt_update_base_d01d { uid = 1000, property_list = { new property { sort = (uint)AttrType.basic, type = (uint)ActorBaseTag.Level, data = 3 } } });
            wire.Push(new pt_hang_up_gains_d273 { count = 60, exp = 500, lev = 1, purple = 2 });
            Assert.Equal(GUIType.QuitGua, GameCenter.uIMng.CurOpenType);
            Assert.Equal(500, mng.OfflineExp);
            Assert.Equal(1, mng.OfflineBeforeLevel);
            Assert.Equal(2u, mng.Purple);
            // OnQuitRewardEvent gets true for both gains packets, including the one with exp 0
            // that opened nothing.
            Assert.Equal(new[] { true, true }, rewards.ToArray());
            // the window shows the gains: 60 x 10 minutes, the exp and a row a quality
            GuajiReward wnd = GameCenter.uIMng.GetGui<GuajiReward>();
            // count 60 times 10 minutes is 600 minutes, shown as 10 hours and 0 minutes.
            Assert.Equal(new[] { "[b]10时0分", "500" }, new[] { wnd.time.text, wnd.exp.text });
            Assert.Equal("[dd3cff]紫色装备", wnd.grid.GetComponentInChildren<GuajiRewardItem>().equipmentName.text);
            // the level rose while idle: the level-change row, before and after
            Assert.True(wnd.levelChange.activeSelf);
            Assert.Equal(new[] { "1", "3" }, new[] { wnd.levelBeforLabel.text, wnd.levelAfterLabel.text });
            Assert.True(UIHost.Click("GameCenter/UIRoot/QuitGua/Close"));
            Assert.NotEqual(GUIType.QuitGua, GameCenter.uIMng.CurOpenType);

            InventoryMng inventory = GameCenter.inventoryMng;
            int started = 0;
            inventory.StartCityExpEvent += () => started++;
            inventory.C2S_AskStartCityExp(70007);
            Assert.Equal(70007ul, Request<pt_action_int_d003>(wire, p => p.action == 1278).data);
            // IsCityExp and StartCityExpEvent change as soon as the request for item 70007 goes
            // out, with no reply pushed.
            Assert.True(inventory.IsCityExp);
            Assert.Equal(1, started);
        }
    }

    /// <summary>
    /// Two identical gains packets must not double the rows: green and blue give exactly two items
    /// in the grid.
    /// </summary>
    [Fact]
    public void OfflineGainsSentAgainListEachQualityOnce()
    {
        using (Wire wire = Enter(c => c.InitPlayerExpRefTable(), "playerExpConfig", "PlayerExpRefTable", "{\"level\":0},{\"level\":1},{\"level\":2}"))
        {
            Wire.Views("UI/QuitGua");
            GameCenter.sceneMng = SceneMng.CreateNew();
            wire.Push(new pt_hang_up_gains_d273 { count = 13, exp = 500, lev = 1, green = 2, blue = 1 });
            wire.Push(new pt_hang_up_gains_d273 { count = 13, exp = 500, lev = 1, green = 2, blue = 1 });
            GuajiReward wnd = GameCenter.uIMng.GetGui<GuajiReward>();
            Assert.Equal(2, wnd.grid.GetComponentsInChildren<GuajiRewardItem>().Length);
        }
    }

    /// <summary>
    /// Treasure hunt: the state request goes out on entry, a task id repeated in the list keeps its
    /// first entry, and the reward packet hands its items to GetChestEvent and clears the current
    /// adventure.
    /// </summary>
    [Fact]
    public void TreasureHuntAsksFirstKeepsTheFirstOfARepeatedTaskAndTheRewardEndsTheTask()
    {
        using (Wire wire = Enter(c => c.InitEquipmentRefTable(), "ItemConfig", "EquipmentRefTable", "{\"id\":1001,\"max\":99}"))
        {
            SearchTreasureMng mng = GameCenter.searchTreasureMng;
            Request<pt_action_d002>(wire, p => p.action == 4012);
            pt_archaeology_d130 info = new pt_archaeology_d130 { archaeology_id = 8, archaeology_time = 2, refresh_time = 1 };
            info.archaeology_list.Add(new archaeology_list { task_id = 1, task_state = 0 });
            info.archaeology_list.Add(new archaeology_list { task_id = 2, task_state = 2 });
            // This later entry for task 1 (state 1) is dropped, leaving tasks 1 and 2 in packet
            // order.
            info.archaeology_list.Add(new archaeology_list { task_id = 1, task_state = 1 });
            wire.Push(info);
            Assert.Equal(new[] { 1, 2 }, mng.SearchTaskDataList.ConvertAll(t => t.id).ToArray());
            Assert.Equal(1, mng.HowManySearchReceive);
            Assert.Equal("[ff3334]8[-]/[33ff34]9[-]", mng.CurAdventureNum);
            Assert.Equal(8, mng.curAdventureInfo.id);

            mng.C2S_AskGetSearchTask(1);
            Assert.Equal(1ul, Request<pt_action_int_d003>(wire, p => p.action == (int)ACTION_ID.ACTION_ARCHAEOLOGY_INTO_TASK).data);
            List<EquipmentInfo> chest = null;
            mng.GetChestEvent += l => chest = l;
            pt_archaeology_reward_d131 reward = new pt_archaeology_reward_d131 { scene_id = 3001 };
            // draw_item_type is the equipment id (1001 from the table row), and draw_item_num 2
            // becomes the stack count.
            reward.draw_item_list.Add(new draw_item_list { draw_item_type = 1001, draw_item_id = 5, draw_item_num = 2 });
            wire.Push(reward);
            EquipmentInfo item = Assert.Single(chest);
            Assert.Equal(1001, item.EID);
            Assert.Equal(2, item.StackCurCount);
            Assert.Equal(3001u, mng.SceneId);
            // The reward ends the task, so curAdventureInfo, set to id 8 above, is null again.
            Assert.Null(mng.curAdventureInfo);
        }
    }
}
