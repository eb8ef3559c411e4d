using System.IO;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The abyss box window (GUIType.ABYSSBOX) opened from its view as the main screen's AbyssBoxPrompt does: it shows the box
/// the server's message names (name, place, rewards, countdown) and its GO button walks the player to the box and closes;
/// opened again (UIMng reuses the closed window), its countdown still follows the server's box broadcast.
/// </summary>
[Collection("Engine")]
public class AbyssBoxWindowTests
{
    const string Wnd = "GameCenter/UIRoot/ABYSSBOX/";

    [Fact]
    public void AbyssBoxWindowShowsTheServersBoxAndGoWalksToIt()
    {
        GameCenter.abyssBoxMng = null;
        using (Wire wire = JobTests.Enter(c => { c.InitSceneItemDisRefTable(); c.InitAbyssBoxRefTable(); c.InitEquipmentRefTable(); },
            "SceneItemDisConfig", "SceneItemDisRefTable", "{\"id\":7,\"sceneId\":300,\"disCoordinateList\":[10,5,-3]}",
            "abyssboxconfig", "AbyssBoxRefTable", "{\"id\":1,\"sceneId\":300,\"name\":\"box\",\"rewardList\":[1001]}",
            "ItemConfig", "EquipmentRefTable", "{\"id\":1001,\"item_res\":\"potion\",\"max\":99,\"family\":6}"))
        {
            try
            {
                Wire.Views("UI/ABYSSBOX", "GUI/Item_icon/Item_icon_p11");
                GameCenter.spawner = wire.Root.AddComponent<Spawner>();
                GameCenter.curGameStage = wire.Root.AddComponent<DungeonStage>();
                MainPlayer.CreateDummy(GameCenter.mainPlayerMng.MainPlayerInfo).transform.parent = wire.Root.transform;
                wire.Push(new pt_abyss_box_d198 { abyss_box_scene_item_id = 7, time = 600 });
                GameCenter.abyssBoxMng.BoxInfoTime = (int)Time.realtimeSinceStartup + 600; // as the main screen's countdown sets it

                GameCenter.uIMng.SwitchToUI(GUIType.ABYSSBOX);
                AbyssBoxWnd wnd = GameCenter.uIMng.GetGui<AbyssBoxWnd>();
                Assert.Equal(new[] { "box", "10,-3" }, new[] { wnd.Box_Name.text, wnd.Position.text });
                Assert.Equal("potion", wnd.itemGrid.GetComponentInChildren<ItemUI>().itemIcon.spriteName);
                Assert.True(wnd.DataTime.gameObject.activeSelf);
                Assert.False(wnd.FindBox.activeSelf);

                Assert.True(UIHost.Click(Wnd + "GoBtn"));
                Assert.Equal(new Vector3(10, 5, -3), Assert.Single(PathFindUtility.taskSinglePath).targetPos);
                Assert.Null(GameCenter.uIMng.GetGui<AbyssBoxWnd>());

                GameCenter.uIMng.SwitchToUI(GUIType.ABYSSBOX);
                GameCenter.abyssBoxMng.BoxInfoTime = (int)Time.realtimeSinceStartup + 120;
                wire.Push(new pt_abyss_box_d198 { abyss_box_scene_item_id = 7, time = 120 });
                Assert.Equal(GameCenter.abyssBoxMng.BoxInfoTime, wnd.DataTime.GetTargetTime());
            }
            finally
            {
                PathFindUtility.taskSinglePath.Clear();
                if (GameCenter.curMainPlayer != null) Object.DestroyImmediate(GameCenter.curMainPlayer.gameObject);
                GameCenter.curMainPlayer = null;
                GameCenter.curGameStage = null;
            }
        }
    }
}
