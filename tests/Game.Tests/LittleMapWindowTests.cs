using System.IO;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The little map (GUIType.LITTLEMAP, LittleMapWnd) opened from its view as MenuWnd.ReleaseMenu does, right after the play
/// stage has entered the scene: it shows the scene's name with the player's place and the line the server puts the player
/// on, lays out its map, and its lobby panel's store button opens the mall, which asks for its store; a running
/// accumulated-consume activity shows the event strip's celebration button; the open-map button opens the large map's world page,
/// whose locked place says so and whose open place flies after the cost is confirmed;
/// from level 90 the side buttons' offline button shows the hang-up panel, whose trial button (function Dragon) opens the trials.
/// </summary>
[Collection("Engine")]
public class LittleMapWindowTests
{
    [Fact]
    public void LittleMapShowsTheSceneAndLineAndItsButtonsOpenTheMallAndTheLargeMap()
    {
        LimboMng limbo = GameCenter.limboMng;
        Spawner spawner = GameCenter.spawner;
        using (Wire wire = JobTests.Enter(c => { c.InitSceneRefTable(); c.InitTaskConfigTable(); c.InitSysOpenRefTable(); c.InitLargeMapRefTable(); c.InitServerMSGRefTable(); },
            "SceneConfig", "SceneRefTable", "{\"id\":7,\"name\":\"Town\",\"sort\":\"CITY\"}",
            "taskConfig", "TaskConfigRefTable", "{\"task\":1,\"stepList\":[{\"task\":1,\"step\":2,\"sort\":1,\"name\":\"Main\"}]}",
            "sysOpen", "SysOpenRefTable", "{\"id\":1,\"sysId\":103},{\"id\":2,\"sysId\":20}",
            "bigmap", "BigMapRefTable", "{\"id\":1,\"name\":\"Town\",\"targetScene\":7},{\"id\":2,\"name\":\"Wild\",\"unlockValue\":90,\"celeportCast\":5},{\"id\":3,\"unlockValue\":91}",
            "serverMSG", "ServerMSGRefTable", "{\"id\":180,\"refData\":{\"messStr\":\"Locked\"}},{\"id\":181,\"refData\":{\"messStr\":\"#1# to #0#?\"}}"))
        {
            try
            {
                Wire.Views("UI/LITTLEMAP", "UI/MALL", "UI/LARGEMAP", "UI/TRIALS", "UI/MESSAGE");
                GameCenter.mainPlayerMng = MainPlayerMng.CreateNew(new MainPlayerInfo(new pt_usr_info_b102() { id = 1000, prof = 1, name = "Me", level = 90 }));
                GameCenter.cameraMng = wire.Root.AddComponent<CameraMng>();
                GameCenter.limboMng = LimboMng.CreateNew();
                GameCenter.spawner = wire.Root.AddComponent<Spawner>(); // as GameCenter's awake state makes it
                wire.Push(new pt_req_load_scene_b104 { scene = 7, x = 2.5f, z = 3.5f });
                GameCenter.sceneMng = SceneMng.CreateNew();
                GameCenter.curGameStage = wire.Root.AddComponent<CityStage>();
                GameCenter.curGameStage.sceneMng = GameCenter.sceneMng;
                Wire.Until(() => GameCenter.curMainPlayer != null); // the play stage makes the main player and opens the main screen

                GameCenter.uIMng.SwitchToUI(GUIType.LITTLEMAP, GUIType.NONE);
                LittleMapWnd wnd = GameCenter.uIMng.GetGui<LittleMapWnd>();
                // the task list arrives after the map is open, as the answer to d01c: the main task reached opens the mall
                // (its store button is enabled only then), and the first pass shows it on the open map
                Assert.False(UIHost.Click("GameCenter/UIRoot/LITTLEMAP/Map2/Store"));
                wire.Push(new pt_task_list_d013 { tasks = { new task_list_info { taskid = 1, taskstep = 2, state = (byte)TaskStateType.Process } } });
                Assert.Equal("[b]Town (2,3)", wnd.localPos.text);
                wire.Push(new pt_scene_branching_info_d145 { cur_branching_id = 3 });
                Assert.Equal("[b]3", wnd.localLine.text);
                // the map keeps the player's sector (2,3) in the middle of its frame; its markers are laid out 1.3 s after opening
                EngineHost.RunFrame(1.5f);
                Transform map = wnd.mapTex2D.transform.parent;
                Assert.Equal(Screen.width / 2f - 2 * 3.1415927f, map.localPosition.x, 3);
                // a monster the server adds gets its marker on the map at its sector
                wire.Push(new pt_scene_add_c002 { monsters = { new scene_monster { mid = 5, type = 9, x = 5, z = 6, max_hp = 100, hp = 100 } } });
                SmartActorMapPoint mark = map.GetComponentInChildren<SmartActorMapPoint>();
                Assert.Equal(new Vector3(5 * 3.1415927f, 6 * 3.1415927f, 0), mark.transform.localPosition);

                Assert.True(UIHost.Click("GameCenter/UIRoot/LITTLEMAP/Map2/Store"));
                JobTests.Request<pt_action_int_d003>(wire, p => p.action == 2007);
                Assert.NotNull(GameCenter.uIMng.GetGui<MainMallWnd>());
                Assert.True(wnd.IsOpen);
                GameCenter.uIMng.HideGUI(GUIType.MALL);

                Assert.False(wnd.map3.forverCelebrationBtn.activeSelf);
                wire.Push(new pt_act_accumulate_consume_d299 { start_time = 1, end_time = int.MaxValue });
                Assert.True(wnd.map3.forverCelebrationBtn.activeSelf);
                Assert.True(UIHost.Click("GameCenter/UIRoot/LITTLEMAP/OpenMapBtn"));
                // its places show the big-map rows; a place above the level says 180, an open one asks 181 and flies on yes
                Assert.Equal("Wild", GameObject.Find("GameCenter/UIRoot/LARGEMAP/World/Panel/Spot2/Name").GetComponent<UILabel>().text);
                Assert.True(UIHost.Click("GameCenter/UIRoot/LARGEMAP/World/Panel/Spot3/Btn"));
                Wire.Until(() => Label("MESSAGE/Label") == "Locked");
                Assert.True(UIHost.Click("GameCenter/UIRoot/LARGEMAP/World/Panel/Spot2/Btn"));
                Wire.Until(() => Label("MESSAGE/Label") == "5 to Wild?");
                wire.DropSent();
                Assert.True(UIHost.Click("GameCenter/UIRoot/MESSAGE/YesBtn"));
                Assert.Equal(2ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == 4221).data);
                Assert.Null(GameObject.Find("GameCenter/UIRoot/LARGEMAP/World"));
                Assert.True(UIHost.Click("GameCenter/UIRoot/LITTLEMAP/OtherBtn/OfflineBtn"));
                Assert.True(UIHost.Click("GameCenter/UIRoot/LITTLEMAP/OtherBtn/HangUp/TrialBtn"));
                Assert.NotNull(GameCenter.uIMng.GetGui<TrialFarmMainWnd>());
                GameCenter.uIMng.HideGUI(GUIType.TRIALS);
                GameCenter.uIMng.HideGUI(GUIType.LITTLEMAP);
                Assert.False(wnd.gameObject.activeSelf);
            }
            finally
            {
                GameCenter.curGameStage = null;
                GameCenter.limboMng = limbo;
                GameCenter.spawner = spawner;
                GameCenter.cameraMng = null;
            }
        }
    }

    static string Label(string path)
    {
        GameObject go = GameObject.Find("GameCenter/UIRoot/" + path);
        return go == null ? null : go.GetComponent<UILabel>().text;
    }
}
