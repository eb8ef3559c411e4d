/*
 * Tests that enter a character through JobTests.Enter with the given config rows, push server
 * messages through the wire, and then read the info objects the managers hold. Within each test
 * the pushes run in order, and later asserts often check the same object again. Assert.Same checks
 * prove that an update message changes the existing info and does not replace it, so a window
 * holding that reference sees the change. Each test stands alone on its own entered state.
 */
using System;
using System.Linq;
using st.net.NetBase;
using Xunit;

/// <summary>
/// The info classes as their managers make them from the server's messages (pushed through the wire after the
/// character entered as JobTests does) and the config rows: the values and derived values their windows read.
/// </summary>
[Collection("Engine")]
public class InfoTests
{
    /// <summary>Table triples (data file, table type, rows with ' for ")</summary>
    static string[] Tables(params string[] t)
    {
        // Swaps each single quote for a double quote, so JSON rows can be written inline without
        // escaping. For example, {'id':4} becomes {"id":4}. A row whose text needs a real
        // apostrophe can't be written this way, because that apostrophe would turn into a quote
        // too.
        return t.Select(s => s.Replace('\'', '"')).ToArray();
    }

    [Fact]
    public void TaskGoalShowsEachConditionsProgressCappedAtItsNumberFollowsTheStateAndGivingUpOffersStepOneAgain()
    {
        // The task row has three detail texts but only two conditions. This lets the third detail
        // show what happens when no condition backs it.
        using (Wire wire = JobTests.Enter(c => c.InitTaskConfigTable(), Tables("taskConfig", "TaskConfigRefTable",
            "{'task':300,'stepList':[{'task':300,'step':1,'sort':16,'takeFromNpc':{'npcID':8},"
            + "'tasknumDetails':['Wolves #1','Herbs','Talk #1'],'condtionRefList':[{'number':5},{'number':2}]}]}")))
        {
            GameCenter.sceneMng = SceneMng.CreateNew();
            TaskMng mng = GameCenter.taskMng;
            // Condition one is at 3 of 5, so "Wolves #1" becomes "Wolves 3/5". Condition two
            // reports 9 against a need of 2, and its text shows "(2/2)", so the shown count is
            // capped at the number. "Talk #1" has no condition and keeps only "Talk ". CurGoalNum
            // is the first condition's count, 3.
            wire.Push(new pt_task_list_d013 { tasks = { new task_list_info { taskid = 300, taskstep = 1, state = (byte)TaskStateType.Process, c1_num = 3, c2_num = 9 } } });
            TaskInfo task = mng.GetTaskInfo(300);
            Assert.Equal("Wolves 3/5\nHerbs (2/2)\nTalk ", task.TaskGoalText);
            Assert.Equal(3, task.CurGoalNum);
            Assert.Equal(TaskStateType.Process, task.TaskState);

            // The update marks the task finished with both counts at their numbers. The first line
            // becomes 5/5, and the second stays at its capped 2/2.
            wire.Push(new pt_update_task_d014 { tasks = { new task_list_info { taskid = 300, taskstep = 1, state = (byte)TaskStateType.Finished, c1_num = 5, c2_num = 2 } } });
            Assert.Same(task, mng.GetTaskInfo(300));
            Assert.Equal(TaskStateType.Finished, task.TaskState);
            Assert.Equal("Wolves 5/5\nHerbs (2/2)\nTalk ", task.TaskGoalText);

            // Deleting the task takes it off the running list. The same object is then offered
            // again by NPC 8, which is the takeFromNpc of its step. It is reset to UnTake at step
            // 1. With no counts, the goal text keeps only the bare labels: "Wolves \nHerbs\nTalk
            // ".
            wire.Push(new pt_del_task_d017 { taskid = 300 });
            Assert.Null(mng.GetTaskInfo(300));
            Assert.Same(task, mng.GetNPCStartTaskDic(8)[300]);
            Assert.Equal(TaskStateType.UnTake, task.TaskState);
            Assert.Equal(1, task.Step);
            Assert.Equal("Wolves \nHerbs\nTalk ", task.TaskGoalText);
        }
    }

    [Fact]
    public void GuildInfoKeepsTheSignBeforeThePublicInfoCountsTheMembersAndTakesMyPostFromMyRow()
    {
        using (Wire wire = JobTests.Enter())
        {
            GuildMng mng = GameCenter.guildMng;
            // The sign info is pushed before the guild's public info. The asserts below show the
            // sign values (12 players, state 1, reward 1) survive when the public info fills the
            // same GuildInfo.
            wire.Push(new pt_guild_sign_info_d425 { guild_sign_rewards = { 1 }, guild_sign_players = 12, guild_sign_state = 1 });
            wire.Push(new pt_guild_commonality_d114 { guild_id = 77, guild_name = "G", guild_level = 2, guild_exp = 30, member_amount = 9 });
            GuildInfo info = mng.MyGuildInfo;
            Assert.Equal(77, info.GuildId);
            Assert.Equal("G", info.GuildName);
            Assert.Equal(2, info.GuildLv);
            Assert.Equal(30, info.GuildExp);
            Assert.Equal(12, info.SignCount);
            Assert.Equal(1, info.SignState);
            Assert.Equal(new uint[] { 1 }, info.SignReward);
            Assert.Equal(9, info.MemberNum);
            // Before any member list arrives, the position defaults to MEMBER, and the member
            // count is the 9 from the public message.
            Assert.Equal(GuildMemPosition.MEMBER, info.MyPosition);

            // The member list replaces the count with its row count, 3. It takes my position from
            // the row with uid 1000, which these asserts treat as the entered character's uid.
            wire.Push(new pt_guild_member_info_d112 { guild_member_list = {
                new guild_member_list { uid = 5, name = "A", position = (uint)GuildMemPosition.CHAIRMAN },
                new guild_member_list { uid = 1000, name = "Me", position = (uint)GuildMemPosition.ELDER },
                new guild_member_list { uid = 6, name = "B", position = (uint)GuildMemPosition.MEMBER } } });
            Assert.Same(info, mng.MyGuildInfo);
            Assert.Equal(3, info.MemberNum);
            Assert.Equal(GuildMemPosition.ELDER, info.MyPosition);

            // A post message alone moves my position. The rest of the info is left as it was.
            wire.Push(new pt_guild_post_d171 { post_id = (uint)GuildMemPosition.VICECHAIRMAN });
            Assert.Equal(GuildMemPosition.VICECHAIRMAN, info.MyPosition);
        }
    }

    [Fact]
    public void SystemMailTakesTitleAndTextFromConfigExpiresAWeekOnAndSinksWhenItsAttachmentIsTaken()
    {
        using (Wire wire = JobTests.Enter(c => c.InitMailRefTable(), Tables("mail", "MailRefTable", "{'id':4,'mailName':'System','text':'Welcome'}")))
        {
            MailBoxMng mng = GameCenter.mailBoxMng;
            // Mail 3 has an empty title and config_id 4, so its title and text come from
            // MailRefTable row 4. It is unread and sorts first even though its s_time of 500 is
            // the oldest. Mail 1 is read but carries a resource, so it sorts ahead of mail 2,
            // which is read with nothing attached.
            wire.Push(new pt_req_mail_d20a { mails = {
                new pt_req_mail_d20a.mail_info { mail_id = 1, title = "gift", resoure = 5, is_read = 1, s_time = 1000 },
                new pt_req_mail_d20a.mail_info { mail_id = 2, title = "old", is_read = 1, s_time = 2000 },
                new pt_req_mail_d20a.mail_info { mail_id = 3, title = "", config_id = 4, s_time = 500 } } });
            Assert.Equal(new[] { 3, 1, 2 }, mng.curMailList.Select(m => m.mailID));
            MailBoxInfo system = mng.curMailList[0];
            Assert.Equal("System", system.MailTitle);
            Assert.Equal("Welcome", system.MailContent);
            // The end time is s_time plus seven days of seconds (500 + 604800), formatted as a
            // local date.
            Assert.Equal(DateTimeOffset.FromUnixTimeSeconds(500 + 7 * 24 * 3600).LocalDateTime.ToString("yyyy-MM-dd"), system.EndTime);
            Assert.Equal("gift", mng.curMailList[1].MailTitle);

            // The content reply overwrites the config text and marks the mail read.
            wire.Push(new pt_mail_content_d20c { mail_id = 3, content = "Hi" });
            Assert.Equal("Hi", system.MailContent);
            Assert.True(system.IsReaded);
            // After mail 1's update, the test calls SortMail itself. With all three read and
            // nothing left to take, the expected order is newest first by s_time: 2000, 1000, 500.
            wire.Push(new pt_update_mail_d211 { update_data = { new update_mails { mail_id = 1 } } });
            mng.SortMail();
            Assert.Equal(new[] { 2, 1, 3 }, mng.curMailList.Select(m => m.mailID));
        }
    }

    [Fact]
    public void SkillCanBeLearnedOnlyUnlockedBelowItsLimitWithTheLevelAndTheCostAndFallsBackToItsBaseRune()
    {
        // the character entered is level 0
        using (Wire wire = JobTests.Enter(c => { c.InitSkillMainRefTable(); c.InitSkillMainLvRefTable(); c.InitEquipmentRefTable(); }, Tables(
            "skillMainConfig", "SkillMainConfigRefTable", "{'skillId':1,'baseRune':11,'skillLevelLimit':3},{'skillId':2,'baseRune':21,'unlockLvl':40,'skillLevelLimit':3}",
            "skillMainLv", "SkillMainLvRefTable", "{'skillId':1,'skillLv':2,'coinType':5001,'learnCoin':4},{'skillId':1,'skillLv':3,'learnLv':1,'coinType':5001,'learnCoin':4},"
            + "{'skillId':2,'skillLv':2,'coinType':5001,'learnCoin':1}",
            "ItemConfig", "EquipmentRefTable", "{'id':5001,'max':99}")))
        {
            // The entered character is level 0, so any learnLv or unlockLvl above 0 blocks
            // learning.
            SkillMng skills = GameCenter.mainPlayerMng.skillMng;
            wire.Push(new pt_all_skill_d100 { skill_list = {
                new normal_skill_list { skill_id = 1, skill_lev = 1 },
                new normal_skill_list { skill_id = 2, skill_lev = 1, rune_use = 23 } } });
            // Skill 1 sends no rune_use, so it falls back to baseRune 11. Skill 2 uses the
            // rune_use it was sent, 23.
            Assert.Equal(11, skills.skillDic[1].SkillCurRune);
            Assert.Equal(23, skills.skillDic[2].SkillCurRune);
            // Level 2 of skill 1 costs 4 of item 5001, and the bag doesn't hold any yet.
            Assert.False(skills.skillDic[1].CanLearn);
            wire.Push(new pt_item_info_d007 { bag_lev = 3, item_list = { new item_des { id = 100, type = 5001, num = 4, pos = 1 } } });
            // The bag now holds exactly the 4 coins needed, so skill 1 can be learned.
            Assert.True(skills.skillDic[1].CanLearn);
            // Skill 2's cost of 1 is covered, but its unlockLvl of 40 is above level 0.
            Assert.False(skills.skillDic[2].CanLearn);
            wire.Push(new pt_all_skill_d100 { skill_list = { new normal_skill_list { skill_id = 1, skill_lev = 2 } } });
            // At skill level 2, the next row (level 3) needs learnLv 1, which is above the
            // character's level 0.
            Assert.False(skills.skillDic[1].CanLearn);
            wire.Push(new pt_all_skill_d100 { skill_list = { new normal_skill_list { skill_id = 1, skill_lev = 3 } } });
            // Level 3 equals skillLevelLimit 3, so no further level can be learned.
            Assert.False(skills.skillDic[1].CanLearn);
        }
    }

    [Fact]
    public void InscriptionsAddUpPerSkillAndTheReachedStageGivesTheText()
    {
        using (Wire wire = JobTests.Enter(c => { c.InitInscriptionConfigRefTable(); c.InitInscriptionClassRefTable(); }, Tables(
            "InscriptionConfig", "InscriptionConfigRefTable", "{'id':1,'skillMainID':7},{'id':2,'skillMainID':7},{'id':3,'skillMainID':8}",
            "InscriptionClass", "InscriptionClassRefTable", "{'skillMainId':7,'inClass':2,'inUnlock':5,'text':'second'},{'skillMainId':7,'inClass':1,'inUnlock':2,'text':'first'}")))
        {
            SkillMng skills = GameCenter.mainPlayerMng.skillMng;
            wire.Push(new pt_inscription_info_d187 { inscription_list = {
                new inscription_list { inscription_id = 1, inscription_lev = 2 },
                new inscription_list { inscription_id = 2, inscription_lev = 2 },
                new inscription_list { inscription_id = 3, inscription_lev = 9 } } });
            // Inscriptions 1 and 2 both belong to skill 7, so Level(7) adds 2 + 2 = 4. The class
            // rows are listed with class 2 first. Class 1, which unlocks at 2, is reached by 4,
            // but class 2, which unlocks at 5, is not, so Des(7) is "first".
            SkillInscriptionInfo info = skills.CurSkillInscriptionInfo;
            Assert.Equal(4, info.Level(7));
            Assert.Equal("first", info.Des(7));
            Assert.Equal(2, info.GetSkillInscriptionUIInfo(2).Lev);

            wire.Push(new pt_inscription_info_d187 { inscription_list = {
                new inscription_list { inscription_id = 1, inscription_lev = 3 },
                new inscription_list { inscription_id = 2, inscription_lev = 2 } } });
            // The info is read again after the second push, rather than reused from the first
            // read.
            info = skills.CurSkillInscriptionInfo;
            // Now 3 + 2 = 5 reaches class 2's unlock of 5, so the text moves to "second". Skill 8
            // has no class rows, so its text is empty.
            Assert.Equal(5, info.Level(7));
            Assert.Equal("second", info.Des(7));
            Assert.Equal(string.Empty, info.Des(8));
        }
    }

    [Fact]
    public void GemsTakeTheirOrderInTheirPartTheLevelCapFromTheExpTableAndSocketsUpgradeOnlyWithANextRow()
    {
        using (Wire wire = JobTests.Enter(c => { c.InitDiamondRefTable(); c.InitDiamondExpRefTable(); c.InitGemIntoPropRefTable(); }, Tables(
            "diamond", "DiamondRefTable", "{'id':11,'diamondPosition':1},{'id':12,'diamondPosition':1},{'id':21,'diamondPosition':2}",
            "diamondExp", "DiamondExpRefTable", "{'diamondLv':1},{'diamondLv':2},{'diamondLv':3},{'diamondLv':5}",
            "StoneProperty", "GemIntoPropRefTable", "{'id':31,'itemId':901,'isUp':1,'consuemNum':20,'nextId':32,'propTagList':[{'tagPropOne':1,'tagPropTwo':10}]},"
            + "{'id':32,'itemId':902,'isUp':1,'nextId':0,'propTagList':[{'tagPropOne':1,'tagPropTwo':25}]}")))
        {
            GemMng mng = GameCenter.gemMng;
            wire.Push(new pt_return_gem_update_d103 { gem_list = { new other_gem_list { gem_id = 12, gem_lev = 3 }, new other_gem_list { gem_id = 21, gem_lev = 1 }, new other_gem_list { gem_id = 31, gem_lev = 2 } } });
            // Gems 11 and 12 share part 1, and gem 12 is second in it. Gem 21 is alone in part 2,
            // so its order is 1.
            Assert.Equal(2, mng.GemDictionary[12].Order);
            Assert.Equal(1, mng.GemDictionary[21].Order);
            Assert.Equal(3, mng.GemDictionary[12].Maxlv);
            // The item id comes from the GemIntoProp row with the same id (31 gives 901).
            Assert.Equal(901, mng.GemDictionary[31].GemItemId);

            wire.Push(new pt_equ_gem_info_d511 { equ_gem_list = {
                new equ_gem_list { equ_part = 1, gemid = 31, seat = 1 },
                new equ_gem_list { equ_part = 1, gemid = 32, seat = 2 },
                new equ_gem_list { equ_part = 1, gemid = 0, seat = 3 } } });
            // GemIntoDic is keyed by equipment part, then by seat.
            GemInfo low = mng.GemIntoDic[1][1], top = mng.GemIntoDic[1][2];
            // Row 31 has isUp 1 and a nextId of 32. Its upgrade costs 20, and its next properties
            // are those of row 32, so the next value is 25 rather than its own 10.
            Assert.True(low.IsCanUpLev);
            Assert.Equal(20, low.ConsumeNum);
            Assert.Equal(901, low.GemItemId);
            Assert.Equal(25, low.nextPropVal[0].tagPropTwo);
            // Row 32 has nextId 0, so it cannot upgrade and has no next properties. The empty seat
            // 3 (gemid 0) cannot upgrade either.
            Assert.False(top.IsCanUpLev);
            Assert.Empty(top.nextPropVal);
            Assert.False(mng.GemIntoDic[1][3].IsCanUpLev);
        }
    }

    [Fact]
    public void MasteryAsksTheNextLevelsStepUntilItsLastLevel()
    {
        using (Wire wire = JobTests.Enter(c => c.InitMasteryExpRefTable(), Tables("masteryExpConfig", "MasteryExpRefTable",
            "{'id':3,'stepList':[{'lvl':1,'resType':5001,'resNum':1,'playerLevel':5},{'lvl':2,'resType':5002,'resNum':6,'playerLevel':20}]}")))
        {
            MasteryMng mng = GameCenter.masteryMng;
            wire.Push(new pt_mastery_d020 { masterys = { new mastery_list { mastery_id = 3, mastery_lev = 1 } } });
            MasteryInfo info = mng.GetMasteryInfoById(3);
            // At mastery level 1, the info shows the requirements of the next step, level 2:
            // player level 20 and 6 of resource 5002.
            Assert.Equal(new[] { 20, 5002, 6 }, new[] { info.PlayerLv, info.ResType, info.ResNum });
            // Player level 20 is above the character's level 0, so the step can't be taken. Level
            // 1 is not the last step.
            Assert.False(info.LvEnoughUp);
            Assert.False(info.LvEnoughMax);

            // Level 2 is the last step in the row. With no next step, the required player level
            // reads 0, which level 0 meets.
            wire.Push(new pt_mastery_update_d021 { mastery_id = 3, mastery_lev = 2 });
            Assert.True(info.LvEnoughMax);
            Assert.Equal(0, info.PlayerLv);
            Assert.True(info.LvEnoughUp);
        }
    }

    [Fact]
    public void CelebrityRechargeListsOnlyTheTotalRechargeTiersByAmountAndLightsTheReachedUnclaimedOnesOfEachKind()
    {
        using (Wire wire = JobTests.Enter())
        {
            RechargeRewardMng mng = GameCenter.rechargeRewardMng;
            wire.Push(new pt_gift_recharge_info_d304 { startTime = 100, endTime = 200, allRecharge = 600, allSpend = 40, dayRecharge = 60, daySpend = 20, gifts = {
                new gift_des { type = 1, starNum = 1000 },
                new gift_des { type = 2, starNum = 50 },
                new gift_des { type = 3, starNum = 60 },
                new gift_des { type = 4, starNum = 10, picked = 1 },
                new gift_des { type = 1, starNum = 300, picked = 1 },
                new gift_des { type = 1, starNum = 500 } } });
            GiftRechargeInfo info = mng.CurGiftRechargeInfo;
            // Only the gifts of type 1 (total recharge) are listed, sorted by amount.
            Assert.Equal(new uint[] { 300, 500, 1000 }, info.AllRechargeList.Select(g => g.starNum));
            Assert.Equal(600, info.AllRecharge);
            // Total recharge is 600. The 300 tier is reached but already picked, 500 is reached
            // and unpicked, and 1000 is not reached, so only 500 lights.
            Assert.Equal(new[] { 500 }, mng.AllChargeRedPoint);
            // the other kinds light by their own amounts: the day's recharge reaches 60; spending 40 misses 50; the day's spent tier is claimed
            Assert.Equal(new[] { 60 }, mng.DayChargeRedPoint);
            Assert.Empty(mng.AllSpendRedPoint);
            Assert.Empty(mng.DaySpendRedPoint);
            Assert.Equal(2, mng.UpdateRewardCanGet(GmRechargeType.AllCharge));
        }
    }

    [Fact]
    public void FriendRowsShowOnlineAndAlreadyPraisedFromTheirFlags()
    {
        using (Wire wire = JobTests.Enter())
        {
            NewMyFriendMng friends = GameCenter.mainPlayerMng.newMyFriendMng;
            wire.Push(new pt_friends_info_d107 {
                friends_info = { new friends_info { uid = 5, name = "on", state = 1, thumb_up = 1, by_thumb_up = 4 }, new friends_info { uid = 6, name = "off", state = 0 } },
                enemy_info = { new enemy_info { uid = 9, name = "foe", state = 1 } } });
            // state 1 shows online, thumb_up 1 shows already praised, and by_thumb_up is the
            // praise count. The second friend sends none of the last two, so both read false.
            MyFriendsInfo on = friends.myFriendsList.Single(f => f.FriendsID == 5), off = friends.myFriendsList.Single(f => f.FriendsID == 6);
            Assert.True(on.FriendsState);
            Assert.True(on.FriendsPraise);
            Assert.Equal(4, on.FriendsPraiseNum);
            Assert.False(off.FriendsState);
            Assert.False(off.FriendsPraise);
            // Enemies take their online flag from state in the same way.
            Assert.True(friends.myEnemyList.Single().EnemyState);
        }
    }
}
