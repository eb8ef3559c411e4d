/*
 * Tests that drive the game's managers the way the program builds them: a temporary data folder of
 * JSON config tables, a main player at level 30, and server packets pushed through a Wire. Each
 * test calls Data first and then Player inside a Wire block. Player needs that data folder in
 * place, because it loads the tables and waits for them before it creates the managers. The tests
 * then check manager state, raised events and the packets taken back from the wire in send order.
 * The shared "Engine" collection keeps xUnit from running these tests in parallel, because they
 * share static GameCenter slots.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// Settings, skill hits, limbo, lines, fly shoes, world map and item tooltips, each through its manager as the program makes it.
/// </summary>
[Collection("Engine")]
public class WorldManagerTests
{
    /// <summary>A fresh data folder with the tables given as (file, table type, rows as JSON) and profession 1's row</summary>
    static void Data(params string[] tables)
    {
        // The tables come in threes (file, table type, rows). The profession-1 table is always
        // appended, so Data("bigmap", ...) holds six entries and the loop writes two files.
        tables = tables.Concat(new[] { "PlayerCharConfig", "PlayerConfigRefTable", "{\"id\":1}" }).ToArray();
        // A random folder per call means no tables or saved settings carry over from an earlier
        // test.
        EngineHost.DataFolder = Path.Combine(Path.GetTempPath(), "world-test-" + Path.GetRandomFileName());
        string config = Path.Combine(Application.persistentDataPath, "Config");
        Directory.CreateDirectory(config);
        for (int i = 0; i < tables.Length; i += 3)
        {
            File.WriteAllText(Path.Combine(config, tables[i] + ".unity3d"),
                "{\"type\":\"" + tables[i + 1] + "\",\"fields\":{\"infoList\":[" + tables[i + 2] + "]}}");
        }
    }

    /// <summary>
    /// The main player (level 30) as the program makes it from pt_usr_info_b102 (LoginMng): its info and dummy, then
    /// MainPlayerMng, which makes the managers below it. The AssetMng (as in EnterAwakeState) loads the tables given first.
    /// </summary>
    static MainPlayerMng Player(Wire wire, params Action[] tables)
    {
        GameObject assetObj = new GameObject("AssetLoad");
        assetObj.transform.parent = wire.Root.transform;
        assetObj.AddComponent<AssetMng>().Init();
        // The profession table is loaded before any table the test asks for.
        ConfigMng.Instance.InitPlayerConfigRefTable();
        foreach (Action init in tables) init();
        // Blocks until every queued config load has finished, so the managers created below
        // already see the table rows.
        Wire.Until(() => ConfigMng.Instance.Pendings == 0);
        GameCenter.systemSettingMng = SystemSettingMng.CreateNew();
        // Id 77 is the oid the tests use for the main player's own hits.
        MainPlayerInfo info = new MainPlayerInfo(new pt_usr_info_b102 { id = 77, name = "me", level = 30, prof = 1 });
        MainPlayer.CreateDummy(info).transform.parent = wire.Root.transform;
        GameCenter.mainPlayerMng = MainPlayerMng.CreateNew(info);
        // Drops whatever setup sent, so each wire.Sent in a test sees only the packets that test
        // caused.
        wire.DropSent();
        return GameCenter.mainPlayerMng;
    }

    [Fact]
    public void SettingsSaveQualityAndVolumeForTheNextStartAndAnnounceOnlyARealQualityChange()
    {
        Data();
        // The static slot is cleared before each CreateNew. The second instance must then get its
        // values from what the first one saved.
        GameCenter.systemSettingMng = null;
        SystemSettingMng settings = SystemSettingMng.CreateNew();
        // LOW is set before the listener is added, so the list records only the changes made after
        // it.
        settings.CurRendererQuality = SettingsMng.RendererQuality.LOW;
        var heard = new List<SettingsMng.RendererQuality>();
        settings.OnUpdateRenderQuality += heard.Add;

        settings.CurRendererQuality = SettingsMng.RendererQuality.HIGHT;
        // Setting the same quality again must raise no second event.
        settings.CurRendererQuality = SettingsMng.RendererQuality.HIGHT;
        SettingsMng.soundEffectVolume = 0.25f;
        GameCenter.systemSettingMng = null;
        settings = GameCenter.systemSettingMng = SystemSettingMng.CreateNew();

        Assert.Equal(new[] { SettingsMng.RendererQuality.HIGHT }, heard);
        Assert.Equal(SettingsMng.RendererQuality.HIGHT, settings.CurRendererQuality);
        Assert.Equal(0.25f, NGUITools.soundVolume);
        // The volume is static, so it is put back to 1 for the tests that follow.
        SettingsMng.soundEffectVolume = 1f;
    }

    [Fact]
    public void SkillHitsAddUpTheMainPlayersDamageAndKillsAndTellWhenItIsHit()
    {
        Data();
        using (Wire wire = new Wire())
        {
            Player(wire);
            AbilityMng ability = GameCenter.abilityMng = AbilityMng.CreateNew();
            int updates = 0;
            ability.OnGetTrialDamageUpdate += () => updates++;
            var hitBy = new List<SmartActor>();
            ability.OnMainPlayerBeHit += hitBy.Add;
            // Damage and kills count only for hits whose oid is 77. Two hits of 120 and 80 give
            // Damage 200, and the second one leaves target_hp 0 for one kill. The 500-damage kill
            // by player 78 is ignored. The mob's hit on 77 raises OnMainPlayerBeHit once and adds
            // no damage update.
            byte player = (byte)ObjectType.Player, mob = (byte)ObjectType.MOB;

            wire.Push(new pt_scene_skill_effect_c006 { oid = 77, obj_sort = player, target_id = 5, target_sort = mob, damage = 120, target_hp = 30 });
            wire.Push(new pt_scene_skill_effect_c006 { oid = 77, obj_sort = player, target_id = 5, target_sort = mob, damage = 80, target_hp = 0 });
            wire.Push(new pt_scene_skill_effect_c006 { oid = 78, obj_sort = player, target_id = 6, target_sort = mob, damage = 500, target_hp = 0 });
            wire.Push(new pt_scene_skill_effect_c006 { oid = 5, obj_sort = mob, target_id = 77, target_sort = player, damage = 40, target_hp = 900 });

            Assert.Equal(200, ability.Damage);
            Assert.Equal(1, ability.KillNum);
            Assert.Equal(2, updates);
            Assert.Single(hitBy);
        }
    }

    [Fact]
    public void LimboIsAskedForOnlyByTableRowAndOnceUntilTheSceneIsEntered()
    {
        // Only ids 7 and 9 are rows of the limbo table.
        Data("parallel", "ParallelRefTable", "{\"id\":7},{\"id\":9}");
        using (Wire wire = new Wire())
        {
            Player(wire, ConfigMng.Instance.InitLimboRefTable);
            GameCenter.sceneMng = SceneMng.CreateNew();
            LimboMng limbo = GameCenter.limboMng = LimboMng.CreateNew();

            // Id 99 has no row, so nothing is sent.
            limbo.C2S_ApplyTransLimbo(99);
            limbo.C2S_ApplyTransLimbo(7);
            Assert.True(limbo.IsLockTrans);
            // Asking while locked sends nothing; this request is dropped, not queued.
            limbo.C2S_ApplyTransLimbo(9);
            // Entering the scene sends b005 and releases the lock.
            GameCenter.sceneMng.C2S_EnterSceneSucceed(false);
            Assert.False(limbo.IsLockTrans);
            limbo.C2S_ApplyTransLimbo(9);

            // The wire then holds, in order, d003 for 7, b005 and d003 for 9, and the Sent calls
            // take them in that order.
            pt_action_int_d003 first = wire.Sent<pt_action_int_d003>();
            Assert.Equal((4201, 7ul), (first.action, first.data));
            wire.Sent<pt_load_scene_finish_b005>();
            Assert.Equal(9ul, wire.Sent<pt_action_int_d003>().data);
        }
    }

    [Fact]
    public void LinesComeWholeFromTheServerAndLineRequestsReachTheWire()
    {
        Data();
        using (Wire wire = new Wire())
        {
            ChangeLineMng lines = Player(wire).changeLineMng;
            int updates = 0;
            lines.OnLineInfoUpdate += () => updates++;

            wire.Push(new pt_scene_branching_info_d145 { cur_branching_id = 1, infos = { new scene_branching_info { branching_id = 1, people_number = 3 } } });
            wire.Push(new pt_scene_branching_info_d145
            {
                cur_branching_id = 3,
                infos = { new scene_branching_info { branching_id = 3, people_number = 40 }, new scene_branching_info { branching_id = 2, people_number = 7 } },
            });
            Assert.Equal(new[] { (3, 40), (2, 7) }, lines.lineInfoList.Select(x => (x.LineID, x.LinePlayerNum)));
            Assert.Equal(3, lines.GotCurMainPlayerLocalLine());
            Assert.Equal(2, updates);

            lines.C2S_RequestLineDate();
            lines.C2S_RequestFlyLine(2);
            lines.C2S_RequestReturnCity();
            Assert.Equal(4211, wire.Sent<pt_action_d002>().action);
            pt_action_int_d003 fly = wire.Sent<pt_action_int_d003>();
            Assert.Equal((4212, 2ul), (fly.action, fly.data));
            Assert.Equal(4213, wire.Sent<pt_action_d002>().action);
        }
    }

    [Fact]
    public void FlyStateSplitsIntoSceneAndShoeCountedInTheBagAndFliesOnlyWithATargetWhileNotFlying()
    {
        Data("ItemConfig", "EquipmentRefTable", "{\"id\":1201}");
        using (Wire wire = new Wire())
        {
            MainPlayerMng main = Player(wire, ConfigMng.Instance.InitEquipmentRefTable);
            FlyShoesMng fly = GameCenter.flyShoesMng;
            int updates = 0;
            fly.OnCurFlyTypeUpdate += () => updates++;
            // Puts three items of type 1201 in the bag; these are what CurHasCostItemCount counts.
            wire.Push(new pt_item_info_d007 { item_list = { new item_des { id = 900, type = 1201, num = 3, pos = 1 } } });

            // fly_state packs a scene in its upper 16 bits and a shoe item type in its lower 16:
            // (12 << 16) | 1201 = 787633. A nonzero scene part shows the shoe.
            wire.Push(new pt_way_finding_fly_state_d514 { fly_state = (12u << 16) | 1201 });
            Assert.True(fly.CurShowShoe);
            Assert.Equal(3, fly.CurHasCostItemCount);
            Assert.False(fly.NeedCost);
            // With a target and the player not flying, TryFly sends d200.
            fly.TryFly();
            wire.Sent<pt_flying_shoes_d200>();
            main.IsFlying = true;
            // While IsFlying is set, TryFly sends nothing.
            fly.TryFly();
            main.IsFlying = false;
            // A state of 1201 alone has scene part 0, so the shoe is hidden and the next TryFly
            // has no target. Each d514 packet raises one update, two in all.
            wire.Push(new pt_way_finding_fly_state_d514 { fly_state = 1201 });
            Assert.False(fly.CurShowShoe);
            fly.TryFly();

            Assert.Equal(2, updates);
            // The player's changeLineMng still sends return-city (4213) after the fly-state
            // changes.
            main.changeLineMng.C2S_RequestReturnCity();
            Assert.Equal(4213, wire.Sent<pt_action_d002>().action);
        }
    }

    [Fact]
    public void WorldMapPointsUnlockByTheMainPlayersLevelAndFlyingToOneReachesTheWire()
    {
        // Unlock levels are 20, 30 and 45. At level 30 the first two open, so the comparison
        // includes equality.
        Data("bigmap", "BigMapRefTable", "{\"id\":1,\"unlockValue\":20},{\"id\":2,\"unlockValue\":30},{\"id\":3,\"unlockValue\":45}");
        using (Wire wire = new Wire())
        {
            LargeMapMng map = Player(wire, ConfigMng.Instance.InitLargeMapRefTable).largeMapMng;
            int updates = 0;
            map.UpdateLargeMap += () => updates++;

            // AllMapAdd fills LargeMapDic and raises UpdateLargeMap once.
            map.AllMapAdd();
            Assert.Equal(new[] { (1, true), (2, true), (3, false) }, map.LargeMapDic.Values.OrderBy(x => x.MapID).Select(x => (x.MapID, x.HadUnLock)));
            Assert.Equal(1, updates);

            // Point 3 is still locked, yet the request goes out as action 4221 with data 3.
            map.C2S_AskFlyMapPoint(3);
            pt_action_int_d003 sent = wire.Sent<pt_action_int_d003>();
            Assert.Equal((4221, 3ul), (sent.action, sent.data));
        }
    }

    [Fact]
    public void ItemTooltipShowsOneAtATimeWithItsActionButtonsAndAClickSendsTheAction()
    {
        Data("ItemConfig", "EquipmentRefTable", "{\"id\":1201}");
        // The tooltip prefab is read as JSON from Resources/GUI/Tooltip. Its button fields point
        // by ref to the four named children.
        Directory.CreateDirectory(Path.Combine(Application.dataPath, "Resources", "GUI", "Tooltip"));
        File.WriteAllText(Path.Combine(Application.dataPath, "Resources", "GUI", "Tooltip", "Equipment_tooltip.json"),
            "{\"name\":\"Equipment_tooltip\",\"components\":[{\"type\":\"EquipmentTooltip\",\"fields\":{\"leftButton\":{\"ref\":\"L\"},\"middleButton\":{\"ref\":\"M\"}," +
            "\"rightButton\":{\"ref\":\"R\"},\"theFivethBtn\":{\"ref\":\"F\"}}}],\"children\":[{\"name\":\"L\"},{\"name\":\"M\"},{\"name\":\"R\"},{\"name\":\"F\"}]}");
        using (Wire wire = new Wire())
        {
            Player(wire, ConfigMng.Instance.InitEquipmentRefTable);
            GameObject root = new GameObject("UIRoot");
            root.transform.parent = wire.Root.transform;
            root.AddComponent<UIRoot>();
            GameObject slot = new GameObject("Slot");
            slot.transform.parent = root.transform;
            ItemUI item = slot.AddComponent<ItemUI>();
            item.itemIcon = slot.AddComponent<UISpriteEx>();
            item.FillInfo(new EquipmentInfo(new item_des { id = 900, type = 1201, num = 1, pos = 1 }, EquipmentBelongTo.BACKPACK));

            ToolTipMng.ShowEquipmentTooltip(item, ItemActionType.TryTakeOff, ItemActionType.None, ItemActionType.None, ItemActionType.None, ItemActionType.None, slot);
            // A second show replaces the first: only one EquipmentTooltip remains. Its buttons
            // follow this call, so middle (None) is hidden while left, right and fifth are shown.
            ToolTipMng.ShowEquipmentTooltip(item, ItemActionType.TryToUse, ItemActionType.None, ItemActionType.TryTakeOff, ItemActionType.None, ItemActionType.Compose, slot);
            // One frame lets the tooltip be built before it is searched for.
            Wire.Frame();
            EquipmentTooltip tip = root.GetComponentsInChildren<EquipmentTooltip>().Single();
            Assert.Equal(new[] { true, false, true, true }, new[] { tip.leftButton, tip.middleButton, tip.rightButton, tip.theFivethBtn }.Select(x => x.activeSelf));

            // Clicking left (TryToUse) closes the tooltip by the next frame. It sends d012 action
            // 1015 with the item's id 900, not its type 1201.
            UIEventListener.Get(tip.leftButton).onClick(tip.leftButton);
            Wire.Frame();
            Assert.Empty(root.GetComponentsInChildren<EquipmentTooltip>());
            pt_action_two_int_d012 use = wire.Sent<pt_action_two_int_d012>();
            Assert.Equal((1015, 900ul), (use.action, use.data_One));
        }
    }
}
