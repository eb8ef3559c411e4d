/*
 * Checks six more client managers the same way: enter with JobTests.Enter, load config rows as
 * JSON where needed, compare the written requests, then push server messages and assert the state
 * they leave. Repeated or partial pushes show which messages replace state wholesale, such as the
 * relic and ring snapshots and the empty paragon list, and which only change part of it. The
 * movement test puts a new LimboMng in GameCenter and brings back the saved one in a finally
 * block.
 */
using System.Collections.Generic;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job (move, character/paragon, star souls, relics, artifact forging, magic rings), entered as
/// JobTests.Enter does: server messages go in through the protocol and requests come out on the wire.
/// </summary>
[Collection("Engine")]
public class JobTests4
{
    [Fact]
    public void MovesAreBufferedUntilTheTickWhichSendsOnlyTheNewestTheGuidePointAndADeliverGoOut()
    {
        // Saved before Enter and put back in finally, because the test replaces it with
        // LimboMng.CreateNew().
        LimboMng limbo = GameCenter.limboMng;
        try
        {
            using (Wire wire = JobTests.Enter())
            {
                GameCenter.limboMng = LimboMng.CreateNew();
                MainPlayerMng mng = GameCenter.mainPlayerMng;
                // A straight move to (1, 0, 1) and then a path move through (2, 0, 3) and (4, 0,
                // 5) facing 90 are only buffered. The tick sends one c001 packet carrying the
                // newer move, the path move.
                mng.C2S_Move(ObjectType.Player, 1000, new Vector3(1, 0, 1), null, false);
                mng.C2S_Move(ObjectType.Player, 1000, Vector3.zero, new[] { new Vector3(2, 0, 3), new Vector3(4, 0, 5) }, true, 90);
                mng.C2S_TickMove();
                mng.C2S_TickMove();
                pt_scene_move_c001 move = JobTests.Request<pt_scene_move_c001>(wire, p => true);
                Assert.Equal(1000ul, move.oid);
                Assert.Equal(90, move.dir);
                Assert.Equal(1, move.is_path_move);
                Assert.Equal(new[] { 2f, 4f }, move.point_list.ConvertAll(p => p.x).ToArray());
                Assert.Equal(new[] { 3f, 5f }, move.point_list.ConvertAll(p => p.z).ToArray());

                int moved = 0;
                mng.OnDesPointUpdate += () => moved++;
                // The same guide point is pushed twice. It sets DesPoint, but OnDesPointUpdate
                // fires only once.
                wire.Push(new pt_ret_guide_tag_point_e129 { x = 7, y = 1, z = 9 });
                wire.Push(new pt_ret_guide_tag_point_e129 { x = 7, y = 1, z = 9 });
                Assert.Equal(new Vector3(7, 1, 9), mng.DesPoint);
                Assert.Equal(1, moved);

                // Reading the article for target 300 opens the deliver progress window. TryDeliver
                // then sends 300 with action 4029.
                GameCenter.crossMapDeliverMng.C2C_ReadTheArticle(300);
                Assert.Equal(GUIType.DELIVERPROGRESS, GameCenter.uIMng.CurOpenType);
                GameCenter.crossMapDeliverMng.C2S_TryDeliver();
                Assert.Equal(300ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == 4029).data);
            }
        }
        finally
        {
            GameCenter.limboMng = limbo;
        }
    }

    [Fact]
    public void ParagonPointsSortByStatKindTheDotLightsWhilePointsAreLeftAndAnEmptyListResetsThem()
    {
        // Attribute rows 1 to 3 give prop types 1, 2 and 3, which land in AttPoint, DefPoint and
        // ComPoint. Row 4 has type 0.
        using (Wire wire = JobTests.Enter(c => { c.InitAttributeTypeRefTable(); c.InitParaRefTable(); c.InitPeakLvRefTable(); },
            "CharPropertyConfig", "AttributeTypeRefTable", "{\"id\":1,\"propType\":1},{\"id\":2,\"propType\":2},{\"id\":3,\"propType\":3},{\"id\":4,\"propType\":0}",
            "paraConfig", "ParaConfigRefTable", "{\"id\":1067,\"val\":5,\"des\":\"a\"}",
            "peakLevel", "PeakLevelRefTable", "{\"peakLevel\":0,\"newPeakPoint\":10}"))
        {
            PeakLevelMng mng = GameCenter.peakLevelMng;
            MainPlayerMng main = GameCenter.mainPlayerMng;
            // ApplySubData sends the all-paragon request that is checked next.
            main.ApplySubData();
            JobTests.Request<pt_action_d002>(wire, p => p.action == (int)C2SProtoNum.ds_cs_paragon_level_all);
            // Promotion class 2 sets curPlayerStage to 2.
            wire.Push(new pt_usr_promotion_lev_d516 { usr_class = 2 });
            Assert.Equal(2, main.curPlayerStage);

            int updates = 0;
            mng.UpdatePeakLevel += () => updates++;
            pt_paragon_level_d147 all = new pt_paragon_level_d147();
            // Each entry is sorted by prop_type into its point field. With 20 in each, the PEAKLV
            // tip stays off.
            all.paragon_level.Add(new paragon_level { prop_type = 1, prop_val = 20 });
            all.paragon_level.Add(new paragon_level { prop_type = 2, prop_val = 20 });
            all.paragon_level.Add(new paragon_level { prop_type = 3, prop_val = 20 });
            wire.Push(all);
            Assert.Equal(new[] { 20, 20, 20 }, new[] { mng.AttPoint, mng.DefPoint, mng.ComPoint });
            Assert.False(main.HaveRedPoint(FunctionTipTag.PEAKLV));

            pt_paragon_level_d147 one = new pt_paragon_level_d147();
            // A one-entry message changes only type 3 and leaves the other two at 20. With type 3
            // at 12, the tip lights.
            one.paragon_level.Add(new paragon_level { prop_type = 3, prop_val = 12 });
            wire.Push(one);
            Assert.Equal(new[] { 20, 20, 12 }, new[] { mng.AttPoint, mng.DefPoint, mng.ComPoint });
            Assert.True(main.HaveRedPoint(FunctionTipTag.PEAKLV));

            // An empty list resets all three points to 0. The update counter reaches 3 over the
            // three messages.
            wire.Push(new pt_paragon_level_d147());
            Assert.Equal(new[] { 0, 0, 0 }, new[] { mng.AttPoint, mng.DefPoint, mng.ComPoint });
            Assert.Equal(3, updates);

            // Adding points sends the kind and the amount, here 3 and 8.
            mng.C2S_AddPeakPoint(3, 8);
            pt_action_two_int_d012 add = JobTests.Request<pt_action_two_int_d012>(wire, p => p.action == (int)C2SProtoNum.cs_paragon_level_up);
            Assert.Equal(new ulong[] { 3, 8 }, new[] { add.data_One, add.data_Two });
            wire.Push(new pt_yuanshen_info_d604 { lv = 4 });
            Assert.Equal(4, mng.yuanGodLv);
        }
    }

    [Fact]
    public void ASpinIsAskedItsResultKeepsOnlyRealRewardsAndIsClaimedAtOnceWhenTheWheelIsClosed()
    {
        using (Wire wire = JobTests.Enter())
        {
            StarCraftMng mng = GameCenter.starCraftMng;
            mng.curMachineType = TigerMachineType.STARCRAFTMAHINE;
            mng.C2S_AskExcuteSlotMachine(4, 1);
            // The spin arguments 4 and 1 go out as data_One and data_Two of action 126.
            pt_action_two_int_d012 spin = JobTests.Request<pt_action_two_int_d012>(wire, p => p.action == 126);
            Assert.Equal(new ulong[] { 4, 1 }, new[] { spin.data_One, spin.data_Two });

            int shown = 0;
            mng.OnSlotMachineSpitOutEvent += () => shown++;
            // With the wheel open, the result is shown: one OnSlotMachineSpitOutEvent fires and
            // rewardArrived is set.
            mng.isTigerMachineOpened = true;
            pt_tiger_machine_result_d276 result = new pt_tiger_machine_result_d276();
            // The reward with id 0 is dropped, so only the id 5 entry reaches RewardList.
            result.result.Add(new tiger_machine_reward { id = 0, item = 1001, num = 1 });
            result.result.Add(new tiger_machine_reward { id = 5, item = 1002, num = 2 });
            wire.Push(result);
            Assert.Equal(1, shown);
            Assert.Equal(5u, Assert.Single(mng.RewardList).id);
            Assert.True(mng.rewardArrived);

            // With the wheel closed, the same result raises no event. It is claimed at once with
            // action 127, and rewardArrived ends false.
            mng.isTigerMachineOpened = false;
            wire.Push(result);
            Assert.Equal(1, shown);
            Assert.Equal(1ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == 127).data);
            Assert.False(mng.rewardArrived);
        }
    }

    [Fact]
    public void RelicsComeAsASnapshotALevelUpUpdatesItsRelicAndAnActiveSkillIsChosen()
    {
        using (Wire wire = JobTests.Enter())
        {
            BeliefMng mng = GameCenter.beliefMng;
            // Entering sends the relic request, action 4.
            JobTests.Request<pt_action_d002>(wire, p => p.action == 4);
            int all = 0, lev = 0, equ = 0;
            mng.OnAllBeliefUpdate += () => all++;
            mng.OnLevUpdate += () => lev++;
            mng.OnEquLevUpdate += () => equ++;
            pt_lost_item_d009 first = new pt_lost_item_d009 { active_id = 2 };
            first.lost_item_list.Add(new lost_list { lost_id = 1, lev = 1, debris_num = 3 });
            first.lost_item_list.Add(new lost_list { lost_id = 2, lev = 4, debris_num = 0 });
            wire.Push(first);
            // The second message is a full snapshot. Relic 1 drops out, relic 2 moves to level 5,
            // relic 3 appears, and active_id 2 becomes curChooseBelief.
            pt_lost_item_d009 snapshot = new pt_lost_item_d009 { active_id = 2 };
            snapshot.lost_item_list.Add(new lost_list { lost_id = 2, lev = 5, debris_num = 1 });
            snapshot.lost_item_list.Add(new lost_list { lost_id = 3, lev = 1, debris_num = 9 });
            wire.Push(snapshot);
            Assert.Equal(2, all);
            Assert.Equal(2, mng.curChooseBelief);
            Assert.Equal(new[] { 2, 3 }, new List<int>(mng.beliefDic.Keys).ToArray());
            Assert.Equal(5, mng.beliefDic[2].ServerLv);

            mng.C2S_RequestUpBelief(3);
            Assert.Equal(3ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == 6).data);
            // The level-up reply changes only relic 3's level and debris count; relic 2 keeps
            // level 5.
            wire.Push(new pt_lost_item_lev_d01b { itemid = 3, lev = 2, debris_num = 4 });
            Assert.Equal(1, lev);
            Assert.Equal(2, mng.beliefDic[3].ServerLv);
            Assert.Equal(4, mng.beliefDic[3].ServerDebrisNum);
            Assert.Equal(5, mng.beliefDic[2].ServerLv);

            mng.C2S_RequesSkillAct(3);
            Assert.Equal(3ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == 7).data);
            // Activating relic 3 makes it the chosen relic and raises OnEquLevUpdate once.
            wire.Push(new pt_lost_item_active_d01e { itemid = 3 });
            Assert.Equal(1, equ);
            Assert.Equal(3, mng.curChooseBelief);
        }
    }

    [Fact]
    public void ForgingAsksWithTheRowAndItemAndAnEntryIsAffordableOnlyWithItsEquipmentAndFirstMaterials()
    {
        // Forge row 7 needs equipment 2001 and three material lists. The first list asks for 1001
        // x2 and 1003 x50, the second for 1002 x1 and the third for 1003 x1.
        using (Wire wire = JobTests.Enter(c => { c.InitEquipmentRefTable(); c.InitParaRefTable(); c.InitArtifactRefTable(); },
            "ItemConfig", "EquipmentRefTable", "{\"id\":1001,\"max\":99},{\"id\":1002,\"max\":99},{\"id\":1003,\"max\":99},{\"id\":2001,\"slot\":5,\"family\":1}",
            "paraConfig", "ParaConfigRefTable", "{\"id\":2,\"val\":30,\"des\":\"a\"},{\"id\":3,\"val\":5,\"des\":\"b\"}",
            "artifactForging", "ArtiFactForgRefTable", "{\"id\":7,\"toggleValue\":1,\"equipment\":2001,"
                + "\"materialOneList\":[{\"materialOne\":1001,\"materialNum\":2},{\"materialOne\":1003,\"materialNum\":50}],"
                + "\"materialTwoList\":[{\"materialOne\":1002,\"materialNum\":1}],\"materialThreeList\":[{\"materialOne\":1003,\"materialNum\":1}]}"))
        {
            ArtifactForgeMng mng = GameCenter.artifactMng;
            // The forge request sends row 7 and item 12 as its two values.
            mng.C2S_EquireForge(7, 12);
            pt_action_two_int_d012 forge = JobTests.Request<pt_action_two_int_d012>(wire, p => p.action == (int)ActionType.fogingArtifact_1340);
            Assert.Equal(new ulong[] { 7, 12 }, new[] { forge.data_One, forge.data_Two });
            int changed = 0;
            mng.OnChangeEvent += () => changed++;
            // An empty forging reply raises OnChangeEvent and sets isUpdate.
            wire.Push(new pt_artifact_forging_d417());
            Assert.Equal(1, changed);
            Assert.True(mng.isUpdate);

            // The bag holds 1001 x2, 1002 x1 and 1003 x1 but not equipment 2001, so CanIs is
            // false.
            pt_item_info_d007 bag = new pt_item_info_d007 { bag_lev = 3 };
            bag.item_list.Add(new item_des { id = 11, type = 1001, num = 2, pos = 1 });
            bag.item_list.Add(new item_des { id = 12, type = 1002, num = 1, pos = 2 });
            bag.item_list.Add(new item_des { id = 13, type = 1003, num = 1, pos = 3 });
            wire.Push(bag);
            Assert.False(mng.CanIs());

            // Adding equipment 2001 makes CanIs true. Item 1003 is still 49 short of the 50 in the
            // first list's second entry, so that entry does not block the forge.
            pt_item_chg_d008 equipment = new pt_item_chg_d008();
            equipment.item_list.Add(new item_des { id = 14, type = 2001, num = 1, pos = 4 });
            wire.Push(equipment);
            Assert.True(mng.CanIs());

            // Item 11 drops to one 1001, below the 2 needed, and CanIs turns false again.
            pt_item_chg_d008 spent = new pt_item_chg_d008();
            spent.item_list.Add(new item_des { id = 11, type = 1001, num = 1, pos = 1 });
            wire.Push(spent);
            Assert.False(mng.CanIs());
        }
    }

    [Fact]
    public void RingsComeAsASnapshotTheChallengeStateTakesOneMessageAndAChallengeIsAsked()
    {
        using (Wire wire = JobTests.Enter())
        {
            RingsMng mng = GameCenter.ringsMng;
            int rings = 0, ghost = 0;
            mng.OnGetRingsEvent += () => rings++;
            mng.OnGetGhostData += () => ghost++;
            // Two snapshots arrive, and the second replaces the first. Only ring 2 remains, at
            // level 3 with challenge_num 1, and magicid 2 becomes curEquId.
            pt_magic_ring_info_d503 first = new pt_magic_ring_info_d503 { magicid = 1 };
            first.magicring_list.Add(new magicring_list { ring_id = 1, lev = 2 });
            first.magicring_list.Add(new magicring_list { ring_id = 2, lev = 1 });
            wire.Push(first);
            pt_magic_ring_info_d503 snapshot = new pt_magic_ring_info_d503 { magicid = 2 };
            snapshot.magicring_list.Add(new magicring_list { ring_id = 2, lev = 3, challenge_num = 1 });
            wire.Push(snapshot);
            Assert.Equal(2, rings);
            Assert.Equal(2, mng.curEquId);
            Assert.Equal(3u, Assert.Single(mng.ringDic).Value.lev);
            Assert.Equal(1u, mng.ringDic[2].challenge_num);

            // The challenge request sends the ring id. The d504 reply then fills the five current
            // ring and ghost fields from one message.
            mng.C2S_ReqRingGhostChangle(2);
            Assert.Equal(2ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == (int)C2G.MAGIC_RING_CHALLENGE).data);
            wire.Push(new pt_magic_ring_challenge_d504 { magicid = 2, magic_lev = 3, magic_exp = 40, soul_lev = 5, soul_exp = 60 });
            Assert.Equal(1, ghost);
            Assert.Equal(new[] { 2, 3, 40, 5, 60 }, new[] { mng.curRingID, mng.curRingLev, mng.curRingExp, mng.curGhostLev, mng.curGhostExp });
        }
    }
}
