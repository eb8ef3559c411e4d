using System.Collections.Generic;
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
    /// <summary>The scene loaded at (x, z) (b104 as the server sends it), a stage, and the main player (100 HP) made as PlayGameStage.Start makes it</summary>
    static MainPlayer Player(Wire wire, float x, float z)
    {
        GameCenter.limboMng = LimboMng.CreateNew();
        wire.Push(new pt_req_load_scene_b104 { scene = 1, x = x, z = z });
        GameCenter.curGameStage = wire.Root.AddComponent<GameStage>();
        MainPlayerInfo info = GameCenter.mainPlayerMng.MainPlayerInfo;
        info.ChangeValue(new property { sort = (uint)AttrType.basic, type = (uint)ActorBaseTag.CurHP, data = 100 });
        MainPlayer player = MainPlayer.CreateDummy(info);
        player.transform.parent = wire.Root.transform;
        wire.DropSent();
        return player;
    }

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
                player.OnMoveStart += moving => starts += moving ? 1 : 0;
                player.commandMng.PushCommand(new Command_MoveTo { destPos = new Vector3(2, 0, 13), maxDistance = 0 });
                Wire.Frame();
                pt_scene_move_c001 way = JobTests.Request<pt_scene_move_c001>(wire, p => true);
                Assert.Equal(1, way.is_path_move);
                Assert.Equal(new[] { 2f, 13f }, new[] { way.point_list[0].x, way.point_list[0].z });
                Assert.True(player.IsMoving);
                Assert.Equal(3.132f, player.transform.position.z, 3);

                Wire.Until(() => !player.commandMng.HasCommand());
                Assert.Equal(new Vector3(2, 0, 13), player.transform.position);
                Assert.Equal(new[] { 2, 13 }, new[] { player.curSector.c, player.curSector.r });
                Assert.False(player.IsMoving);
                pt_scene_move_c001 stop = JobTests.Request<pt_scene_move_c001>(wire, p => true);
                Assert.Equal(0, stop.is_path_move);
                Assert.Equal(new[] { 2f, 13f }, new[] { stop.point_list[0].x, stop.point_list[0].z });

                // a task step stops 0.9 short of its target, on a slant
                Vector3 dest = new Vector3(9.3f, 0, 20.7f);
                player.commandMng.PushCommand(new Command_MoveTo { destPos = dest, maxDistance = 0.9f });
                Wire.Until(() => !player.commandMng.HasCommand());
                Assert.Equal(0.9f, Flat(player.transform.position, dest), 3);
                Assert.Equal(2, starts);

                wire.Push(new pt_use_someone_title_e10c { title = 11 });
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
                ConfigMng.Instance.GetPlayerConfig(1).atk_dis = 2.5f;
                MainPlayer player = Player(wire, 0, 0);
                Monster dead = Mob(wire, 1, new Vector3(1, 0, 1)), near = Mob(wire, 2, new Vector3(0, 0, 8)), far = Mob(wire, 3, new Vector3(-9, 0, 9));
                dead.Dead(false, false);

                player.GoAutoFight();
                Assert.Equal(MainPlayer.EventType.AI_FIGHT, player.CurFSMState);
                Wire.Frame();
                Assert.Same(near, player.CurTarget);
                Wire.Until(() => !player.IsMoving && !player.commandMng.HasCommand());
                Assert.Equal(2f, Flat(player.transform.position, near.transform.position), 3);

                near.Dead(true, true);
                Wire.Frame();
                Assert.Same(far, player.CurTarget);
                Assert.True(player.IsMoving);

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

    /// <summary>A monster actor standing at pos in the stage (the scene holds nothing that makes them from SceneMng's infos)</summary>
    static Monster Mob(Wire wire, ulong id, Vector3 pos)
    {
        GameObject obj = new GameObject("mob" + id);
        obj.transform.parent = wire.Root.transform;
        obj.transform.position = pos;
        Monster mob = obj.AddComponent<Monster>();
        mob.id = id;
        GameCenter.curGameStage.AddObject(mob);
        return mob;
    }

    [Fact]
    public void MonstersAndPlayersTheServerAddsKeepTheirPlaceHpCampAndLifeSkipTheMainPlayerAndLeaveByTheirType()
    {
        using (Wire wire = JobTests.Enter())
        {
            GameCenter.sceneMng = SceneMng.CreateNew();
            int mobLists = 0;
            var left = new List<ulong>();
            System.Action count = () => mobLists++;
            System.Action<ObjectType, ulong> leave = (t, id) => left.Add(id);
            SceneMng.OnMobInfoListUpdate += count;
            SceneMng.OnDelInterObj += leave;
            try
            {
                pt_scene_add_c002 add = new pt_scene_add_c002();
                add.monsters.Add(new scene_monster { mid = 5, type = 9, x = 3, y = 1, z = 4, camp = 2, name = "Wolf", max_hp = 100, hp = 40, level = 7 });
                add.monsters.Add(new scene_monster { mid = 6, type = 9, name = "Bones", max_hp = 100, hp = 0, level = 7 });
                add.plys.Add(new scene_ply { pid = 1000, name = "Me" });
                add.plys.Add(new scene_ply { pid = 77, name = "Other", level = 30, x = 6, z = 8, camp = 1, team_id = 3, max_hp = 800, hp = 500 });
                wire.Push(add);

                MonsterInfo wolf = GameCenter.sceneMng.GetMobInfo(5);
                Assert.Equal(new Vector3(3, 1, 4), wolf.ServerPos);
                Assert.Equal(new[] { 40, 100, 2, 7 }, new[] { wolf.CurHP, wolf.MaxHP, wolf.Camp, wolf.Level });
                Assert.Equal("Wolf", wolf.Name);
                Assert.True(wolf.IsAlive);
                Assert.False(GameCenter.sceneMng.GetMobInfo(6).IsAlive);
                Assert.Null(GameCenter.sceneMng.GetOPCInfo(1000));
                OtherPlayerInfo other = GameCenter.sceneMng.GetOPCInfo(77);
                Assert.Equal(new[] { 500, 800, 1, 30 }, new[] { other.CurHP, other.MaxHP, other.Camp, other.Level });
                Assert.Equal(new Vector3(6, 0, 8), other.ServerPos);
                Assert.True(other.IsInTeam && other.IsAlive);
                Assert.Equal(1, mobLists);

                wire.Push(new pt_scene_dec_c003 { obj_sort = (byte)ObjectType.MOB, oid = 5 });
                Assert.Null(GameCenter.sceneMng.GetMobInfo(5));
                Assert.NotNull(GameCenter.sceneMng.GetOPCInfo(77));
                Assert.Equal(new ulong[] { 5 }, left.ToArray());
            }
            finally
            {
                SceneMng.OnMobInfoListUpdate -= count;
                SceneMng.OnDelInterObj -= leave;
            }
        }
    }
}
