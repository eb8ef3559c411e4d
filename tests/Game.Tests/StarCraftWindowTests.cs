using System.IO;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The star soul window (GUIType.STARCRAFT) opened from its view as the menu's star button does: the holes StarCraftMng gets
/// from the server show the star soul inlaid in the first one with its stats, and the upgrade button asks to upgrade it;
/// the server's reply redraws it; the replace button opens the star-stone bag, whose stone replaces the one in the hole.
/// </summary>
[Collection("Engine")]
public class StarCraftWindowTests
{
    const string Wnd = "GameCenter/UIRoot/STARCRAFT/Star/";

    [Fact]
    public void StarCraftWindowShowsTheInlaidStarSoulAndUpgradeAsksTheServer()
    {
        using (Wire wire = JobTests.Enter(c => { c.InitEquipmentRefTable(); c.InitStarSoulSetRefTable(); c.InitStarSoulHolesRefTable(); },
            "ItemConfig", "EquipmentRefTable", "{\"id\":3001,\"name\":\"Orion\",\"slot\":15,\"family\":8}",
            "StarSoulSet", "StarSoulSetRefTable", "{\"id\":3001,\"lv\":2,\"isUp\":1,\"propertyList\":[{\"PropId\":1,\"PropVal\":5}]},{\"id\":3001,\"lv\":3,\"propertyList\":[{\"PropId\":1,\"PropVal\":8}]}",
            "StarSoulHoles", "StarSoulHolesRefTable", "{\"id\":2,\"words\":\"Opens at 30\"}"))
        {
            Wire.Views("UI/STARCRAFT", "GUI/Item_icon/Item_icon_p11");
            GameCenter.spawner = wire.Root.AddComponent<Spawner>(); // as GameCenter's awake state makes it
            // the holes come at login before the bag: a level 2 star soul inlaid in hole 1 (position starsoulSlot0 + 1)
            wire.Push(new pt_open_star_stone_hole_d277 { infos = { new reward_info { id = 1, stat = 1 } } });
            wire.Push(new pt_item_info_d007 { bag_lev = 1, item_list = { new item_des { id = 21, type = 3001, num = 1, pos = 10011, lev = 2 } } });
            wire.DropSent();

            // the page asks for the holes as it opens and draws the answer
            GameCenter.uIMng.SwitchToUI(GUIType.STARCRAFT, GUIType.MENU);
            JobTests.Request<pt_action_d002>(wire, p => p.action == 133);
            wire.Push(new pt_open_star_stone_hole_d277 { infos = { new reward_info { id = 1, stat = 1 } } });
            starCraftSubWnd star = (starCraftSubWnd)GameCenter.uIMng.GetGui<GUIBase>().subWndArray[0];
            Assert.True(star.rightSidePanel.activeSelf);
            Assert.Equal("Orion", star.starCraftShowItemNameLabel.text);
            Assert.Equal("2", star.starCraftShowLevelLabel.text);
            Assert.Equal("Opens at 30", star.unLockNextHoleTipLabel.text);
            Assert.Equal("+5", star.basePropUIGrid.GetChildList()[0].GetComponent<starCraftPropItem>().propertyValueLabel.text);
            PropUpUI up = star.upGradeUIGrid.GetChildList()[0].GetComponent<PropUpUI>();
            Assert.Equal("5>8", up.proDesBefore.text + ">" + up.proDesAfter.text);

            Assert.True(UIHost.Click(Wnd + "Right/UpBtn"));
            Assert.Equal(21ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == 130).data);
            Assert.True(star.StarCraftUpgradeEffect.activeSelf);
            // the reply (after the bag's level 3 soul) redraws it at its top level: no upgrade button any more
            wire.Push(new pt_item_info_d007 { bag_lev = 1, item_list = { new item_des { id = 21, type = 3001, num = 1, pos = 10011, lev = 3 },
                new item_des { id = 22, type = 3001, num = 1, pos = 10101, lev = 2 } } });
            wire.Push(new pt_star_stone_up_result_d278 { id = 21, lev = 3 });
            Assert.Equal("3", star.starCraftShowLevelLabel.text);
            Assert.False(star.starCraftUpgradeButton.gameObject.activeSelf);

            // the bag holds the stone past the holes; picking it asks to replace hole 1's stone with it
            Assert.True(UIHost.Click(Wnd + "Right/ReplaceBtn"));
            EngineHost.RunFrame(0.033f); // the bag's item cells bind their click as they start
            Assert.True(UIHost.Click(Wnd + "Bag/Grid/UIItemWidget_"));
            pt_action_two_int_d012 swap = JobTests.Request<pt_action_two_int_d012>(wire, p => p.action == 132);
            Assert.Equal("22 1", swap.data_One + " " + swap.data_Two);
            Assert.False(star.starCraftBagPanel.activeSelf);
            wire.Push(new pt_item_chg_d008 { item_list = { new item_des { id = 22, type = 3001, num = 1, pos = 10011, lev = 2 },
                new item_des { id = 21, type = 3001, num = 1, pos = 10101, lev = 3 } } });
            wire.Push(new pt_star_stone_embed_result_d279 { action = 2 });
            Assert.Equal("2", star.starCraftShowLevelLabel.text);

            GameCenter.uIMng.HideGUI(GUIType.STARCRAFT);
            Assert.False(star.gameObject.activeInHierarchy);
        }
    }
}
