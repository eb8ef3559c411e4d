/*
 * Runs each manager that MainPlayerMng makes through a simulated first sign-in, then pushes server
 * messages onto the Wire and checks the manager's state, its events and the requests it sends
 * back. Every test gets a fresh temp data folder from the constructor. Table writes JSON config
 * files there. SignIn loads those tables, rebuilds the GameCenter managers and then throws away
 * the requests the managers send while starting up. Tables a test needs must be written inside the
 * load callback, before their Init call, so that they are on disk when loading starts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// Friends, team, entourage, welfare rewards, hero expedition, skills and mount: each manager as MainPlayerMng makes
/// it after sign-in, fed server messages through the wire and sending its requests onto it.
/// </summary>
[Collection("Engine")]
public class SocialManagerTests
{
    /// <summary>
    /// The main player's uid. Team messages use it so that TeamMng knows which member is the local
    /// player, which drives isLeader and the full reset when that member leaves.
    /// </summary>
    const ulong Me = 77;
    readonly string config;

    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets its own random folder and cannot
    /// see another test's config files. The data folder is set before persistentDataPath is read
    /// for the config path.
    /// </summary>
    public SocialManagerTests()
    {
        EngineHost.DataFolder = Path.Combine(Path.GetTempPath(), "social-test-" + Path.GetRandomFileName());
        config = Path.Combine(Application.persistentDataPath, "Config");
        Directory.CreateDirectory(config);
        // SignIn always calls InitPlayerConfigRefTable, so every test needs this one-row player
        // table.
        Table("PlayerCharConfig", "PlayerConfigRefTable", "{\"id\":1}");
    }

    /// <summary>Writes a config table's data file with the given rows</summary>
    void Table(string file, string type, string rows)
    {
        // The rows string is pasted into infoList as it stands, so it must be comma-separated JSON
        // objects. For example, "{\"id\":1}" becomes
        // {"type":"PlayerConfigRefTable","fields":{"infoList":[{"id":1}]}}. Writing the same file
        // again replaces it.
        File.WriteAllText(Path.Combine(config, file + ".unity3d"), "{\"type\":\"" + type + "\",\"fields\":{\"infoList\":[" + rows + "]}}");
    }

    /// <summary>
    /// The wire, the config tables (the player's and those load asks for) and the main player as LoginMng.S2C_OnPlayerInfo
    /// makes it on a first sign-in, with every manager that MainPlayerMng creates
    /// </summary>
    static Wire SignIn(Action<ConfigMng> load = null)
    {
        Wire wire = new Wire();
        GameObject assetObj = new GameObject("AssetLoad");
        assetObj.transform.parent = wire.Root.transform;
        // The asset loader is set up, under the wire's root, before any table Init call, because
        // those calls load through it.
        assetObj.AddComponent<AssetMng>().Init();
        ConfigMng.Instance.InitPlayerConfigRefTable();
        // The optional callback runs after the player table has started loading, so it can write
        // its own files with Table and then start their Init calls.
        if (load != null) load(ConfigMng.Instance);
        // Blocks until ConfigMng has no loads pending, so every table is filled before the
        // managers that read them are created.
        Wire.Until(() => ConfigMng.Instance.Pendings == 0);
        // The system setting manager is only created when missing and then kept. The message
        // manager is recreated for each test.
        if (GameCenter.systemSettingMng == null) GameCenter.systemSettingMng = SystemSettingMng.CreateNew();
        GameCenter.messageMng = MessageInstanceMng.CreateNew();
        // Both references are cleared before MainPlayerMng.CreateNew, so no manager from an
        // earlier test stays reachable through GameCenter.
        GameCenter.mainPlayerMng = null;
        GameCenter.teamMng = null;
        GameCenter.mainPlayerMng = MainPlayerMng.CreateNew(new MainPlayerInfo(new pt_usr_info_b102 { id = Me, name = "me", prof = 1 }));
        // the managers ask for their data as they come up: drop what was sent up to a ping sent now
        NetMsgMng.SendMsg(new pt_ping_a10a());
        // Each wire.Sent call takes the next sent message and throws EqualException when it is of
        // another type. The loop therefore drops every startup request up to this ping, and a
        // test's first wire.Sent sees only what the test itself caused.
        for (bool ping = false; !ping; )
        {
            try { wire.Sent<pt_ping_a10a>(); ping = true; }
            catch (Xunit.Sdk.EqualException) { }
        }
        return wire;
    }

    [Fact]
    public void FriendListsCountPraisesAndMarkWhoInTheHistoryIsAlreadyAFriend()
    {
        using (Wire wire = SignIn())
        {
            NewMyFriendMng friends = GameCenter.mainPlayerMng.newMyFriendMng;
            int updates = 0, praised = 0;
            friends.OnMyFriendsInfoUpdate += () => updates++;
            friends.OnGotNewFriend += () => praised++;

            // A praise from uid 5 comes before any friend list. It raises OnGotNewFriend and puts
            // 5 into the history with friendState 1.
            wire.Push(new pt_who_thump_up_by_me_d332 { who_thump_up = { new who_thump_up_list { by_uid = 5, by_name = "five" } } });
            Assert.Equal(1, praised);
            Assert.True(friends.HasHistory);
            Assert.Equal(1, friends.HistoryDictionary[5].friendState);

            // The friend list arrives, and 5 now shows as a friend with history state 0.
            // by_thumb_up is read back as MyselfPraise (3) and thumb_up as MyPraiseNum (2).
            wire.Push(new pt_friends_info_d107
            {
                friends_info = { new friends_info { uid = 5, name = "five" } },
                enemy_info = { new enemy_info { uid = 9, name = "nine" } },
                by_thumb_up = 3,
                thumb_up = 2,
            });
            Assert.Equal(1, updates);
            Assert.True(friends.CheckPlayerIsMyFriends("five"));
            Assert.Equal(9ul, friends.myEnemyList.Single().FriendsID);
            Assert.Equal(3, friends.MyselfPraise);
            Assert.Equal(2, friends.MyPraiseNum);
            // The list grew from no friends to one, so the operation state is ADD.
            Assert.Equal(OperationStateType.ADD, friends.OperationState);
            Assert.Equal(0, friends.HistoryDictionary[5].friendState);

            // An empty list reads as a removal: the state becomes DELETE, the enemy list empties
            // and 5's history state returns to 1.
            wire.Push(new pt_friends_info_d107());
            Assert.Equal(OperationStateType.DELETE, friends.OperationState);
            Assert.Empty(friends.myEnemyList);
            Assert.Equal(1, friends.HistoryDictionary[5].friendState);
        }
    }

    [Fact]
    public void BlackListAndRecommendationsComeInAndFriendRequestsGoOut()
    {
        using (Wire wire = SignIn())
        {
            NewMyFriendMng friends = GameCenter.mainPlayerMng.newMyFriendMng;
            // Blacklist entries can be looked up by name or by uid, and recommendations are keyed
            // by uid as a ulong.
            wire.Push(new pt_blacklist_info_d181 { blacklist_list = { new blacklist_list { blacklist_uid = 6, blacklist_name = "six" } } });
            wire.Push(new pt_recommend_friends_list_d109 { relation_info = { new relation_info { uid = 8, name = "eight" } } });
            Assert.True(friends.CheckPlayerIsBalckList("six"));
            Assert.True(friends.CheckPlayerIsBalckListByID(6));
            Assert.IsType<RecommendData>(friends.RecommendFriendsDic[8ul]);

            // The add request goes out as an int action carrying the uid. Blacklisting by name
            // goes out as a string action carrying the name.
            friends.C2S_RequestAddFriend(8);
            pt_action_int_d003 add = wire.Sent<pt_action_int_d003>();
            Assert.Equal((int)MyFriendActionType.AskForAddFriend, add.action);
            Assert.Equal(8ul, add.data);
            friends.C2S_AddBlackListForName("six");
            pt_action_string_d004 black = wire.Sent<pt_action_string_d004>();
            Assert.Equal((int)MyFriendActionType.AddBlackListForName, black.action);
            Assert.Equal("six", black.data);
        }
    }

    /// <summary>
    /// A member row named "m" plus its uid, with hp 100 unless given.
    /// </summary>
    static team_member_list Member(ulong _uid, uint _hp = 100)
    {
        return new team_member_list { uid = _uid, name = "m" + _uid, hp = _hp };
    }

    [Fact]
    public void TeamFormsUpdatesMembersInPlaceAndClearsWhenILeave()
    {
        using (Wire wire = SignIn())
        {
            TeamMng team = GameCenter.teamMng;
            int formed = 0, updates = 0;
            team.OnTeamSuccessEvent += () => formed++;
            team.onTeammateUpdateEvent += () => updates++;

            // The leader is Me, so isLeader holds, and GetTeamList keeps the members in the order
            // the message lists them.
            wire.Push(new pt_team_info_d022 { tid = 3, leader_id = Me, team_member_list = { Member(Me), Member(8), Member(4) } });
            Assert.True(team.isLeader);
            Assert.Equal(new ulong[] { Me, 8, 4 }, team.GetTeamList().Select(x => x.baseInfo.uid));
            // This member object is kept to show that later messages change it in place and do not
            // replace it.
            TeamMenberInfo eight = (TeamMenberInfo)team.TeammatesDic[8ul];
            int eightUpdates = 0;
            eight.OnBaseInfoUpdate += () => eightUpdates++;

            // A member change with hp 40 updates the kept object and raises its own
            // OnBaseInfoUpdate once.
            wire.Push(new pt_team_member_chg_d023 { team_member_list = { Member(8, 40) } });
            Assert.Equal(1, eightUpdates);
            Assert.Equal(40u, eight.baseInfo.hp);
            wire.Push(new pt_team_leader_chg_d028 { new_leader_uid = 8 });
            Assert.False(team.isLeader);
            wire.Push(new pt_team_member_leave_d029 { leave_uid = 4 });
            Assert.Equal(new ulong[] { Me, 8 }, team.GetTeamList().Select(x => x.baseInfo.uid));
            // A second team info for the same tid does not raise OnTeamSuccessEvent again, so
            // formed stays at 1.
            wire.Push(new pt_team_info_d022 { tid = 3, leader_id = 8, team_member_list = { Member(Me), Member(8) } });
            Assert.Equal(1, formed);

            // When Me leaves, the whole team is cleared. Each of the six team messages pushed in
            // this test raised onTeammateUpdateEvent once.
            wire.Push(new pt_team_member_leave_d029 { leave_uid = Me });
            Assert.False(team.isInTeam);
            Assert.Equal(0, team.TeamId);
            Assert.Equal(6, updates);
        }
    }

    [Fact]
    public void TeamRequestsCarryTheirActionsAndTheFoundTeamsComeBack()
    {
        using (Wire wire = SignIn())
        {
            TeamMng team = GameCenter.teamMng;
            // The four numbers are joined with '|' into the string of action 8046. A find by type
            // is action 8049 with the type as its data.
            team.C2S_AskReleaseTeam(30, 5000, 4, 2);
            pt_action_string_d004 release = wire.Sent<pt_action_string_d004>();
            Assert.Equal(8046, release.action);
            Assert.Equal("30|5000|4|2", release.data);
            team.C2S_AskFindTeamType(2);
            pt_action_int_d003 find = wire.Sent<pt_action_int_d003>();
            Assert.Equal(8049, find.action);
            Assert.Equal(2ul, find.data);

            int found = 0;
            team.OnGetFindTeamData += () => found++;
            wire.Push(new pt_select_speediness_team_d421 { select_speediness_team_list = { new select_speediness_team_list { uid = 12, name = "lead" } } });
            Assert.Equal(1, found);
            Assert.Equal(12ul, team.findTeamList.Single().uid);
        }
    }

    /// <summary>
    /// Passed to SignIn as its load step. The filiation row links fetter 501 to entourage 101,
    /// which is how the fetter message below finds its entourage.
    /// </summary>
    void EntourageTables(ConfigMng _config)
    {
        Table("Entourage", "EntourageRefTable", "{\"id\":101},{\"id\":102}");
        Table("filiation", "FiliationRefTable", "{\"id\":501,\"entourageId\":101}");
        _config.InitEntourageRefTable();
        _config.InitFettersRefTable();
    }

    [Fact]
    public void EntourageListTracksTheFighterFettersAndSoulLinks()
    {
        using (Wire wire = SignIn(EntourageTables))
        {
            EntourageMng entourage = GameCenter.mainPlayerMng.entourageMng;
            int usingChanges = 0;
            List<int> infos = new List<int>();
            entourage.OnUsingEntourageChangeEvent += () => usingChanges++;
            entourage.OnEntourageEvent += x => infos.Add(x);

            // Of the two entries only 102 is FIGHTING, so it becomes the one in use. Both entries
            // count as active, and one using-change event is raised.
            wire.Push(new pt_entourage_list_d010
            {
                entourage_list = { new entourage_list { etype = 101, fightType = (byte)FightType.GET }, new entourage_list { etype = 102, fightType = (byte)FightType.FIGHTING } },
            });
            Assert.Equal(1, usingChanges);
            Assert.Equal(2, entourage.CurActiveEntourageNum);
            Assert.Equal(102, entourage.CurUsingEntourageInfo.ConfigID);

            // The same GET message twice raises the using-change event only once, because 102
            // stops being in use only once, but OnEntourageEvent fires for both messages.
            wire.Push(new pt_entourage_info_d011 { eType = 102, fightType = (byte)FightType.GET });
            wire.Push(new pt_entourage_info_d011 { eType = 102, fightType = (byte)FightType.GET });
            Assert.Equal(2, usingChanges);
            Assert.Null(entourage.CurUsingEntourageInfo);
            Assert.Equal(new[] { 102, 102 }, infos);

            int fetterUpdates = 0;
            entourage.GetEntourageInfoById(101).OnStateUpdata += () => fetterUpdates++;
            // The message names fetter 501, not an entourage. The filiation table routes it to
            // entourage 101 and raises that entourage's OnStateUpdata.
            wire.Push(new pt_entourage_fetter_info_d14c { entourage_fetter_info = { new entourage_fetter_info { entourage_id = 501, fetter_lev = 2 } } });
            Assert.Equal(1, fetterUpdates);
            Assert.Equal(2u, entourage.GetEntourageInfoById(101).FettersDic[501].fetter_lev);

            wire.Push(new pt_entourage_soul_link_d14d { entourage_soul_link = { new entourage_soul_link { soul_link_id = 1, entourage_id = 101, prop_type = (uint)ActorPropertyTag.HPLIMIT, prop_val = 30 } } });
            SoulLinkData link = (SoulLinkData)entourage.SoulLinkDic[1];
            Assert.Equal(101, link.linkID);
            Assert.Equal(ActorPropertyTag.HPLIMIT, link.tag);
            Assert.Equal(30, link.propValue);

            // The arguments go out swapped: the entourage id 101 is data_One and the amount 3001
            // is data_Two.
            entourage.C2S_EntourageAddExp(3001, 101);
            pt_action_two_int_d012 exp = wire.Sent<pt_action_two_int_d012>();
            Assert.Equal((int)EntourageActionType.ENTOURAGEADDEXP, exp.action);
            Assert.Equal(101ul, exp.data_One);
            Assert.Equal(3001ul, exp.data_Two);
        }
    }

    [Fact]
    public void RewardRedPointsGiveTheFirstClaimableRewardInIdOrder()
    {
        Action<ConfigMng> rewards = x =>
        {
            // The ids are written out of order (3,1,2 and 12,11) so that the id ordering is
            // tested, not the file order.
            Table("heroStarReward", "HeroStarRewardRefTable", "{\"id\":3},{\"id\":1},{\"id\":2}");
            Table("gsReward", "GSRewardRefTable", "{\"id\":12,\"gs\":2000},{\"id\":11,\"gs\":1000}");
            x.InitHeroStarRewardRefTable();
            x.InitGSRewardRefTable();
        };
        using (Wire wire = SignIn(rewards))
        {
            CommonHeroEquipMng welfare = GameCenter.mainPlayerMng.commonHeroEquipMng;
            int redPoints = 0;
            welfare.HeroEquipGsRedPiontEvent += () => redPoints++;
            // 0 means nothing can be claimed, which is the case before any reward message has
            // arrived.
            Assert.Equal(0, welfare.UpdateFirstRewardCanGet(RewardSystemType.HeroAwake));

            wire.Push(new pt_entourage_star_rewards_d16a { entourage_star_rewards_list = { new entourage_star_rewards { star_rewards_id = 3 }, new entourage_star_rewards { star_rewards_id = 2 } } });
            wire.Push(new pt_equip_rewards_d16b { equip_rewards_list = { new equip_rewards_list { equip_rewards_id = 12 } } });
            // Star rewards 3 and 2 are claimable, and the smaller id 2 comes first even though 3
            // was sent first.
            Assert.Equal(2, welfare.UpdateFirstRewardCanGet(RewardSystemType.HeroAwake));
            Assert.Equal(2, welfare.UpdateFirstRewardCanGet(RewardSystemType.Gs));

            // Claiming HeroAwake 2 leaves 3 claimable. Claiming Gs 12 leaves nothing for Gs and
            // does not change the HeroAwake list. Each of the four reward messages raised one
            // red-point event.
            wire.Push(new pt_equip_and_entourage_succeed_d16c { sort = (uint)RewardSystemType.HeroAwake, id = 2 });
            Assert.Equal(new[] { 3 }, welfare.HeroAwakeRedPoint);
            Assert.Equal(3, welfare.UpdateFirstRewardCanGet(RewardSystemType.HeroAwake));
            wire.Push(new pt_equip_and_entourage_succeed_d16c { sort = (uint)RewardSystemType.Gs, id = 12 });
            Assert.Equal(0, welfare.UpdateFirstRewardCanGet(RewardSystemType.Gs));
            Assert.Equal(new[] { 3 }, welfare.HeroAwakeRedPoint);
            Assert.Equal(4, redPoints);

            // A 3600 s limit after a 100 s frame counts down to about 3500. The range allows for
            // rounding of the frame time.
            wire.Push(new pt_open_svr_time_limit_d257 { time = 3600 });
            EngineHost.RunFrame(100f);
            Assert.InRange(welfare.ActivitiesTimes, 3499, 3500);

            welfare.C2S_ReqGsRewardInfo();
            Assert.Equal(1266, wire.Sent<pt_action_d002>().action);
        }
    }

    [Fact]
    public void ExpeditionShowsTheShortestTaskTimeRewardsAndRentCooldown()
    {
        using (Wire wire = SignIn())
        {
            HeroExpeditionMng expedition = GameCenter.mainPlayerMng.heroExpeditionMng;
            // -1 means no task is running.
            Assert.Equal(-1, expedition.DoingTaskShortestTime);
            // The shortest of the two times, 100 and 40, is shown. After 50 s it stops at 0 and
            // does not go negative.
            wire.Push(new pt_doing_exped_task_d24e { datas = { new expedition_list { id = 1, config_id = 4, time = 100 }, new expedition_list { id = 2, config_id = 5, time = 40 } } });
            Assert.Equal(2, expedition.HeroDoingTaskDic.Count);
            Assert.InRange(expedition.DoingTaskShortestTime, 39, 40);
            EngineHost.RunFrame(50f);
            Assert.Equal(0, expedition.DoingTaskShortestTime);

            int rewarded = 0;
            expedition.OnGetTaskRewardEvent += () => rewarded++;
            wire.Push(new pt_entourage_expedition_reward_d256 { en_list = { new id_list { id = 102 } }, en_exp = 300, items = { new item_list { item_id = 9, item_num = 2 } }, item_ex = 7 });
            Assert.Equal(1, rewarded);
            Assert.Equal(102u, expedition.FinishTaskEnIDList.Single().id);
            Assert.Equal(2u, expedition.FinishRewardList.Single().item_num);
            Assert.Equal(300, expedition.EnAddExp);
            Assert.Equal(7, expedition.ExtraRewardItem);

            // A 60 s rent cooldown after a 20 s frame leaves about 40.
            wire.Push(new pt_rent_entourage_d24d { type = 102, time = 60 });
            EngineHost.RunFrame(20f);
            Assert.Equal(102, expedition.MyRentHeroID);
            Assert.InRange(expedition.RentCdTime, 39, 40);

            expedition.C2S_AskGetReward(2);
            pt_action_int_d003 get = wire.Sent<pt_action_int_d003>();
            Assert.Equal((int)HeroExpeditionAction.ASKGETREWARD, get.action);
            Assert.Equal(2ul, get.data);
        }
    }

    [Fact]
    public void SkillListKeepsTheAngerSkillApartAndAnnouncesOnlyLaterNewSkills()
    {
        using (Wire wire = SignIn())
        {
            SkillMng skills = GameCenter.mainPlayerMng.skillMng;
            List<int> learned = new List<int>();
            List<bool> anger = new List<bool>();
            skills.OnGetNewSkill += x => learned.Add(x.SkillID);
            skills.OnAngerSkillEvent += x => anger.Add(x);

            // The anger skill is kept out of skillDic. The first full list announces no skills, so
            // learned stays empty.
            wire.Push(new pt_all_skill_d100 { skill_list = { new normal_skill_list { skill_id = 1, skill_lev = 1 }, new normal_skill_list { skill_id = SkillMng.ANGER_SKILL_ID, skill_lev = 1 } } });
            Assert.Equal(new[] { 1 }, skills.skillDic.Keys);
            Assert.Empty(learned);
            // Only skill 2, which the first list lacked, is announced. Skill 1 takes its new level
            // in place, and rune_use is read as SkillCurRune.
            wire.Push(new pt_all_skill_d100 { skill_list = { new normal_skill_list { skill_id = 1, skill_lev = 2 }, new normal_skill_list { skill_id = 2, skill_lev = 1, rune_use = 6 } } });
            Assert.Equal(new[] { 2 }, learned);
            Assert.Equal(2, skills.skillDic[1].SkillLv);
            Assert.Equal(6, skills.skillDic[2].SkillCurRune);

            // Two anger level messages, the first repeating level 1 from the skill list, leave
            // three recorded flags in all and AngerSkillInfo at level 2.
            wire.Push(new pt_anger_skill_lev_d517 { skill_id = SkillMng.ANGER_SKILL_ID, skill_lev = 1 });
            wire.Push(new pt_anger_skill_lev_d517 { skill_id = SkillMng.ANGER_SKILL_ID, skill_lev = 2 });
            Assert.Equal(new[] { false, false, true }, anger);
            Assert.Equal(2, skills.AngerSkillInfo.SkillLv);

            skills.C2S_OnceKeyUpLv(2);
            pt_action_int_d003 up = wire.Sent<pt_action_int_d003>();
            Assert.Equal(8012, up.action);
            Assert.Equal(2ul, up.data);
        }
    }

    [Fact]
    public void MountKeepsOneMountObjectAcrossUpdatesAndWalksOnFirstEntry()
    {
        using (Wire wire = SignIn())
        {
            MountMng mount = GameCenter.mainPlayerMng.mountMng;
            int updates = 0;
            mount.OnMountEquipUpdate += () => updates++;

            // The mount is keyed in MountDic by ride_type (3), and currskin sets CurUse.
            wire.Push(new pt_ret_ride_info_e111 { ride_id = 1, ride_type = 3, currskin = 7, skin = { new r_skin { type = 7, lev = 1 } } });
            MountInfo first = mount.CurMountInfo;
            Assert.Equal(7, mount.CurUse);
            Assert.Same(first, mount.MountDic[3]);
            // A new ride_type changes the same MountInfo object and moves its MountDic key from 3
            // to 4, leaving only key 4.
            wire.Push(new pt_ret_ride_info_e111 { ride_id = 1, ride_type = 4, exp = 20, currskin = 7 });
            Assert.Same(first, mount.CurMountInfo);
            Assert.Equal(4, first.ConfigID);
            Assert.Equal(new object[] { 4 }, mount.MountDic.Keys.Cast<object>());
            Assert.Equal(20ul, first.curExp);

            // A property change of type EXP replaces curExp. A skin list replaces SkinChangeList.
            // Each of the four mount messages raised OnMountEquipUpdate once.
            wire.Push(new pt_ret_ride_prop_e112 { propertys = { new property_list { propertyId = (uint)MountPropChangeType.EXP, propertyVal = 55 } } });
            Assert.Equal(55ul, first.curExp);
            wire.Push(new pt_ret_skin_list_e113 { skin = { new r_skin { type = 7 }, new r_skin { type = 8 } } });
            Assert.Equal(new uint[] { 7, 8 }, first.SkinChangeList.Select(x => x.type));
            Assert.Equal(4, updates);

            // IsFirst holds until the first C2S_ChangeWalk. That call clears it and sends the
            // ride-state action with 0, meaning walk.
            Assert.True(mount.IsFirst);
            mount.C2S_ChangeWalk();
            Assert.False(mount.IsFirst);
            pt_action_int_d003 walk = wire.Sent<pt_action_int_d003>();
            Assert.Equal((int)MountAction.MOUNT_RIDE_STATE, walk.action);
            Assert.Equal(0ul, walk.data);
        }
    }
}
