using System.IO;
using System.Linq;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The bag window (GUIType.BACKPACK) opened from its view as the main screen's bag button does: the grid shows the items
/// InventoryMng holds by their bag position, the arrange button asks the server to sort, and the sorted bag it sends back redraws the grid;
/// a cell opens the item's tooltip (ItemUI -> ToolTipMng), whose use button uses one of the stack.
/// </summary>
[Collection("Engine")]
public class BagWindowTests
{
    [Fact]
    public void BagWindowShowsTheBagByPositionAndArrangeAsksTheServerAndRedraws()
    {
        using (Wire wire = JobTests.Enter(c => { c.InitEquipmentRefTable(); c.InitParaRefTable(); },
            "ItemConfig", "EquipmentRefTable", "{\"id\":1001,\"item_res\":\"potion\",\"max\":99,\"family\":6},{\"id\":1002,\"item_res\":\"box\",\"max\":1,\"family\":7}",
            "paraConfig", "ParaConfigRefTable", "{\"id\":2,\"val\":3,\"des\":\"a\"},{\"id\":3,\"val\":1,\"des\":\"b\"}"))
        {
            Wire.Views("UI/BACKPACK", "GUI/Item_icon/Item_icon_p11", "GUI/Tooltip/Equipment_tooltip");
            GameCenter.spawner = wire.Root.AddComponent<Spawner>(); // as GameCenter's awake state makes it
            // bag level 1: 1 * 1 + 3 = 4 cells
            wire.Push(new pt_item_info_d007 { bag_lev = 1, item_list = { new item_des { id = 11, type = 1002, num = 1, pos = 2 }, new item_des { id = 12, type = 1001, num = 5, pos = 1 } } });

            GameCenter.uIMng.SwitchToUI(GUIType.BACKPACK);
            JobTests.Request<pt_action_d002>(wire, p => p.action == 1223);
            ItemUIContainer items = GameCenter.uIMng.GetGui<BackPackMainWnd>().subWndArray[0].GetComponent<BackPackWnd>().itemUIContainer;
            System.Func<string[]> slots = () => items.girdDic.OrderBy(s => s.Key).Select(s => s.Value.itemIcon.gameObject.activeSelf ? s.Value.itemIcon.spriteName : "").ToArray();
            Assert.Equal(new[] { "potion", "box", "", "" }, slots());
            Assert.EndsWith("5", items.girdDic[0].itemCount.text);
            Assert.False(items.girdDic[0].itemName.gameObject.activeSelf); // the cell's name shows only where a window asks (ShowName)
            Assert.False(items.girdDic[1].itemCount.gameObject.activeSelf);

            Assert.True(UIHost.Click("GameCenter/UIRoot/BACKPACK/Bag/ArrangeBtn"));
            JobTests.Request<pt_action_d002>(wire, p => p.action == 1010);
            wire.Push(new pt_item_info_d007 { bag_lev = 2, item_list = { new item_des { id = 11, type = 1002, num = 1, pos = 1 }, new item_des { id = 12, type = 1001, num = 5, pos = 2 } } });
            Assert.Equal(new[] { "box", "potion", "", "", "" }, slots());

            // the potions' cell opens the tooltip beside it; its use button uses one, and the server's change redraws the count
            Assert.True(UIHost.Click(items.girdDic[1].gameObject));
            Assert.True(UIHost.Click("GameCenter/UIRoot/BACKPACK/Bag/Items/Equipment_tooltip(Clone)/LeftButton"));
            pt_action_two_int_d012 use = JobTests.Request<pt_action_two_int_d012>(wire, p => p.action == 1015);
            Assert.Equal(new ulong[] { 12, 1 }, new[] { use.data_One, use.data_Two });
            wire.Push(new pt_item_chg_d008 { item_list = { new item_des { id = 12, type = 1001, num = 4, pos = 2 } } });
            Assert.EndsWith("4", items.girdDic[1].itemCount.text);
        }
    }
}
