using System.IO;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The revive window (GUIType.DEADWND, RebornWnd) opened as the main player dies: it shows the cost and count of today's
/// revives the server sends, its on-the-spot revive asks the server, and the server's revive closes it.
/// </summary>
[Collection("Engine")]
public class DeadWindowTests
{
    [Fact]
    public void DyingOpensTheReviveWindowWithTodaysCostAndItsReviveAsksTheServerWhoseAnswerClosesIt()
    {
        LimboMng limbo = GameCenter.limboMng;
        using (Wire wire = JobTests.Enter(c => { c.InitSceneRefTable(); c.InitParaRefTable(); },
            "SceneConfig", "SceneRefTable", "{\"id\":1,\"sort\":\"DUNGEONS\"}",
            "paraConfig", "ParaConfigRefTable", "{\"id\":501,\"val\":10},{\"id\":502,\"val\":5}"))
        {
            try
            {
                Wire.Views("UI/DEADWND");
                GameCenter.limboMng = LimboMng.CreateNew();
                wire.Push(new pt_req_load_scene_b104 { scene = 1 });
                GameCenter.curGameStage = wire.Root.AddComponent<DungeonStage>();
                GameCenter.curGameStage.sceneMng = GameCenter.sceneMng = SceneMng.CreateNew();
                MainPlayerInfo info = GameCenter.mainPlayerMng.MainPlayerInfo;
                info.ChangeValue(new property { sort = (uint)AttrType.basic, type = (uint)ActorBaseTag.CurHP, data = 100 });
                info.ChangeValue(new property { sort = (uint)AttrType.basic, type = (uint)ActorBaseTag.BindDiamond, data = 20 });
                MainPlayer.CreateDummy(info).transform.parent = wire.Root.transform;
                wire.DropSent();

                // the server's HP message kills the main player; the window asks for today's revives, 2 of them cost 10 + 5 * 2
                wire.Push(new pt_update_base_d01d { uid = 1000, property_list = { new property { sort = (uint)AttrType.basic, type = (uint)ActorBaseTag.CurHP, data = 0 } } });
                RebornWnd wnd = GameCenter.uIMng.GetGui<RebornWnd>();
                Assert.True(wnd.IsOpen);
                JobTests.Request<pt_action_d002>(wire, p => p.action == (int)RebornAction.GETREBORNTIMES);
                wire.Push(new pt_revive_times_d207 { times = 2 });
                Assert.Equal(new[] { "[b]20", "[b]2" }, new[] { wnd.costNum.text, wnd.rebornTimesLab.text });
                Assert.False(wnd.rebornType[1].activeSelf); // no current-map revive in a dungeon
                Assert.True(wnd.costObj.activeSelf && wnd.rebornBtnLab.applyGradient && wnd.hasMethod.activeSelf); // 20 bound diamonds are enough

                Assert.True(UIHost.Click("GameCenter/UIRoot/DEADWND/All/Type3/Point"));
                Assert.Equal(3ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == (int)RebornAction.ASKREBORN).data);
                wire.Push(new pt_revive_d205 { type = 3 });
                Assert.False(wnd.IsOpen);
            }
            finally
            {
                GameCenter.curGameStage = null;
                GameCenter.limboMng = limbo;
            }
        }
    }
}
