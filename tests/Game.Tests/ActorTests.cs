/*
 * Checks actors against server messages and frame steps. A helper loads the scene, installs a
 * stage and makes the main player; the other helpers place monsters or fill the scene from an add
 * message. Each test then pushes messages, steps frames until a condition holds, and asserts
 * positions, targets, HP, buffs and deaths. Player replaces the shared statics GameCenter.limboMng
 * and curGameStage, so every test saves the old limbo manager first, then restores it and clears
 * the stage in its finally.
 */
using System.Collections.Generic;
using System.Linq;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The actors as the program makes them: the main player the play stage creates (MainPlayer.CreateDummy) walking by
/// command and fighting by itself, and the monsters and players the server puts into the scene (SceneMng).
/// </summary>
[Collection("Engine")]
public class ActorTests
{
    /// <summary>The scene loaded at (x, z) (b104 as the server sends it), a stage (a dungeon stage with the scene manager when play),
    /// and the main player (100 HP) made as PlayGameStage.Start makes it</summary>
    static MainPlayer Player(Wire wire, float x, float z, bool play = false)
    {
        // Replaced here; the calling test restores the one it saved.
        GameCenter.limboMng = LimboMng.CreateNew();
        // The scene load sets the start position, and the first test reads it back as (x, 0, z).
        wire.Push(new pt_req_load_scene_b104 { scene = 1, x = x, z = z });
        // Only a play stage gets a scene manager; the last two tests, which read the scene
        // manager's infos, pass play.
        GameCenter.curGameStage = play ? wire.Root.AddComponent<DungeonStage>() : wire.Root.AddComponent<GameStage>();
        if (play) GameCenter.curGameStage.sceneMng = GameCenter.sceneMng = SceneMng.CreateNew();
        MainPlayerInfo info = GameCenter.mainPlayerMng.MainPlayerInfo;
        // HP is set before the player is made; later HP diffs start from this 100, so 100 to 60
        // gives -40.
        info.ChangeValue(new property { sort = (uint)AttrType.basic, type = (uint)ActorBaseTag.CurHP, data = 100 });
        MainPlayer player = MainPlayer.CreateDummy(info);
        player.transform.parent = wire.Root.transform;
        wire.DropSent();
        return player;
    }

    /// <summary>
    /// Distance on the ground plane. Both heights are zeroed on the struct copies, so the caller's
    /// vectors keep theirs; (0,5,0) to (3,0,4) gives 5.
    /// </summary>
    static float Flat(Vector3 a, Vector3 b)
    {
        a.y = b.y = 0;
        return (a - b).magnitude;
    }

    [Fact]
    public void CommandedMovesWalkTheMainPlayerOverFramesOnceEachTheServerHearsWayAndStopAndItWearsItsTitle()
    {
        LimboMng limbo = GameCenter.limboMng;
        using (Wire wire = JobTests.Enter(c => c.InitTitleRefTable(), "titles", "TitlesRefTable", "{\"id\":11,\"isShowTitle\":1}"))
        {
            try
            {
                MainPlayer player = Player(wire, 2, 3);
                Assert.Equal(new Vector3(2, 0, 3), player.transform.position);
                int starts = 0;
                // Counts only start events whose flag is true, one per walk.
                player.OnMoveStart += moving => starts += moving ? 1 : 0;
                // A maxDistance of 0 walks all the way to the destination.
                player.commandMng.PushCommand(new Command_MoveTo { destPos = new Vector3(2, 0, 13), maxDistance = 0 });
                Wire.Frame();
                // The first move message is the path move, with the destination as its first
                // point.
                pt_scene_move_c001 way = JobTests.Request<pt_scene_move_c001>(wire, p => true);
                Assert.Equal(1, way.is_path_move);
                Assert.Equal(new[] { 2f, 13f }, new[] { way.point_list[0].x, way.point_list[0].z });
                Assert.True(player.IsMoving);
                // After one frame the player is only just past its start z of 3 and is still
                // moving.
                Assert.Equal(3.132f, player.transform.position.z, 3);

                // Steps frames until the command queue empties, which happens once the walk
                // arrives.
                Wire.Until(() => !player.commandMng.HasCommand());
                Assert.Equal(new Vector3(2, 0, 13), player.transform.position);
                // The sector's c and r follow the final x and z, 2 and 13.
                Assert.Equal(new[] { 2, 13 }, new[] { player.curSector.c, player.curSector.r });
                Assert.False(player.IsMoving);
                // Arrival sends a second move message, with is_path_move 0 and the final point.
                pt_scene_move_c001 stop = JobTests.Request<pt_scene_move_c001>(wire, p => true);
                Assert.Equal(0, stop.is_path_move);
                Assert.Equal(new[] { 2f, 13f }, new[] { stop.point_list[0].x, stop.point_list[0].z });

                // a task step stops 0.9 short of its target, on a slant
                Vector3 dest = new Vector3(9.3f, 0, 20.7f);
                player.commandMng.PushCommand(new Command_MoveTo { destPos = dest, maxDistance = 0.9f });
                Wire.Until(() => !player.commandMng.HasCommand());
                // Measured on the ground plane, the walk ends 0.9 from the slanted destination.
                Assert.Equal(0.9f, Flat(player.transform.position, dest), 3);
                // Two commanded walks give two starts.
                Assert.Equal(2, starts);

                wire.Push(new pt_use_someone_title_e10c { title = 11 });
                // Title 11 is found in the titles table and becomes the current one.
                Assert.Equal(11, GameCenter.titleMng.CurUseTitle.ID);
            }
            finally
            {
                GameCenter.curGameStage = null;
                GameCenter.limboMng = limbo;
            }
        }
    }

    [Fact]
    public void AutoFightTargetsTheNearestLiveMonsterWalksIntoRangeTakesTheNextWhenItDiesAndStops()
    {
        LimboMng limbo = GameCenter.limboMng;
        using (Wire wire = JobTests.Enter())
        {
            try
            {
                // Attack distance 2.5 for player config 1; the player stops 2 from its target,
                // inside that range.
                ConfigMng.Instance.GetPlayerConfig(1).atk_dis = 2.5f;
                MainPlayer player = Player(wire, 0, 0);
                // From the origin, the dead mob at (1,0,1) is nearest at about 1.41, then near at
                // 8 and far at about 12.73. Killing the first leaves near as the nearest live one.
                Monster dead = Mob(wire, 1, new Vector3(1, 0, 1)), near = Mob(wire, 2, new Vector3(0, 0, 8)), far = Mob(wire, 3, new Vector3(-9, 0, 9));
                dead.Dead(false, false);

                player.GoAutoFight();
                // Auto fight changes the state at once; the target is only chosen on the next
                // frame.
                Assert.Equal(MainPlayer.EventType.AI_FIGHT, player.CurFSMState);
                Wire.Frame();
                Assert.Same(near, player.CurTarget);
                Wire.Until(() => !player.IsMoving && !player.commandMng.HasCommand());
                Assert.Equal(2f, Flat(player.transform.position, near.transform.position), 3);

                // When the target dies, the next frame picks the remaining live mob, far, and
                // starts walking to it.
                near.Dead(true, true);
                Wire.Frame();
                Assert.Same(far, player.CurTarget);
                Assert.True(player.IsMoving);

                // Stopping returns the state to NORMAL and drops both the walk and any queued
                // commands.
                player.StopCurAction();
                Assert.Equal(MainPlayer.EventType.NORMAL, player.CurFSMState);
                Assert.False(player.IsMoving || player.commandMng.HasCommand());
            }
            finally
            {
                GameCenter.curGameStage = null;
                GameCenter.limboMng = limbo;
            }
        }
    }

    /// <summary>A monster actor standing at pos in the stage</summary>
    static Monster Mob(Wire wire, ulong id, Vector3 pos)
    {
        GameObject obj = new GameObject("mob" + id);
        obj.transform.parent = wire.Root.transform;
        obj.transform.position = pos;
        Monster mob = obj.AddComponent<Monster>();
        mob.id = id;
        // Registered with the stage, where auto fight found its targets in the test above.
        GameCenter.curGameStage.AddObject(mob);
        return mob;
    }

    /// <summary>The scene the server fills: the wolf (40 of 100 HP) and a dead monster, the main player and another player</summary>
    static void Fill(Wire wire)
    {
        pt_scene_add_c002 add = new pt_scene_add_c002();
        // The wolf stands at (3,1,4) with 40 of 100 HP; Bones arrives with hp 0 and is dead once
        // added.
        add.monsters.Add(new scene_monster { mid = 5, type = 9, x = 3, y = 1, z = 4, camp = 2, name = "Wolf", max_hp = 100, hp = 40, level = 7 });
        add.monsters.Add(new scene_monster { mid = 6, type = 9, name = "Bones", max_hp = 100, hp = 0, level = 7 });
        // pid 1000 is the main player: the stage returns it for this id, and the scene manager
        // keeps no other-player info for it.
        add.plys.Add(new scene_ply { pid = 1000, name = "Me" });
        // A team_id makes IsInTeam true for this player.
        add.plys.Add(new scene_ply { pid = 77, name = "Other", level = 30, x = 6, z = 8, camp = 1, team_id = 3, max_hp = 800, hp = 500 });
        wire.Push(add);
    }

    [Fact]
    public void ThePlayStageHoldsTheSceneFlyPointsAndTheMonstersPlayersAndDropsTheServerAddsAsActorsUntilTheyLeaveOrTheStageDoes()
    {
        LimboMng limbo = GameCenter.limboMng;
        int mobLists = 0;
        var left = new List<ulong>();
        System.Action count = () => mobLists++;
        System.Action<ObjectType, ulong> leave = (t, id) => left.Add(id);
        // These are static events, so both handlers are removed in the finally to keep them from
        // outliving the test.
        SceneMng.OnMobInfoListUpdate += count;
        SceneMng.OnDelInterObj += leave;
        using (Wire wire = JobTests.Enter(c => { c.InitFlyPointRefTable(); c.InitNPCRefTable(); c.InitNPCAIRefTable(); c.InitNPCTypeRefTable(); },
            "FlyPointConfig", "FlyPointRefTable", "{\"id\":3,\"scene\":1,\"sceneVector\":{\"x\":5,\"y\":0,\"z\":9}},{\"id\":4,\"scene\":2}",
            "SceneNPCConfig", "SceneNPCRefTable", "{\"id\":9,\"sceneVector\":{\"x\":2,\"y\":0,\"z\":3}}", "NPCAIConfig", "NPCAIRefTable", "{\"id\":9,\"npcId\":9,\"scene\":1}",
            "NpcType", "NPCTypeRefTable", "{\"id\":9,\"talk\":\"Hi\",\"function1Level\":5}"))
        {
            try
            {
                MainPlayer me = Player(wire, 0, 0, true);
                Wire.Frame();
                GameStage stage = GameCenter.curGameStage;
                // Only fly point 3 belongs to scene 1; point 4 of scene 2 is left out, so Single
                // finds exactly one.
                FlyPoint fly = GameStageUtility.GetFlypoints(stage).Single();
                Assert.Equal(3, fly.RefData.id);
                Assert.Equal(new Vector3(5, 0, 9), fly.transform.position);
                wire.Push(new pt_task_list_d013()); // the task list places the scene's NPCs (TaskMng)
                // NPC 9 stands at its scene vector (2,0,3), and its talk and function level come
                // from the NPC type row.
                Assert.Equal(new Vector3(2, 0, 3), GameStageUtility.GetNPC(stage, 9).transform.position);
                NPCInfo smith = GameCenter.sceneMng.GetNPCInfo(9);
                Assert.True(smith.Talk == "Hi" && smith.FunctionOneLevel == 5);

                Fill(wire);
                Monster wolf = stage.GetObject(ObjectType.MOB, 5) as Monster;
                MonsterInfo info = GameCenter.sceneMng.GetMobInfo(5);
                // The actor holds the very info object the scene manager keeps.
                Assert.Same(info, wolf.actorInfo);
                Assert.Equal(new Vector3(3, 1, 4), wolf.transform.position);
                Assert.Equal(new[] { 40, 100, 2, 7 }, new[] { info.CurHP, info.MaxHP, info.Camp, info.Level });
                Assert.Equal("Wolf", info.Name);
                Assert.False(wolf.isDead);
                Assert.True(((Monster)stage.GetObject(ObjectType.MOB, 6)).isDead);
                OtherPlayer other = GameStageUtility.GetOtherPlayer(stage, 77);
                Assert.Same(GameCenter.sceneMng.GetOPCInfo(77), other.actorInfo);
                Assert.Equal(new[] { 500, 800, 1, 30 }, new[] { other.actorInfo.CurHP, other.actorInfo.MaxHP, other.Camp, other.Level });
                Assert.Equal(new Vector3(6, 0, 8), other.transform.position);
                Assert.True(GameCenter.sceneMng.GetOPCInfo(77).IsInTeam);
                Assert.Null(GameCenter.sceneMng.GetOPCInfo(1000));
                Assert.Same(me, stage.GetObject(ObjectType.Player, 1000));
                // The add message raised the mob list update once for both monsters.
                Assert.Equal(1, mobLists);

                // the wolf sent again keeps its info and actor, with the new HP and place
                wire.Push(new pt_scene_add_c002 { monsters = { new scene_monster { mid = 5, type = 9, x = 1, z = 1, max_hp = 100, hp = 90 } } });
                // A known mid updates the existing info and actor in place.
                Assert.Same(info, GameCenter.sceneMng.GetMobInfo(5));
                Assert.Same(wolf, stage.GetObject(ObjectType.MOB, 5));
                Assert.Equal(new Vector3(1, 0, 1), wolf.transform.position);
                Assert.Equal(90, info.CurHP);

                wire.Push(new pt_scene_drop_c011 { drops = { new drop_des { id = 9, owner = 1000, x = 2, z = 3 } } });
                Assert.Equal(new Vector3(2, 0, 3), GameStageUtility.GetDropItem(stage, 9).transform.position);

                wire.Push(new pt_scene_dec_c003 { obj_sort = (byte)ObjectType.MOB, oid = 5 });
                Assert.Null(GameCenter.sceneMng.GetMobInfo(5));
                // Unity's == is true for a destroyed object, so this checks that the actor was
                // destroyed.
                Assert.True(wolf == null);
                Assert.Null(stage.GetObject(ObjectType.MOB, 5));
                Assert.NotNull(GameStageUtility.GetOtherPlayer(stage, 77));
                // Only the wolf's removal raised the delete event.
                Assert.Equal(new ulong[] { 5 }, left.ToArray());

                // leaving the stage takes its objects, not the main player
                stage.UnRegistAll();
                Wire.Frame();
                Assert.True(other == null && fly == null);
                // The main player outlives the stage's teardown, while the other player and the
                // fly point are gone.
                Assert.False(me == null);
            }
            finally
            {
                SceneMng.OnMobInfoListUpdate -= count;
                SceneMng.OnDelInterObj -= leave;
                GameCenter.curGameStage = null;
                GameCenter.limboMng = limbo;
            }
        }
    }

    [Fact]
    public void ServerMessagesWalkTheOtherPlayerPutAndTakeBuffsAndSetHpSoActorsAndTheMainPlayerDieAndRevive()
    {
        LimboMng limbo = GameCenter.limboMng;
        using (Wire wire = JobTests.Enter(c => c.InitSkillBuffRefTable(), "skillBuff", "SkillBuffRefTable", "{\"id\":301,\"name\":\"Bleed\",\"clientShow\":true}"))
        {
            try
            {
                MainPlayer me = Player(wire, 0, 0, true);
                Fill(wire);
                GameStage stage = GameCenter.curGameStage;
                Monster wolf = stage.GetObject(ObjectType.MOB, 5) as Monster;
                OtherPlayer other = GameStageUtility.GetOtherPlayer(stage, 77);

                pt_scene_move_c001 move = new pt_scene_move_c001 { oid = 77, obj_sort = (byte)ObjectType.Player, is_path_move = 1 };
                move.point_list.Add(new point3 { x = 6, z = 12 });
                wire.Push(move);
                Assert.True(other.IsMoving);
                // The path move from z 8 to 12 starts on this push, and z has moved only a little.
                Assert.InRange(other.transform.position.z, 8.1f, 8.2f);
                Wire.Until(() => !other.IsMoving);
                Assert.Equal(new Vector3(6, 0, 12), other.transform.position);
                // Without the path flag, the move places the player at once and turns it to dir
                // 90.
                move = new pt_scene_move_c001 { oid = 77, obj_sort = (byte)ObjectType.Player, dir = 90 };
                move.point_list.Add(new point3 { x = 7, z = 12 });
                wire.Push(move);
                Assert.Equal(new Vector3(7, 0, 12), other.transform.position);
                Assert.Equal(90f, other.transform.localEulerAngles.y, 3);

                var buffs = new List<string>();
                // Logs each buff change as the id followed by + when added and - when removed.
                wolf.actorInfo.OnBuffUpdate += (id, add) => buffs.Add(id + (add ? "+" : "-"));
                // Buff 301 with 2 stacks and 30 seconds, cast by object 1000, which is the main
                // player and so becomes the buff's User.
                wire.Push(new pt_scene_chg_buff_c008 { oid = 5, obj_sort = (byte)ObjectType.MOB, buff_type = 301, count = 2, rest_time = 30, user_id = 1000, user_sort = (byte)ObjectType.Player });
                BuffInfo buff = wolf.actorInfo.GetBuffInfo(301);
                Assert.Equal(2, buff.Count);
                Assert.True(buff.Name == "Bleed" && buff.ClientShow);
                // A range, since the rest time counts down from when the buff arrived.
                Assert.InRange(buff.RestSeconds, 29, 30);
                Assert.Same(me, buff.User);
                wire.Push(new pt_scene_remove_buff_c009 { oid = 5, obj_sort = (byte)ObjectType.MOB, buff_type = 301 });
                Assert.Null(wolf.actorInfo.GetBuffInfo(301));
                Assert.Equal(new[] { "301+", "301-" }, buffs.ToArray());

                int deaths = 0;
                wolf.OnDeadEvent += a => deaths++;
                // target_hp sets the wolf's HP to 25, and it stays alive.
                wire.Push(new pt_scene_skill_effect_c006 { oid = 1000, obj_sort = (byte)ObjectType.Player, target_id = 5, target_sort = (byte)ObjectType.MOB, damage = 15, target_hp = 25 });
                Assert.Equal(25, wolf.actorInfo.CurHP);
                Assert.False(wolf.isDead);
                // target_hp 0 kills it and raises the dead event once.
                wire.Push(new pt_scene_skill_effect_c006 { oid = 1000, obj_sort = (byte)ObjectType.Player, target_id = 5, target_sort = (byte)ObjectType.MOB, damage = 25, target_hp = 0 });
                Assert.True(wolf.isDead && !wolf.actorInfo.IsAlive);
                Assert.Equal(1, deaths);

                // player properties (d01d): another player's HP limit and HP, then the main player's HP
                wire.Push(Props(77, ActorPropertyTag.HPLIMIT, 900, ActorBaseTag.CurHP, 0));
                Assert.Equal(new[] { 900, 0 }, new[] { other.actorInfo.MaxHP, other.actorInfo.CurHP });
                Assert.True(other.isDead);
                var hp = new List<int>();
                // Collects each HP change as a diff: 100 to 60 is -40, 60 to 0 is -60, and 0 to
                // 100 is +100.
                GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseDiffUpdate += (t, diff, init) => hp.Add(diff);
                wire.Push(Props(1000, ActorBaseTag.CurHP, 60));
                Assert.Equal(60, me.actorInfo.CurHP);
                Assert.False(me.isDead);
                // HP 0 kills the main player, and the HP 100 that follows revives it.
                wire.Push(Props(1000, ActorBaseTag.CurHP, 0));
                Assert.True(me.isDead);
                wire.Push(Props(1000, ActorBaseTag.CurHP, 100));
                Assert.False(me.isDead);
                Assert.Equal(new[] { -40, -60, 100 }, hp.ToArray());
            }
            finally
            {
                GameCenter.curGameStage = null;
                GameCenter.limboMng = limbo;
            }
        }
    }

    /// <summary>d01d for uid: the battle property tag = value, then the basic value tag = value</summary>
    static pt_update_base_d01d Props(ulong uid, params object[] pairs)
    {
        // Arguments alternate tag and value. An ActorPropertyTag goes under attr and any other tag
        // under basic; an odd count throws IndexOutOfRangeException at pairs[i + 1].
        pt_update_base_d01d msg = new pt_update_base_d01d { uid = uid };
        for (int i = 0; i < pairs.Length; i += 2)
        {
            uint sort = (uint)(pairs[i] is ActorPropertyTag ? AttrType.attr : AttrType.basic);
            msg.property_list.Add(new property { sort = sort, type = (uint)(int)pairs[i], data = (uint)(int)pairs[i + 1] });
        }
        return msg;
    }
}
