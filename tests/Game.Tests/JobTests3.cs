/*
 * Drives eight client managers through their server protocol. Each test enters the character with
 * JobTests.Enter, passing config rows as JSON for the named tables when it needs them. It then
 * checks the request the manager writes to the Wire, pushes the server's reply with wire.Push, and
 * asserts the manager's state. Counters hooked to manager events record how often a reply raised
 * them, so pushing the same message twice shows whether a repeat is ignored. The window tests call
 * Wire.Views, open the window through GameCenter.uIMng, click a button with UIHost.Click and hide
 * the window before the using block disposes the wire.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job (dungeons, abyss, operator activities, open-server targets, growth book, cosmetics, wings,
/// angel sword): the character enters as JobTests does, server messages go in through the protocol and the
/// requests come out on the wire.
/// </summary>
[Collection("Engine")]
public class JobTests3
{
    [Fact]
    public void DungeonCountsComeInAMatchQueuesByGroupReadyNamesGatherAndTheSweepAddsARun()
    {
        // Loads one DungeonRefTable row that ties dungeon 101 to group 5. Group 5 is the key that
        // the free-run counts, the match dictionary and the sweep use below.
        using (Wire wire = JobTests.Enter(c => c.InitDungeonRefTable(), "dungenConfig", "DungeonRefTable",
            "{\"id\":101,\"dugnengroupID\":5,\"dungeonScene\":900}"))
        {
            DungeonMng mng = GameCenter.dungeonMng;
            int listed = 0, matched = 0, ready = 0, stopped = 0;
            mng.OnDungeonInfoListUpdate += () => listed++;
            mng.OnDungeonMatchUpdate += () => matched++;
            mng.OnMatchReadySuccUpdate += () => ready++;
            mng.OnStoptMatchUpdate += () => stopped++;
            // The free-run count is asked with a plain d002 action packet whose action is 15.
            mng.C2S_RequestDGFreeNum();
            JobTests.Request<pt_action_d002>(wire, p => p.action == 15);
            pt_copy_times_d206 counts = new pt_copy_times_d206();
            // Group 5 arrives twice, first with 2 runs and then with 9. The assert below expects
            // 2, so the first entry for a group is the one kept.
            counts.copys.Add(new copy_times { group_id = 5, times = 2 });
            counts.copys.Add(new copy_times { group_id = 5, times = 9 });
            // Passed dungeon ids come in their own list, and the asserts expect them in
            // CurPassList.
            counts.passed.Add(101);
            wire.Push(counts);
            Assert.Equal(1, listed);
            Assert.Equal(2, mng.GetDungeonInfoById(5).DGFreeNum);
            Assert.Equal(new[] { 101 }, mng.CurPassList.ToArray());

            // Matching is asked by dungeon id 101. The start reply is filed under that dungeon's
            // group, so DGMatchIDDic[5] holds 101.
            mng.C2S_RequestMatch(101);
            Assert.Equal(101u, JobTests.Request<pt_req_match_d214>(wire, p => true).id);
            wire.Push(new pt_start_match_d217 { sort = 1, id = 101 });
            Assert.Equal(1, matched);
            Assert.Equal(101, mng.DGMatchIDDic[5]);
            Assert.True(mng.IsDungeonMatch());
            // The same ready name is pushed twice. The ready event fires both times, but
            // MatchReadySuccList keeps one entry.
            wire.Push(new pt_submit_ready_d219 { name = "A" });
            wire.Push(new pt_submit_ready_d219 { name = "A" });
            Assert.Equal(2, ready);
            Assert.Single(mng.MatchReadySuccList);
            // The stop reply for the same dungeon clears the state that IsDungeonMatch reports.
            wire.Push(new pt_stop_match_d215 { sort = 1, id = 101 });
            Assert.Equal(1, stopped);
            Assert.False(mng.IsDungeonMatch());

            // The sweep is asked by group id 5, which goes out as data_One of action 8036.
            mng.C2S_RequestDgSweep(5);
            pt_action_two_int_d012 sweep = JobTests.Request<pt_action_two_int_d012>(wire, p => p.action == 8036);
            Assert.Equal(5ul, sweep.data_One);
            // The sweep reward adds its times to the group's runs: 2 free runs plus times 1 gives
            // the 3 asserted. Its item list fills dungeonSweepList, with item 7 as the single
            // entry's EID.
            pt_ret_fast_copy_e127 reward = new pt_ret_fast_copy_e127 { id = 5, times = 1 };
            reward.items.Add(new item_list { item_id = 7, item_num = 3 });
            wire.Push(reward);
            Assert.Equal(3, mng.GetDungeonInfoById(5).DGFreeNum);
            Assert.Equal(7, Assert.Single(mng.dungeonSweepList).EID);
        }
    }

    [Fact]
    public void AbyssBoxTraceFindsTheBoxSceneAndPlaceAndTheAbyssFliesToItsScene()
    {
        // as at the program's start: an existing manager without a bound window keeps the handlers of an earlier run
        GameCenter.abyssBoxMng = null;
        // Row 7 of SceneItemDisRefTable places a spot in scene 300 at coordinates 10 and 5. The
        // abyss box row for scene 300 supplies the name "box".
        using (Wire wire = JobTests.Enter(c => { c.InitSceneItemDisRefTable(); c.InitAbyssBoxRefTable(); },
            "SceneItemDisConfig", "SceneItemDisRefTable", "{\"id\":7,\"sceneId\":300,\"disCoordinateList\":[10,5]}",
            "abyssboxconfig", "AbyssBoxRefTable", "{\"id\":1,\"sceneId\":300,\"name\":\"box\"}"))
        {
            AbyssBoxMng mng = GameCenter.abyssBoxMng;
            int shown = 0;
            mng.AbyssBoxInformationShow = () => shown++;
            mng.C2S_AbyssBoxRequest();
            JobTests.Request<pt_action_d002>(wire, p => p.action == (int)ClientInst.CL_TRACE_SMALL_SABYSS_CHEST_SCENE);
            // The reply carries only scene item id 7 and refresh time 600. The manager follows row
            // 7 to scene 300 and position (10, 5, 0), then finds the box row of that scene, and
            // calls AbyssBoxInformationShow once.
            wire.Push(new pt_abyss_box_d198 { abyss_box_scene_item_id = 7, time = 600 });

            Assert.Equal(1, shown);
            Assert.Equal(300, mng.SceneID);
            Assert.Equal(600, mng.BoxRefTime);
            Assert.Equal("box", mng.CurAbyssBoxInfo.name);
            Assert.Equal(new Vector3(10, 5, 0), mng.BoxPosition);

            // The fly request sends the current abyss config's scene id, which is set here by hand
            // to 300.
            GameCenter.abyssMng.CurInfo = new AbyssConfigRef { sceneid = 300 };
            GameCenter.abyssMng.C2S_FlyThing();
            Assert.Equal(300ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == (int)ClientInst.CL_FLY_TO_SMALL_SABYSS_SCENE).data);
        }
    }

    [Fact]
    public void TotalConsumeTiersTipWhenReachedClaimingOneClearsItAndMoreSpendRaisesTheNext()
    {
        using (Wire wire = JobTests.Enter())
        {
            GMActivityMng mng = GameCenter.gmActivityMng;
            int updates = 0;
            mng.OnTotalConsumeDataEvent += () => updates++;
            // the window (its view) asks the tiers and lists them, the reached one claimable
            Wire.Views("UI/TOTALCONSUME");
            GameCenter.uIMng.SwitchToUI(GUIType.TOTALCONSUME);
            JobTests.Request<pt_action_d002>(wire, p => p.action == (int)EActionType.EACTIONTYPE_GET_TOTAL_CONSUME_INFO);
            // The spend is 500 against tiers of 300 and 800. Only 300 is reached, and both the
            // first tip and the claimable tip light.
            pt_act_accumulate_consume_d299 info = new pt_act_accumulate_consume_d299 { start_time = 100, end_time = 900, consume_num = 500 };
            info.infos.Add(new accumulate_consume_list { sort = 300, stat = 0 });
            info.infos.Add(new accumulate_consume_list { sort = 800, stat = 0 });
            wire.Push(info);
            Assert.Equal(1, updates);
            Assert.True(mng.FirstTotalConsumeTip);
            Assert.True(mng.CanReceiveTotalConsumeTip);
            // The tier rows are read back from the window's grid in order. The 800 row hides its
            // claim button because 500 is below 800.
            InvestmentUI[] tiers = GameCenter.uIMng.GetGui<TotalConsumeWnd>().grid.GetChildList().Select(t => t.GetComponent<InvestmentUI>()).ToArray();
            Assert.Equal(new[] { "300", "800" }, tiers.Select(t => t.numLab.text));
            Assert.False(tiers[1].buttonObj.activeSelf);

            // Clicking the 300 row's button sends the claim with the tier value 300 as its data.
            Assert.True(UIHost.Click(tiers[0].buttonObj));
            Assert.Equal(300ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == (int)EActionType.EACTIONTYPE_GET_TOTAL_CONSUME_REWARD).data);
            // The claim reply marks tier 300 as received in TotalConsumeDic. No other tier is
            // reached, so the claimable tip turns off.
            wire.Push(new pt_act_accumulate_consume_reward_d29a { sort = 300 });
            Assert.True(((TotalConsumeData)mng.TotalConsumeDic[300]).hasReceive);
            Assert.False(mng.CanReceiveTotalConsumeTip);

            // Raising the spend to 800 reaches the second tier, so the tip lights again. By now
            // the update event has fired 3 times in all across the info, the claim reply and this
            // update.
            wire.Push(new pt_act_accumulate_consume_update_d29b { consume_num = 800 });
            Assert.Equal(3, updates);
            Assert.True(mng.CanReceiveTotalConsumeTip);
            // Closes the window opened above before the wire is disposed.
            GameCenter.uIMng.HideGUI(GUIType.TOTALCONSUME);
        }
    }

    [Fact]
    public void OpenServerDayAsksTheActivitiesOpenThatDayAndAThresholdRewardLightsTheDotUntilClaimed()
    {
        // Row 2 is open on days 1 to 3 and has two goals: goal 11 needs rank 1 and goal 12 needs a
        // value of 100. Row 6 opens on days 5 to 7.
        using (Wire wire = JobTests.Enter(c => c.InitOpenServiceActRefTable(), "OpenServiceActivities", "OpenServiceActRefTable",
            "{\"id\":2,\"type\":1,\"openTime\":[1,3],\"parameter\":[{\"id\":11,\"maxRank\":1,\"minRank\":1},{\"id\":12,\"otherNeed\":100}]},"
            + "{\"id\":6,\"type\":6,\"openTime\":[5,7]}"))
        {
            OpenServiceMng mng = GameCenter.openServiceMng;
            // Entering sends the day request by itself; nothing in this test calls for it.
            JobTests.Request<pt_action_d002>(wire, p => p.action == (int)C2SProtoNum.cs_open_svr_dayinfo);
            // On day 3 only row 2 is open. The follow-up info request therefore carries its type,
            // 1, not its row id, 2.
            wire.Push(new pt_open_svr_dayinfo_d524 { open_svr_day = 3 });
            Assert.Equal(3, mng.curOpenServiceDay);
            Assert.Equal(1ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == (int)C2SProtoNum.cs_base_punch_top_info).data);
            Assert.False(mng.ShowOrHideBtn());

            int got = 0;
            mng.OnGetOpenServiceDataEvent += () => got++;
            // The value 150 passes goal 12's threshold of 100, while rank 4 misses goal 11's rank
            // 1. So the activity shows a red point and the main player's OpenServiceAct tip
            // lights.
            wire.Push(new pt_open_svr_punch_top_d523 { act_id = 1, my_num = 150, my_rank = 4 });
            Assert.Equal(1, got);
            Assert.Equal(150, mng.curOpenServiceInfo.MyValue);
            Assert.True(mng.openServiceInfoDic[OpenServiceType.UpLevHero].ShowRedPoint);
            Assert.True(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.OpenServiceAct));

            // the window (its view) lists the activity's goals; the reached one claims (d012: type 1, goal 12)
            Wire.Views("UI/OPENSERVICEACT");
            GameCenter.uIMng.SwitchToUI(GUIType.OPENSERVICEACT);
            // The info is pushed again after the window opens so that its grid lists the goals.
            // Child 1 of the grid is goal 12, the one that has been reached.
            wire.Push(new pt_open_svr_punch_top_d523 { act_id = 1, my_num = 150, my_rank = 4 });
            Assert.True(UIHost.Click(GameCenter.uIMng.GetGui<OpenServiceMainWnd>().itemGrid.transform.GetChild(1).Find("GetBtn").gameObject));
            // The claim carries the activity type and the goal id.
            pt_action_two_int_d012 ask = JobTests.Request<pt_action_two_int_d012>(wire, p => p.action == (int)C2SProtoNum.cs_get_award_punch);
            Assert.Equal(new ulong[] { 1, 12 }, new[] { ask.data_One, ask.data_Two });
            GameCenter.uIMng.HideGUI(GUIType.OPENSERVICEACT);

            // Listing goal 12 in finish marks it as claimed. That clears both the activity's red
            // point and the main tip.
            pt_open_svr_punch_top_d523 claimed = new pt_open_svr_punch_top_d523 { act_id = 1, my_num = 150, my_rank = 4 };
            claimed.finish.Add(new finish_list { id = 12 });
            wire.Push(claimed);
            Assert.False(mng.openServiceInfoDic[OpenServiceType.UpLevHero].ShowRedPoint);
            Assert.False(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.OpenServiceAct));
        }
    }

    [Fact]
    public void DailyActivityPointsOpenTheBoxesTheyReachClaimedBoxesStayClaimedAndAClaimIsAsked()
    {
        // One activity row, and three reward boxes that need 20, 60 and 100 points.
        using (Wire wire = JobTests.Enter(c => { c.InitActivitiesRefTable(); c.InitActRewardsRefTable(); },
            "activities", "ActivitiesRefTable", "{\"id\":5,\"camp\":0,\"name\":\"run\"}",
            "actRewards", "ActRewardsRefTable", "{\"id\":1,\"requireAct\":20},{\"id\":2,\"requireAct\":60},{\"id\":3,\"requireAct\":100}"))
        {
            TreasureBookMng mng = GameCenter.treasureBookMng;
            ActivityEveryDaysInfo days = mng.CurActivityEveryDaysInfo;
            int got = 0, claimed = 0;
            mng.GetActiveServerDataEvent += () => got++;
            mng.GetCheckSucEvent += () => claimed++;
            mng.C2S_AskActivityData();
            JobTests.Request<pt_action_d002>(wire, p => p.action == 1046);
            // There are 70 points and box 1 is already claimed. So box 1 is Got, box 2 (60) is
            // CanGet and box 3 (100) is CannotGet. Activity 5, done 3 times, gives the
            // CurActivityDot value of 3.
            pt_activity_info_d106 info = new pt_activity_info_d106 { activity_val = 70 };
            info.activity_info.Add(new activity_info { activity_id = 5, activity_time = 3 });
            info.activity_rewards.Add(1);
            wire.Push(info);

            Assert.Equal(1, got);
            Assert.Equal(3, Assert.Single(days.ActivityEveryDaysDataList).CurSerData.CurActivityDot);
            Assert.Equal(70, days.CurActivityProcess);
            List<ActivityEveryDaysRewardData> boxes = days.ActivityEveryDaysRewardDataList;
            Assert.Equal(new[] { ActivityEveryDaysRewardData.State.Got, ActivityEveryDaysRewardData.State.CanGet, ActivityEveryDaysRewardData.State.CannotGet },
                boxes.ConvertAll(b => b.CurState).ToArray());

            // Clicking a claimable box sends its id, 2, with action 1026.
            mng.ClickRewardBox(boxes[1]);
            Assert.Equal(2ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == 1026).data);
            pt_activity_success_d14a success = new pt_activity_success_d14a();
            // The success list names box 2, which moves it to Got and raises GetCheckSucEvent.
            success.get_success_list.Add(new get_success_list { success_data = 2 });
            wire.Push(success);
            Assert.Equal(1, claimed);
            Assert.Equal(ActivityEveryDaysRewardData.State.Got, boxes[1].CurState);

            // Clicking a box that can't be claimed yet hands that same box to ClickRewardBoxEvent.
            ActivityEveryDaysRewardData clicked = null;
            mng.ClickRewardBoxEvent += b => clicked = b;
            mng.ClickRewardBox(boxes[2]);
            Assert.Same(boxes[2], clicked);
        }
    }

    [Fact]
    public void CosmeticsListFollowsTheWornOneWithLevelledPropsAndTakingAllOffClearsIt()
    {
        // Dress 31 has a base prop of 100 and an upgrade prop of 20 on tag 1. Dress 32 has no
        // props.
        using (Wire wire = JobTests.Enter(c => c.InitCosmeticRefTable(), "dressConfig", "DressConfigRefTable",
            "{\"id\":31,\"dressItem\":7031,\"baseProp\":[{\"tag\":1,\"value\":100}],\"upgradeProp\":[{\"tag\":1,\"value\":20}]},"
            + "{\"id\":32,\"dressItem\":7032}"))
        {
            CosmeticMng mng = GameCenter.cosmeticMng;
            int got = 0, changed = 0;
            mng.OnGetCosmeticEvent += () => got++;
            mng.OnChangeCosmeticEvent += () => changed++;
            mng.C2S_AskAllCosmetic();
            JobTests.Request<pt_action_d002>(wire, p => p.action == (int)CosmeticMng.CosmeticActionType.ASKALLCOSMETIC);
            pt_item_model_clothes_d146 all = new pt_item_model_clothes_d146();
            // State 2 marks the worn dress, so 32 becomes CurWearCosInfo. This one list raises
            // both the get event and the change event.
            all.item_model_clothes.Add(new item_model_clothes { type = 31, state = 1, lev = 3 });
            all.item_model_clothes.Add(new item_model_clothes { type = 32, state = 2, lev = 1 });
            wire.Push(all);

            Assert.Equal(1, got);
            Assert.Equal(1, changed);
            Assert.Equal(32, mng.CurWearCosInfo.ConfigID);
            // At level 3 the test expects 140, and 160 for the next level. That is the base 100
            // plus 20 for each level past the first.
            CosmeticInfo first = (CosmeticInfo)mng.CosmeticDic[31];
            Assert.Equal(140, Assert.Single(first.PropList).value);
            Assert.Equal(160, Assert.Single(first.NextPropList).value);
            // Ownership is looked up by the dress item id, 7031, not the config id 31.
            Assert.True(mng.HasThisCosmetic(7031));

            // The wear request sends config id 31. The new state arrives as a fresh full list, and
            // CurWearCosInfo becomes the same CosmeticInfo object already held in CosmeticDic.
            mng.C2S_AskWear(31);
            Assert.Equal(31ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == (int)CosmeticMng.CosmeticActionType.ASKWEAR).data);
            pt_item_model_clothes_d146 worn = new pt_item_model_clothes_d146();
            worn.item_model_clothes.Add(new item_model_clothes { type = 31, state = 2, lev = 3 });
            worn.item_model_clothes.Add(new item_model_clothes { type = 32, state = 1, lev = 1 });
            wire.Push(worn);
            Assert.Same(first, mng.CurWearCosInfo);
            Assert.Equal(2, changed);

            // This list has no dress in state 2, so nothing is worn. Over the three lists, both
            // the get count and the change count reach 3.
            pt_item_model_clothes_d146 off = new pt_item_model_clothes_d146();
            off.item_model_clothes.Add(new item_model_clothes { type = 31, state = 1, lev = 3 });
            wire.Push(off);
            Assert.Null(mng.CurWearCosInfo);
            Assert.Equal(3, changed);
            Assert.Equal(3, got);
        }
    }

    [Fact]
    public void WingDataSetsLevelAndSkinsAndPutsOnTheWingModelOnlyWhenTheWingChanges()
    {
        // Wing level row 2 names items 4002 and 4003, and both are equipment rows in slot 12.
        using (Wire wire = JobTests.Enter(c => { c.InitEquipmentRefTable(); c.InitWingRefTable(); },
            "ItemConfig", "EquipmentRefTable", "{\"id\":4002,\"slot\":12},{\"id\":4003,\"slot\":12}",
            "winglevel", "WinglevelRefTable", "{\"id\":2,\"modelTwo\":4002,\"modelThree\":4003}"))
        {
            WingMng mng = GameCenter.wingMng;
            int data = 0, model = 0;
            mng.OnWingDataUpdate += () => data++;
            mng.OnEquipWingUpdate += () => model++;
            mng.C2S_GetWingAlldata();
            JobTests.Request<pt_action_d002>(wire, p => p.action == Protocal.EU_ACTION_TYPE.AXEN_E_REQUEST_INFO);
            // The first info picks wing 2, so the data event and the model event each fire once.
            // Skin 11 is stored with level 2 in haveActiveIllusionDic.
            pt_wing_info_d42c info = new pt_wing_info_d42c { current_wing_id = 2, wing_lev = 5, wing_exp = 40 };
            info.skik_list.Add(new skin_list_info { skin = 11, lev = 2 });
            wire.Push(info);

            Assert.Equal(1, data);
            Assert.Equal(1, model);
            Assert.Equal(5, mng.curWingLev);
            Assert.Equal(2, mng.curWingLevelRef.id);
            Assert.Equal(2, mng.haveActiveIllusionDic[11]);

            // This message keeps wing id 2 with a new level and no skins. The data event fires
            // again but the model event does not. The skin dictionary ends up empty, so it follows
            // each message rather than adding to it.
            pt_wing_info_d42c levelled = new pt_wing_info_d42c { current_wing_id = 2, wing_lev = 6, wing_exp = 0 };
            wire.Push(levelled);
            Assert.Equal(2, data);
            Assert.Equal(1, model);
            Assert.Equal(6, mng.curWingLev);
            Assert.Empty(mng.haveActiveIllusionDic);

            // The level-up request sends the given argument 9001 as its data.
            mng.C2S_UpWingLev(9001);
            Assert.Equal(9001ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == Protocal.EU_ACTION_TYPE.AXON_DEVOUR_LIFT_ORDER).data);
        }
    }

    [Fact]
    public void AngelSwordTakesItsStoneAndLevelsAnnouncesOnlyANewStoneAndKeepsRefinementsByWeapon()
    {
        using (Wire wire = JobTests.Enter())
        {
            AngelSwordMng mng = GameCenter.angelSwordMng;
            // Entering sends the stone request by itself.
            JobTests.Request<pt_action_d002>(wire, p => p.action == (int)ActionType.GET_MAGIC_STONE);
            int stones = 0, levels = 0;
            mng.OnDimensityIdUpdate += () => stones++;
            mng.OnAngelSwordLevUpdate += () => levels++;
            // Two stone messages carry the same id. Only the first raises OnDimensityIdUpdate,
            // while the level follows the later message (4).
            wire.Push(new pt_magic_stone_d419 { magic_stone_id = 5001, magic_stone_lev = 3 });
            wire.Push(new pt_magic_stone_d419 { magic_stone_id = 5001, magic_stone_lev = 4 });
            Assert.Equal(1, stones);
            Assert.Equal(5001, mng.DimensityId);
            Assert.Equal(4, mng.DimensityLev);

            // The init message sets the level to 6. Together with the two d418 replies below, it
            // brings the level-event count to 3.
            wire.Push(new pt_init_magic_weapons_info_d420 { magic_weapons_lev = 6 });
            Assert.Equal(6, mng.AngelSwordLev);
            mng.C2S_ReqUpAngelSword();
            JobTests.Request<pt_action_d002>(wire, p => p.action == (int)ActionType.UP_MAGIC_WEAPONS);
            pt_magic_weapons_d418 up = new pt_magic_weapons_d418 { magic_weapons_lev = 7 };
            up.sword_list.Add(new sword_list { sword_id = 301, star = 2 });
            wire.Push(up);
            // A second reply at the same level gives sword 301 star 3, which replaces that sword's
            // refinement. AngelSwordCultureDic still holds one entry, now at 3.
            pt_magic_weapons_d418 refined = new pt_magic_weapons_d418 { magic_weapons_lev = 7 };
            refined.sword_list.Add(new sword_list { sword_id = 301, star = 3 });
            wire.Push(refined);

            Assert.Equal(3, levels);
            Assert.Equal(7, mng.AngelSwordLev);
            Assert.Equal(3, mng.AngelSwordDataByWeaponId(301).weaponClutureLv);
            Assert.Equal(1, mng.AngelSwordCultureDic.Count);

            // The refine request sends the weapon id, 301.
            mng.C2S_ReqCultureAngelSword(301);
            Assert.Equal(301ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == (int)ActionType.RIFINE_UP_WEAPONS).data);
        }
    }
}
