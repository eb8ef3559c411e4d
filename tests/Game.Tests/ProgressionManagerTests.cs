/*
 * Tests progression managers brought up as the game builds them. Stack makes a wire in a fresh
 * temp data folder, with the asset loader, settings, LoginMng and a one-row player table. LogIn
 * then pushes level 30 character data and a server time of today's noon, so MainPlayerMng and its
 * managers exist. Each test writes only the config tables it needs through Table, pushes server
 * messages, then reads manager state or the requests sent. Requests sent during login are dropped,
 * so each later Sent read is the request the test itself made.
 */
using System;
using System.Collections.Generic;
using System.IO;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// Achievement, newbie guide, wild boss, king square, reborn, move sand and chapter managers, each as the
/// program makes it: the character's data (B102) reaches LoginMng, which builds MainPlayerMng and its managers.
/// </summary>
[Collection("Engine")]
public class ProgressionManagerTests
{
    /// <summary>Today 12:00 local, as server time</summary>
    static readonly int Noon = (int)new DateTimeOffset(DateTime.Today.AddHours(12)).ToUnixTimeSeconds();

    /// <summary>The wire, the asset loader and the managers EnterAwakeState makes before login; a player table row</summary>
    static Wire Stack()
    {
        // A new random folder per test keeps config files written by one test from being read by
        // another.
        EngineHost.DataFolder = Path.Combine(Path.GetTempPath(), "progression-" + Path.GetRandomFileName());
        Wire wire = new Wire();
        GameObject assetObj = new GameObject("AssetLoad");
        assetObj.transform.parent = wire.Root.transform;
        assetObj.AddComponent<AssetMng>().Init();
        // A settings manager made by an earlier test is kept; only a missing one is created.
        if (GameCenter.systemSettingMng == null) GameCenter.systemSettingMng = SystemSettingMng.CreateNew();
        GameCenter.loginMng = LoginMng.CreateNew();
        Table("PlayerCharConfig", "PlayerConfigRefTable", "{'id':1}", ConfigMng.Instance.InitPlayerConfigRefTable);
        return wire;
    }

    /// <summary>Writes a config data file (' for ") and loads it through its ConfigMng Init method</summary>
    static void Table(string file, string type, string rows, Action init)
    {
        // Rows are written with single quotes, which become double quotes before writing, so any
        // single quote inside a value is changed too.
        Directory.CreateDirectory(Path.Combine(Application.persistentDataPath, "Config"));
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "Config", file + ".unity3d"),
            ("{'type':'" + type + "','fields':{'infoList':[" + rows + "]}}").Replace('\'', '"'));
        init();
        // At most ten frames are run, so a table still pending after that is left loading and the
        // caller goes on regardless.
        for (int frame = 0; frame < 10 && ConfigMng.Instance.Pendings > 0; frame++) Wire.Frame();
    }

    /// <summary>Level 30 character data and the server time (noon) arrive; the requests the managers send as they come up are dropped</summary>
    static void LogIn(Wire wire)
    {
        // Cleared so the character data that follows builds MainPlayerMng and its managers anew.
        GameCenter.mainPlayerMng = null;
        wire.Push(new pt_usr_info_b102 { prof = 1, level = 30, name = "t3" });
        // Today's noon is the clock the boss, king square and reborn timing checks measure
        // against.
        wire.Push(new pt_system_time_d236 { time = Noon });
        wire.DropSent();
    }

    /// <summary>
    /// Arguments come in id, count pairs: Progress(2, 10, 3, 1) gives two entries, the first value
    /// of each pair going into type and the second into num.
    /// </summary>
    static pt_ret_achieves_e11a Progress(params uint[] idNum)
    {
        pt_ret_achieves_e11a msg = new pt_ret_achieves_e11a();
        for (int i = 0; i < idNum.Length; i += 2) msg.achieves.Add(new achieve { type = idNum[i], num = idNum[i + 1] });
        return msg;
    }

    static void AchieveTables()
    {
        // challenge chain 1 -> 2; 3 and 4 stand alone; 5 is another type
        Table("achievement", "AchievementRefTable", "{'id':1,'type':1,'targetNum':5},{'id':2,'type':1,'targetNum':10,'preAchieve':1}," +
            "{'id':3,'type':1,'targetNum':3},{'id':4,'type':1,'targetNum':8},{'id':5,'type':2,'targetNum':1}", ConfigMng.Instance.InitAchievementRefTable);
        // Level 2 needs 50 points, the mark the level-up checks compare point plus exp against.
        Table("achieveLevel", "AchieveLevelRefTable", "{'level':1,'achievePoint':10},{'level':2,'achievePoint':50}", ConfigMng.Instance.InitAchieveLevelRefTable);
    }

    [Fact]
    public void AchieveProgressRanksClaimableFirstCountsItAndShowsOnlyFinishesAfterLogin()
    {
        using (Wire wire = Stack())
        {
            AchieveTables();
            LogIn(wire);
            AchievementMng achieve = GameCenter.achievementMng;

            // Achievement 2 is at 10 of 10 (claimable), 3 at 1 of 3 and 4 at 6 of 8; 1 and 5 get
            // no entry.
            wire.Push(Progress(2, 10, 3, 1, 4, 6));
            List<AchieveSingleInfo> list = achieve.GetAchieveSingleInfoList(AchieveTotalInfo.Type.Challenge);
            // claimable, in progress by id, then 1 (claimed: it comes before 2 in its chain)
            Assert.Equal(new[] { 2, 3, 4, 1 }, list.ConvertAll(x => x.achievementRef.id));
            // Only 2 is claimable among the challenge achievements, so the count is 1.
            Assert.Equal(1, achieve.canGetRewardAchieveDic[AchieveTotalInfo.Type.Challenge]);
            // 4, at 6 of 8, is reported ahead of 3, at 1 of 3.
            Assert.Equal(4, achieve.CurAlmostGetedAchieve.achievementRef.id);
            // The table's four type-1 rows give the 4.
            Assert.Equal("[b]1/4", achieve.GetCurAchieveTypeProcess(AchieveTotalInfo.Type.Challenge));
            // Progress arriving with the login-time state adds nothing to the show list.
            Assert.Empty(achieve.curShowInfoList);

            // 3 reaching its target of 3 after login is shown as a finish and raises the claimable
            // count to 2.
            wire.Push(Progress(3, 3));
            Assert.Equal(3, Assert.Single(achieve.curShowInfoList).achievementRef.id);
            Assert.Equal(2, achieve.canGetRewardAchieveDic[AchieveTotalInfo.Type.Challenge]);
        }
    }

    [Fact]
    public void AchieveClaimGoesOutAndTheNextTotalMarksItClaimedAndTellsWhenTheLevelCanRise()
    {
        using (Wire wire = Stack())
        {
            AchieveTables();
            LogIn(wire);
            AchievementMng achieve = GameCenter.achievementMng;
            wire.Push(Progress(2, 10));

            achieve.C2S_GetAchieveReward(2);
            pt_action_int_d003 claim = wire.Sent<pt_action_int_d003>();
            Assert.Equal((int)MsgAcitonType.AchieveReward, claim.action);
            Assert.Equal(2ul, claim.data);
            // This total marks 2 claimed and clears its type from the claimable counts; point 30
            // plus exp 10 is 40.
            wire.Push(new pt_ret_total_achieve_e11b { lev = 1, point = 30, count = 1, exp = 10 });
            AchieveSingleInfo claimed = achieve.GetAchieveSingleInfoList(AchieveTotalInfo.Type.Challenge).Find(x => x.achievementRef.id == 2);
            Assert.Equal(AchieveSingleInfo.State.FinishGotReward, claimed.CurState);
            Assert.False(achieve.canGetRewardAchieveDic.ContainsKey(AchieveTotalInfo.Type.Challenge));
            Assert.Equal(1, achieve.CurAchieveTotalInfo.CurAchieveLevel);
            Assert.False(achieve.CurAchieveCanUpLevel); // 30 + 10 of level 2's 50

            // Exp 20 brings the sum to 50, which meets level 2.
            wire.Push(new pt_ret_total_achieve_e11b { lev = 1, point = 30, count = 1, exp = 20 });
            Assert.True(achieve.CurAchieveCanUpLevel);
            achieve.C2S_AskUpAchieveLevel();
            Assert.Equal((int)MsgAcitonType.AchieveTotalData, wire.Sent<pt_action_d002>().action);
        }
    }

    /// <summary>
    /// Task 100 at the given step with state 1, for the accept and update messages below.
    /// </summary>
    static task_list_info Task100(int step)
    {
        return new task_list_info { taskid = 100, taskstep = (ushort)step, state = 1 };
    }

    [Fact]
    public void TaskReachingAGuidesFirstStepStartsItOncePerLogin()
    {
        using (Wire wire = Stack())
        {
            Table("taskConfig", "TaskConfigRefTable", "{'task':100,'stepList':[{'task':100,'step':1,'sort':5,'takeFromNpc':{'npcID':0}}," +
                "{'task':100,'step':2,'sort':5,'takeFromNpc':{'npcID':0}}]}", ConfigMng.Instance.InitTaskConfigTable);
            // 11 follows 10 on the same task step
            Table("newbeeguild", "NewGuideRefTable", "{'id':11,'taskID':100,'taskStep':1},{'id':10,'taskID':100,'taskStep':1,'nextId':11}," +
                "{'id':20,'taskID':100,'taskStep':2},{'id':30,'taskID':1,'taskStep':2,'widgetID':1}", ConfigMng.Instance.InitNewguideRefTable);
            LogIn(wire);
            NewbieGuideMng guide = GameCenter.newbieGuideMng;
            List<int> shown = new List<int>();
            // DoGuide reports each guide id as it is shown, and 0 when a guide ends.
            guide.DoGuide += shown.Add;

            // the login task list starts the main task's guide; it shows again when its widget (a task row) registers
            GameCenter.sceneMng = SceneMng.CreateNew();
            // Task 1 at step 2 matches guide 30, which waits on widget 1.
            wire.Push(new pt_task_list_d013 { tasks = { new task_list_info { taskid = 1, taskstep = 2, state = 1 } } });
            UIInstanceCtrl row = new GameObject("TaskRow").AddComponent<UIInstanceCtrl>();
            row.transform.parent = wire.Root.transform;
            row.instanceID = 1;
            // The frame lets the row's instance id register, which shows 30 again.
            Wire.Frame();
            // Setting 0 ends guide 30, giving the 0 after the two 30s.
            guide.CurGuildInstanceID = 0;

            // Guides 10 and 11 both sit on task 100 step 1; 10 starts, since 11 is its next step.
            wire.Push(new pt_accept_task_response_d018 { tasks = { Task100(1) } });
            // the guide window steps on as NewBieWnd does: 11, then 0 ends the guide
            guide.CurGuildInstanceID = guide.CurGuide.nextId;
            // 11 has no nextId, so this sets 0 and ends the guide.
            guide.CurGuildInstanceID = guide.CurGuide.nextId;
            // step 1 again starts nothing: its guide has run this login
            wire.Push(new pt_update_task_d014 { tasks = { Task100(1) } });
            // Step 2 starts guide 20, closing the expected trace.
            wire.Push(new pt_update_task_d014 { tasks = { Task100(2) } });

            Assert.Equal(new[] { 30, 30, 0, 10, 11, 0, 20 }, shown);
        }
    }

    /// <summary>
    /// Counts OnClick messages so the test can see a click passed through to the row.
    /// </summary>
    class Clicked : MonoBehaviour { public int count; void OnClick() { count++; } }

    [Fact]
    public void TheShippedFirstGuideStepWaitsForItsClickAndPassesItToTheTaskRow()
    {
        using (Wire wire = Stack())
        {
            // The repository's own guide row with id 1 is taken from the shipped file, and its
            // trailing comma is trimmed so it can stand alone as a row.
            string row = Array.Find(File.ReadAllLines(Path.Combine(Wire.RepoData(), "Persistent", "Config", "newbeeguild.unity3d")), l => l.Contains("\"id\": 1,"));
            Table("newbeeguild", "NewGuideRefTable", row.Trim().TrimEnd(','), ConfigMng.Instance.InitNewguideRefTable);
            Wire.Views("UI/NEWBIEGUIDE");
            GameCenter.sceneMng = SceneMng.CreateNew();
            LogIn(wire);
            try
            {
                MainPlayer.CreateDummy(GameCenter.mainPlayerMng.MainPlayerInfo).transform.parent = wire.Root.transform;
                Clicked taskRow = new GameObject("TaskRow").AddComponent<Clicked>();
                taskRow.transform.parent = wire.Root.transform;
                taskRow.gameObject.AddComponent<UIInstanceCtrl>().instanceID = 1;
                wire.Push(new pt_task_list_d013 { tasks = { new task_list_info { taskid = 1, taskstep = 2, state = 1 } } });
                // The frames let the guide window open before its click area is clicked.
                for (int frame = 0; frame < 5; frame++) Wire.Frame();
                // the step locks the screen but its click area, which goes on to the row and ends the guide
                Assert.True(UIHost.Click("GameCenter/UIRoot/NEWBIEGUIDE/Click"));
                Assert.Equal(1, taskRow.count);
                Assert.Equal(0, GameCenter.newbieGuideMng.CurGuildInstanceID);
            }
            finally
            {
                // Cleanup runs even when an assert fails, so the guide window, guide manager and
                // dummy player do not carry into later tests in the Engine collection.
                GameCenter.uIMng.ReleaseGUI(GUIType.NEWBIEGUIDE);
                GameCenter.newbieGuideMng = null;
                UnityEngine.Object.DestroyImmediate(GameCenter.curMainPlayer.gameObject);
                GameCenter.curMainPlayer = null;
            }
        }
    }

    [Fact]
    public void BossStateAndAttentionComeFromTheServerAndAWatchedBossBornIsSelected()
    {
        using (Wire wire = Stack())
        {
            LogIn(wire);
            WildBossMng boss = GameCenter.wildBossMng;
            int updates = 0;
            boss.OnWildBossInfoUpdate += () => updates++;

            // Boss_time 2 becomes the kill count; 7 comes alive and watched, and 8 has no state or
            // attention set.
            wire.Push(new pt_boss_info_d227 { boss_time = 2, boss_list = { new boss_ex_info { boss_id = 7, state = 1, attention = 1 }, new boss_ex_info { boss_id = 8 } } });
            Assert.Equal(2, boss.haveBossKillNum);
            Assert.True(boss.GetWildBossInfoById(7).BossIsAlive);
            Assert.True(boss.CurBossIsAttention(7));
            Assert.False(boss.CurBossIsAttention(8));

            boss.C2S_RequestScreenBossID(8);
            pt_hide_boss_response_d247 watch = wire.Sent<pt_hide_boss_response_d247>();
            Assert.Equal(1, watch.sort);
            Assert.Equal(8, watch.boss_id);
            // The answers decide attention: sort 1 adds 8, and sort 0 drops 7.
            wire.Push(new pt_hide_boss_response_d247 { sort = 1, boss_id = 8 });
            wire.Push(new pt_hide_boss_response_d247 { sort = 0, boss_id = 7 });
            Assert.True(boss.CurBossIsAttention(8));
            Assert.False(boss.CurBossIsAttention(7));
            wire.Push(new pt_boss_born_and_die_d248 { boss_id = 7, stat = 1 });
            wire.Push(new pt_boss_born_and_die_d248 { boss_id = 8, stat = 2 });
            // Neither 7's birth, now unwatched, nor 8's stat 2 selects a boss.
            Assert.Equal(0, boss.CheckBossID);
            // 8 born while watched becomes the selected boss.
            wire.Push(new pt_boss_born_and_die_d248 { boss_id = 8, stat = 1 });
            Assert.True(boss.GetWildBossInfoById(8).BossIsAlive);
            Assert.Equal(8, boss.CheckBossID);
            // Four of the six pushed messages raise the update event.
            Assert.Equal(4, updates);
        }
    }

    [Fact]
    public void BossTimesAreTheEarliestStillToComeTodayOrTomorrowsFirst()
    {
        using (Wire wire = Stack())
        {
            // times are hour, minute pairs; 9 is not watched
            Table("boss", "BossWildRefTable", "{'id':1,'bossId':7,'time':[11,0,13,30]},{'id':2,'bossId':8,'time':[18,0,12,30]},{'id':3,'bossId':9,'time':[12,10]}",
                ConfigMng.Instance.InitWildBossRefTable);
            Table("MonsterDistributionConfig", "MonsterDistributionRefTable", "{'id':5,'refreshTime':[8,0,10,0]},{'id':6,'refreshTime':[20,0,14,5]}",
                ConfigMng.Instance.InitMonsterDistributionRef);
            LogIn(wire);
            WildBossMng boss = GameCenter.wildBossMng;
            // The hide list names 7 and 8 as the watched bosses.
            wire.Push(new pt_hide_boss_data_d246 { hides = { new id_list { id = 7 }, new id_list { id = 8 } } });

            // From noon the watched times still to come today are 13:30 for boss 7 and 12:30 for
            // boss 8; the earliest is 12:30, and 9's 12:10 does not count.
            Assert.Equal(new[] { 12, 30 }, boss.GetNearTime());
            // Of 20:00 and 14:05 only 14:05 is still to come today.
            Assert.Equal("14:05", boss.BossRefTimes(6));
            // 08:00 and 10:00 are both past noon, so tomorrow's first, 08:00, is given.
            Assert.Equal("08:00", boss.BossRefTimes(5));
        }
    }

    [Fact]
    public void SquareScoresBossStateAndBattleResultComeFromTheServer()
    {
        using (Wire wire = Stack())
        {
            LogIn(wire);
            KingSquareMng square = GameCenter.kingSquareMng;
            square.C2S_RequestKingSquareScore();
            Assert.Equal(29, wire.Sent<pt_action_d002>().action);

            wire.Push(new pt_camp_activity_d221 { tribe_score = 120, union_score = 80 });
            Assert.Equal(120, square.Trip);
            Assert.Equal(80, square.Alliance);

            // Boss 1 returns 100 seconds after the server's noon, and boss 2's time is already
            // past.
            wire.Push(new pt_battle_front_boss_stat_d280 { infos = {
                new battle_front_boss_stat { index = 1, monster = 900, state = 1, time = (uint)Noon + 100 },
                new battle_front_boss_stat { index = 2, monster = 901, state = 2, time = (uint)Noon - 100 } } });
            Assert.False(square.HonourSquareBossInfoList[0].IsDead);
            // The range allows for a second passing since the server time arrived; a past return
            // time gives 0.
            Assert.InRange(square.HonourSquareBossInfoList[0].ReBornTime, 99, 100);
            Assert.True(square.HonourSquareBossInfoList[1].IsDead);
            Assert.Equal(0, square.HonourSquareBossInfoList[1].ReBornTime);

            // the front over: its result window (view HONOURSQUAREBATTLEFRONTRESULT) shows the honour got; its close button closes it
            Wire.Views("UI/HONOURSQUAREBATTLEFRONTRESULT");
            wire.Push(new pt_battle_front_d27f { left_time = 0, honour = 30, exp = 500 });
            Assert.Equal(500, square.BattleFrontResultInfo.ExpGot);
            HonourSquareBattleResultWnd result = GameCenter.uIMng.GetGui<HonourSquareBattleResultWnd>();
            Assert.Equal("30", result.HonourGotNumLabel.text);
            Assert.True(UIHost.Click("GameCenter/UIRoot/HONOURSQUAREBATTLEFRONTRESULT/CloseBtn"));
            Assert.False(result.IsOpen);
        }
    }

    [Fact]
    public void SquareTimeComesFromTheFirstEventRowAndTheNextOpeningIsTomorrowOnceItOpened()
    {
        using (Wire wire = Stack())
        {
            // Row 1, though written second, is the one used: noon falls within 11:00 to 13:00.
            Table("EventConfig", "KingSquareRefTable", "{'id':2,'openTime':'08:00','endTime':'09:00'},{'id':1,'openTime':'11:00','endTime':'13:00'}",
                ConfigMng.Instance.InitKingSquareRefTable);
            LogIn(wire);
            KingSquareMng square = GameCenter.kingSquareMng;

            Assert.True(square.IsInKingTime);
            // 13:00 is an hour after noon; the ranges allow for seconds passed since the server
            // time arrived.
            Assert.InRange(square.KingWarEndSeconds, 3590, 3600);
            // It has opened today, so the next opening is tomorrow's 11:00, 23 hours from noon.
            Assert.InRange(square.TotalSeconds, 23 * 3600 - 10, 23 * 3600);
        }
    }

    [Fact]
    public void RebornRequestGoesOutAndOnlyACurrentMapRebornStartsTheCooldown()
    {
        using (Wire wire = Stack())
        {
            LogIn(wire);
            // Time.time must reach 1 so a cooldown start taken from it differs from the unset 0.
            Wire.Until(() => Time.time >= 1);
            RebornMng reborn = GameCenter.rebornMng;
            List<int> reborns = new List<int>();
            reborn.OnRebornEvent += reborns.Add;

            reborn.C2S_AskReborn(2);
            pt_action_int_d003 ask = wire.Sent<pt_action_int_d003>();
            Assert.Equal((int)RebornAction.ASKREBORN, ask.action);
            Assert.Equal(2ul, ask.data);
            // Type 1 leaves SuccessTime at 0, and only type 2 sets it; both raise the reborn
            // event.
            wire.Push(new pt_revive_d205 { type = 1 });
            Assert.Equal(0, reborn.SuccessTime);
            wire.Push(new pt_revive_d205 { type = 2 });
            Assert.InRange(reborn.SuccessTime, (int)Time.time - 1, (int)Time.time);
            Assert.Equal(new[] { 1, 2 }, reborns);

            wire.Push(new pt_revive_times_d207 { times = 3 });
            Assert.Equal(3, reborn.RebornTimes);
        }
    }

    [Fact]
    public void MoveSandTimesLeftCountDownPerNpcAndTaskFromTheHandingTable()
    {
        using (Wire wire = Stack())
        {
            // Row 1 allows 10 times for task 500 at NPC 30, and row 2 allows 5 for task 501 at NPC
            // 31.
            Table("handing", "MoveSandRefTable", "{'id':1,'times':10,'taskid':500,'npcID':30},{'id':2,'times':5,'taskid':501,'npcID':31}",
                ConfigMng.Instance.InitMoveSandRefTable);
            LogIn(wire);
            MoveSandMng sand = GameCenter.moveSandMng;
            sand.C2S_RequestMoveSandData();
            Assert.Equal(1211, wire.Sent<pt_action_d002>().action);

            // 4 used of row 1's 10 leaves 6; task 501 has no entry and keeps its full 5.
            wire.Push(new pt_move_sand_buff_d161 { id = 1, times = 4 });
            wire.Push(new pt_move_sand_buff_id_d162 { buff_id = 77 });
            Assert.Equal("6/10", sand.MoveSandTimesByNpcId(30));
            Assert.Equal(6, sand.SearchMoveSandInfoTimesByTaskID(500));
            Assert.Equal(5, sand.SearchMoveSandInfoTimesByTaskID(501));
            Assert.Equal(77, sand.MoveSandBuffID);
        }
    }

    [Fact]
    public void ChapterRewardNeedsThisChapterItsLevelAndEveryConditionFull()
    {
        using (Wire wire = Stack())
        {
            LogIn(wire);
            ChapterMng chapter = GameCenter.chapterMng;
            // The player is at chapter 3 with conditions at 5 and 2.
            wire.Push(new pt_chapter_info_d502 { chapterid = 3, chapt_num = { 5, 2 } });

            Assert.True(chapter.IsCanGetReward(new ChapterRef { id = 3, lev = 30, maxConditionNum = { 5, 2 } }));
            // Each false case differs in one way: another chapter, a level above the player's 30,
            // a condition needing 3 where 2 is held, or a third condition with no progress.
            Assert.False(chapter.IsCanGetReward(new ChapterRef { id = 4, lev = 30, maxConditionNum = { 5, 2 } }));
            Assert.False(chapter.IsCanGetReward(new ChapterRef { id = 3, lev = 31, maxConditionNum = { 5, 2 } }));
            Assert.False(chapter.IsCanGetReward(new ChapterRef { id = 3, lev = 30, maxConditionNum = { 5, 3 } }));
            Assert.False(chapter.IsCanGetReward(new ChapterRef { id = 3, lev = 30, maxConditionNum = { 5, 2, 1 } }));

            // Claiming sends the chapter id as data.
            chapter.C2S_GetChapterReward(3);
            pt_action_int_d003 claim = wire.Sent<pt_action_int_d003>();
            Assert.Equal(1212, claim.action);
            Assert.Equal(3ul, claim.data);
        }
    }
}
