using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The artifact forge (GUIType.ArtifactForge, ArtifactForgeWnd) opened as the menu's artifact button does: the first type and
/// rank are chosen, a recipe row shows its materials against the bag; forging asks the server with the recipe, the reply
/// redraws the materials left, and forging again without enough says so (message 482); closed and opened again (UIMng
/// reuses the closed window), forging still asks the server.
/// </summary>
[Collection("Engine")]
public class ArtifactForgeWindowTests
{
    const string Wnd = "GameCenter/UIRoot/ArtifactForge/";

    [Fact]
    public void ARecipeShowsItsMaterialsAndForgingSpendsThem()
    {
        using (Wire wire = JobTests.Enter(c => { c.InitEquipmentRefTable(); c.InitArtifactRefTable(); c.InitParaRefTable(); },
            "paraConfig", "ParaConfigRefTable", "{\"id\":2,\"val\":30,\"des\":\"a\"},{\"id\":3,\"val\":5,\"des\":\"b\"}",
            "ItemConfig", "EquipmentRefTable", "{\"id\":5101,\"name\":\"Stone\",\"max\":999},{\"id\":5301,\"name\":\"Dawn\"}",
            "artifactForging", "ArtiFactForgRefTable", "{\"id\":1,\"toggleValue\":1,\"levelrange\":1,\"alwaysShow\":\"TRUE\",\"artifacts\":5301,\"artifactsname\":\"Dawn\","
                + "\"materialOneList\":[{\"materialOne\":5101,\"materialNum\":3}],\"materialTwoList\":[{\"materialOne\":5101,\"materialNum\":1}],\"materialThreeList\":[{\"materialOne\":5101,\"materialNum\":1}]}"))
        {
            try
            {
                Wire.Views("UI/ArtifactForge");
                MainPlayer.CreateDummy(GameCenter.mainPlayerMng.MainPlayerInfo); // the recipes are filtered by the player's profession
                wire.Push(new pt_item_info_d007 { bag_lev = 1, item_list = { new item_des { id = 42, type = 5101, num = 5, pos = 1 } } });
                GameCenter.uIMng.SwitchToUI(GUIType.ArtifactForge, GUIType.MENU);
                Wire.Frame();
                ArtifactForgeWnd wnd = GameCenter.uIMng.GetGui<ArtifactForgeWnd>();

                Assert.True(UIHost.Click(Wnd + "Items/Item(Clone)"));
                Assert.True(wnd.rightGoTwo.activeSelf);
                Assert.Equal("[b][00ff00]5[-]/3", wnd.needStuff1Num.text);

                Assert.True(UIHost.Click(Wnd + "Right/ForgeBtn"));
                Assert.Equal(1ul, JobTests.Request<pt_action_two_int_d012>(wire, p => p.action == 1340).data_One);
                wire.Push(new pt_item_chg_d008 { item_list = { new item_des { id = 42, type = 5101, num = 2, pos = 1 } } });
                wire.Push(new pt_artifact_forging_d417());
                Assert.Equal("[b][ff0000]2[-]/3", wnd.needStuff1Num.text);

                Assert.True(UIHost.Click(Wnd + "Right/ForgeBtn"));
                Assert.Equal(482, GameCenter.messageMng.PopClientMsg().messID);

                wire.Push(new pt_item_chg_d008 { item_list = { new item_des { id = 42, type = 5101, num = 5, pos = 1 } } });
                GameCenter.uIMng.HideGUI(GUIType.ArtifactForge);
                GameCenter.uIMng.SwitchToUI(GUIType.ArtifactForge);
                Assert.True(UIHost.Click(Wnd + "Right/ForgeBtn"));
                JobTests.Request<pt_action_two_int_d012>(wire, p => p.action == 1340);
            }
            finally
            {
                if (GameCenter.curMainPlayer != null) Object.DestroyImmediate(GameCenter.curMainPlayer.gameObject);
                GameCenter.curMainPlayer = null;
            }
        }
    }
}
