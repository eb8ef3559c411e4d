/*
 * Each test enters a character through JobTests.Enter and drives one game manager. Server packets
 * go in with wire.Push, and the requests the manager sends are read back with JobTests.Request or
 * wire.Sent. Event counters and manager fields then show what each packet changed. MessageView and
 * Shown let a test load one message-table row and then wait for the message window to show that
 * row with its placeholder filled. Tests that set GameCenter.curGameStage put it back to null in a
 * finally block, so later tests in the shared "Engine" collection do not inherit it.
 */
using System.Collections.Generic;
using System.IO;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job (mastery, bounty task loop and crusade, guild dungeon call-up, camp, battlefield, trials):
/// the character enters as JobTests.Enter makes it, server messages go in through the protocol and the
/// requests come out on the wire.
/// </summary>
[Collection("Engine")]
public class JobTests5
{
    /// <summary>
    /// Path prefix of the message window under the UI root; Shown reads its Label and the guild
    /// test clicks its YesBtn through it.
    /// </summary>
    const string MessageWnd = "GameCenter/UIRoot/MESSAGE/";

    /// <summary>The repository's message view where the entered game reads its views, and a message table row (id, text)</summary>
    static void MessageView(ConfigMng c, int id, string text)
    {
        // The message view is loaded first, so a message raised later in the test has a window to
        // open in.
        Wire.Views("UI/MESSAGE");
        // The config file must be written before InitServerMSGRefTable reads it back; the row's
        // messStr may hold a #0# placeholder that the game fills when it shows the message.
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "Config", "serverMSG.unity3d"),
            "{\"type\":\"ServerMSGRefTable\",\"fields\":{\"infoList\":[{\"id\":" + id + ",\"refData\":{\"messStr\":\"" + text + "\"}}]}}");
        c.InitServerMSGRefTable();
    }

    /// <summary>The text the message window shows once it has come up</summary>
    static void Shown(string text)
    {
        // Wire.Until keeps polling until the Label exists and holds exactly this text, so a test
        // may call this right after a push and still see the window once it has come up.
        Wire.Until(() => GameObject.Find(MessageWnd + "Label") != null && GameObject.Find(MessageWnd + "Label").GetComponent<UILabel>().text == text);
    }

    /// <summary>
    /// Mastery: a list that names id 3 twice keeps the level from its first entry, and an upgrade
    /// reply then changes that level in place.
    /// </summary>
    [Fact]
    public void MasteryListKeepsTheFirstEntryOfAnIdAndAnUpgradeRaisesItsLevel()
    {
        using (Wire wire = JobTests.Enter())
        {
            MasteryMng mng = GameCenter.masteryMng;
            // ApplySubData makes the managers send their entry requests, and the mastery request
            // has to be found among them.
            GameCenter.mainPlayerMng.ApplySubData();
            // other managers send action 1 too: the mastery request is the one after the time and task list requests
            JobTests.Request<pt_action_d002>(wire, p => p.action == 42);
            wire.Sent<pt_req_task_list_d01c>();
            Assert.Equal((int)RequestType.GetMasteryInfo, (int)wire.Sent<pt_action_d002>().action);
            int lists = 0, ups = 0;
            mng.OnMasteryInfoListUpdate += () => lists++;
            mng.OnMasteryUpdate += () => ups++;
            pt_mastery_d020 list = new pt_mastery_d020();
            list.masterys.Add(new mastery_list { mastery_id = 3, mastery_lev = 2 });
            // The second entry for id 3 (level 9) must be dropped: the asserts below expect 2 ids
            // and level 2 for id 3.
            list.masterys.Add(new mastery_list { mastery_id = 3, mastery_lev = 9 });
            list.masterys.Add(new mastery_list { mastery_id = 5, mastery_lev = 1 });
            wire.Push(list);
            // The whole list raises OnMasteryInfoListUpdate once, not once per entry.
            Assert.Equal(1, lists);
            Assert.Equal(2, mng.MasteryInfoDictionary.Count);
            Assert.Equal(2, mng.GetMasteryInfoById(3).MasteryLv);

            mng.C2S_RequestUpMastery(3);
            // The mastery id goes out as the request's data, hence 3ul.
            Assert.Equal(3ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == (int)RequestType.UpMastery).data);
            wire.Push(new pt_mastery_update_d021 { mastery_id = 3, mastery_lev = 3 });
            Assert.Equal(3, mng.GetMasteryInfoById(3).MasteryLv);
            Assert.Equal(1, ups);
        }
    }

    /// <summary>
    /// Bounty loop: the state request goes out on entry, and the loop counts as finished only when
    /// wanted_task_loop passes 10.
    /// </summary>
    [Fact]
    public void BountyLoopAsksItsStateOnEntryFinishesAfterTenRoundsAndTakesTheTenRoundReward()
    {
        using (Wire wire = JobTests.Enter())
        {
            TaskMng mng = GameCenter.taskMng;
            // These three actions are requested on entry, in this order, before any packet is
            // pushed.
            JobTests.Request<pt_action_d002>(wire, p => p.action == 1090);
            JobTests.Request<pt_action_d002>(wire, p => p.action == 1096);
            JobTests.Request<pt_action_d002>(wire, p => p.action == 1243);
            List<TaskType> finished = new List<TaskType>();
            int states = 0, rewards = 0;
            mng.OnFinshPostTaskEvent += t => finished.Add(t);
            mng.GetStarAndCountEvent += () => states++;
            mng.GetTenCountRewardSuccessEvent += () => rewards++;
            // A loop count of 10 is stored but finishes nothing; the 11 pushed next is the value
            // that raises OnFinshPostTaskEvent with PostReward.
            wire.Push(new pt_wanted_task_d132 { wanted_reset_num = 1, wanted_task_loop = 10, wanted_task_star = 4 });
            Assert.Equal(10, mng.curPostCount);
            Assert.Equal(4, mng.curStar);
            Assert.Empty(finished);
            wire.Push(new pt_wanted_task_d132 { wanted_reset_num = 1, wanted_task_loop = 11, wanted_task_star = 4 });
            Assert.Equal(new[] { TaskType.PostReward }, finished.ToArray());
            // Each d132 raises GetStarAndCountEvent, so two pushes give 2.
            Assert.Equal(2, states);
            Assert.Equal(0, mng.getTenCountReward);

            mng.C2S_AskTenCountReward(TaskType.PostReward);
            JobTests.Request<pt_action_d002>(wire, p => p.action == 1092);
            pt_task_rewards_succeed_d133 done = new pt_task_rewards_succeed_d133();
            // A success_action of 3 must count toward the bounty ten-round reward
            // (getTenCountReward becomes 1) and not toward the camp one, which stays 0.
            done.get_success_list.Add(new get_success_list { success_action = 3 });
            wire.Push(done);
            Assert.Equal(1, mng.getTenCountReward);
            Assert.Equal(0, mng.campGetTenCountReward);
            Assert.Equal(1, rewards);
        }
    }

    /// <summary>
    /// The para row 1014 with val 5 is the configured total: 4 used crusade tasks keep the list,
    /// and 5 empties it and clears HasCrusade.
    /// </summary>
    [Fact]
    public void CrusadeTasksComeOnEntryAndRunOutAtTheConfiguredTotal()
    {
        using (Wire wire = JobTests.Enter(c => c.InitParaRefTable(),
            "paraConfig", "ParaConfigRefTable", "{\"id\":1014,\"val\":5,\"des\":\"a\"}"))
        {
            DailyTaskMng mng = GameCenter.dailyTaskMng;
            JobTests.Request<pt_action_d002>(wire, p => p.action == 1411);
            int updates = 0;
            mng.OnCrusadeTaskInfoUpdate += () => updates++;
            pt_crusade_task_d424 tasks = new pt_crusade_task_d424 { crusade_task_time = 4 };
            tasks.crusade_task_info.Add(new crusade_task_list { crusade_task_id = 9, crusade_task_taskstep = 2 });
            wire.Push(tasks);
            Assert.Equal(1, updates);
            Assert.Equal(9, mng.CrusadeTaskInfoList[0].TaskID);
            Assert.True(mng.HasCrusade);
            // This push carries no tasks and crusade_task_time 5, equal to the configured val, so
            // the list must end up empty.
            wire.Push(new pt_crusade_task_d424 { crusade_task_time = 5 });
            Assert.Empty(mng.CrusadeTaskInfoList);
            Assert.False(mng.HasCrusade);
        }
    }

    [Fact]
    public void GuildDungeonCallUpReachesAMemberWhoAcceptsAndJoins()
    {
        // Row 2 of the guild dungeon table is named "Cave", so message 413 with "Join #0#?" must
        // show "Join Cave?" when the call-up arrives.
        using (Wire wire = JobTests.Enter(c => { c.InitGuildDungeonTeamRefTable(); MessageView(c, 413, "Join #0#?"); },
            "guildCopy", "GuildDungeonRefTable", "{\"id\":2,\"teamCopyName\":\"Cave\"}"))
        {
            GuildMng mng = GameCenter.guildMng;
            // The call-up flow needs a current game stage; the finally block clears it again.
            GameCenter.curGameStage = wire.Root.AddComponent<GameStage>();
            try
            {
                mng.SelectDungeonIndexID = 2;
                mng.C2S_RequestGuildDungeonCall(30, 5000, 2);
                pt_req_guild_call_upon_d193 call = JobTests.Request<pt_req_guild_call_upon_d193>(wire, p => true);
                // The call carries the selected dungeon id (SelectDungeonIndexID 2), then the
                // level, score and post limits passed in, so they read 2, 30, 5000, 2.
                Assert.Equal(new uint[] { 2, 30, 5000, 2 }, new[] { call.call_upon_id, call.min_lev, call.min_gs, call.min_post });

                int updates = 0;
                mng.OnGetNewDungeonEvent += () => updates++;
                wire.Push(new pt_guild_team_copy_info_d191 { call_upon_id = 2, call_upon_uid = 77, join_scene_id = 0 });
                Assert.Equal(1, updates);
                Assert.Equal(2, mng.SelectIndexID);
                Assert.Equal(77ul, mng.CallPlayerID);
                // join_scene_id 0 means no dungeon scene yet, so HasDungeonScene stays false.
                Assert.False(mng.HasDungeonScene);

                wire.Push(new pt_guild_call_upon_broadcast_d194 { call_upon_id = 2 });
                Shown("Join Cave?");
                // Clicking Yes in the message window must send the JOINTEAM action.
                Assert.True(UIHost.Click(MessageWnd + "YesBtn"));
                JobTests.Request<pt_action_d002>(wire, p => p.action == (int)GuildAction.JOINTEAM);
            }
            finally
            {
                GameCenter.curGameStage = null;
            }
        }
    }

    /// <summary>
    /// Camp: the join request sends the camp id, the join reply sets the player's camp and requests
    /// the camp activity, and a prize packet clears CanGetPrize.
    /// </summary>
    [Fact]
    public void JoiningACampSetsThePlayersCampAsksItsHonourAndTakingThePrizeClearsIt()
    {
        using (Wire wire = JobTests.Enter())
        {
            CampMng mng = GameCenter.campMng;
            mng.C2S_AskJoinCamp(CampAction.JOINCAMP, 2);
            pt_action_int_d003 join = JobTests.Request<pt_action_int_d003>(wire, p => p.action == (int)CampAction.JOINCAMP);
            Assert.Equal(2ul, join.data);
            int joined = 0, prizes = 0;
            mng.OnJoinCampEvent += () => joined++;
            mng.OnGotPrizeEvent += () => prizes++;
            // The d21c reply, not the request, sets MainPlayerInfo.Camp to 2 and raises
            // OnJoinCampEvent; the ACTIVITY request must then follow on the wire.
            wire.Push(new pt_join_camp_d21c { campid = 2 });
            Assert.Equal(1, joined);
            Assert.Equal(2, GameCenter.mainPlayerMng.MainPlayerInfo.Camp);
            JobTests.Request<pt_action_d002>(wire, p => p.action == (int)CampAction.ACTIVITY);

            wire.Push(new pt_camp_activity_d221 { can_get_prize = 1, honor = 40, max_honor = 100 });
            Assert.True(mng.MyCampInfo.CanGetPrize);
            // An empty d220 is enough to clear CanGetPrize and raise OnGotPrizeEvent once.
            wire.Push(new pt_military_prize_d220());
            Assert.False(mng.MyCampInfo.CanGetPrize);
            Assert.Equal(1, prizes);
        }
    }

    /// <summary>
    /// Battlefield: a ready check passes its war id to OnBattleReadyEvent and collects confirmed
    /// teammate ids; a new check or entering the field empties that list.
    /// </summary>
    [Fact]
    public void BattlefieldReadyCheckCollectsTeammatesAndEnteringClearsThem()
    {
        using (Wire wire = JobTests.Enter())
        {
            BattleFieldMng mng = GameCenter.battleFieldMng;
            mng.C2S_RequestMatchBattle(3);
            // The match request sends the battle id 3 as data under action 8026.
            Assert.Equal(3ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == 8026).data);
            int ready = 0, changes = 0;
            // The handler keeps the last war id it got, so ready holds 3 now and 4 after the
            // second check.
            mng.OnBattleReadyEvent += id => ready = id;
            mng.OnBattleTeamChangeEvent += () => changes++;
            wire.Push(new pt_team_war_seq_d243 { war_id = 3 });
            Assert.Equal(3, ready);
            mng.C2S_BattleTeamateConfirm();
            JobTests.Request<pt_action_d002>(wire, p => p.action == 56);
            wire.Push(new pt_war_ready_notify_d244 { uid = 7 });
            Assert.Equal(new ulong[] { 7 }, mng.BattleReadyMemList.ToArray());
            Assert.Equal(1, changes);
            // a new ready check starts from no confirmations; entering clears them too
            wire.Push(new pt_team_war_seq_d243 { war_id = 4 });
            Assert.Equal(4, ready);
            Assert.Empty(mng.BattleReadyMemList);
            wire.Push(new pt_war_ready_notify_d244 { uid = 8 });
            // d245 must clear the list that the notify for uid 8 just filled.
            wire.Push(new pt_war_ready_finish_d245());
            Assert.Empty(mng.BattleReadyMemList);
        }
    }

    /// <summary>
    /// Trials: a tries list, an inspire reply that shows message 1075, entering a trial, and the
    /// day's damage targets.
    /// </summary>
    [Fact]
    public void TrialsListTheirTriesEnterAndCountInspiresForTheRun()
    {
        using (Wire wire = JobTests.Enter(c => MessageView(c, 1075, "Inspired #0#")))
        {
            TrialFarmMng mng = GameCenter.trialFarmMng;
            mng.C2S_RequestTrialsFreeNum();
            JobTests.Request<pt_action_d002>(wire, p => p.action == 4017);
            int updates = 0, inspires = 0;
            mng.OnTrialFarmInfoUpdate += () => updates++;
            mng.InspireEvent += () => inspires++;
            // minvip is stored as trialsViplev, and each trial id gets its own dictionary entry,
            // so two ids give a count of 2.
            pt_ret_trials_info_e115 info = new pt_ret_trials_info_e115 { minvip = 3 };
            info.trials.Add(new trial_nums { trialid = 1, num = 2 });
            info.trials.Add(new trial_nums { trialid = 2, num = 1 });
            wire.Push(info);
            Assert.Equal(1, updates);
            Assert.Equal(3, mng.trialsViplev);
            Assert.Equal(2, mng.TrialFarmInfoDic.Count);

            mng.C2S_RequestInspire(1);
            JobTests.Request<pt_action_int_d003>(wire, p => p.action == 4031);
            // With coin_buff 2 and diamond_buff 1, message 1075's #0# must read "30%", as Shown
            // checks below.
            wire.Push(new pt_trials_buff_num_d513 { coin_buff = 2, diamond_buff = 1 });
            Assert.Equal(1, inspires);
            Shown("Inspired 30%");
            mng.C2S_RequestIntoTrials(1, 100, 2, 0);
            // The first two arguments, 100 and 2, go out as data_One and data_Two of action 4014.
            pt_action_two_int_d012 into = JobTests.Request<pt_action_two_int_d012>(wire, p => p.action == 4014);
            Assert.Equal(new ulong[] { 100, 2 }, new[] { into.data_One, into.data_Two });
            Assert.True(mng.IsInTrials);
            // After the request to enter, both inspire counts must be zero.
            Assert.Equal(0, mng.iconNum + mng.diamondNum);

            // the day's damage targets, by id, reached when their state is 1
            wire.Push(new pt_trial_target_d508 { num = 5, target_list = { new target_list { id = 7, state = 1 } } });
            Assert.Equal(5, mng.curDayHurt);
            Assert.True(mng.GetTrialHurtDicById(7).state);
        }
    }
}
