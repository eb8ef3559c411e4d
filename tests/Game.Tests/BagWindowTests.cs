using System.IO;
using System.Linq;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The bag window (GUIType.BACKPACK) opened from its view as the main screen's bag button does: the grid shows the items
/// InventoryMng holds by their bag position, the arrange button asks the server to sort, and the sorted bag it sends back redraws the grid;
/// a cell opens the item's tooltip (ItemUI -> ToolTipMng), whose use button uses one of the stack; its other buttons use the stack,
/// sell it, add bag cells with the bag cards (item 1831), equip a magic stone, and hand the item to the market's shelving box
/// or to the merging page; on the warehouse page the tooltip's one button stores a bag item and takes a stored one out.
/// </summary>
[Collection("Engine")]
public class BagWindowTests
{
    [Fact]
    public void BagWindowShowsTheBagByPositionAndArrangeAsksTheServerAndRedraws()
    {
        using (Wire wire = JobTests.Enter(c => { c.InitEquipmentRefTable(); c.InitParaRefTable(); },
            "ItemConfig", "EquipmentRefTable", "{\"id\":1001,\"item_res\":\"potion\",\"max\":99,\"family\":6,\"multi_open\":1,\"business\":1,\"market\":1},{\"id\":1002,\"item_res\":\"box\",\"max\":1,\"family\":7,\"openConsume\":1001}," +
            "{\"id\":1831,\"item_res\":\"card\",\"max\":99,\"family\":6},{\"id\":1003,\"item_res\":\"stone\",\"max\":1,\"family\":20}",
            "paraConfig", "ParaConfigRefTable", "{\"id\":2,\"val\":3,\"des\":\"a\"},{\"id\":3,\"val\":1,\"des\":\"b\"},{\"id\":13,\"val\":10,\"des\":\"c\"},{\"id\":14,\"val\":5,\"des\":\"d\"}"))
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
            wire.Push(new pt_item_info_d007 { bag_lev = 2, item_list = { new item_des { id = 11, type = 1002, num = 1, pos = 1 }, new item_des { id = 12, type = 1001, num = 5, pos = 2 },
                new item_des { id = 13, type = 1831, num = 3, pos = 3 }, new item_des { id = 14, type = 1003, num = 1, pos = 4 } } });
            Assert.Equal(new[] { "box", "potion", "card", "stone", "" }, slots());

            // the potions' cell opens the tooltip beside it; its use button uses one, and the server's change redraws the count
            Assert.True(UIHost.Click(items.girdDic[1].gameObject));
            Assert.True(UIHost.Click("GameCenter/UIRoot/BACKPACK/Bag/Items/Equipment_tooltip(Clone)/LeftButton"));
            pt_action_two_int_d012 use = JobTests.Request<pt_action_two_int_d012>(wire, p => p.action == 1015);
            Assert.Equal(new ulong[] { 12, 1 }, new[] { use.data_One, use.data_Two });
            wire.Push(new pt_item_chg_d008 { item_list = { new item_des { id = 12, type = 1001, num = 4, pos = 2 } } });
            Assert.EndsWith("4", items.girdDic[1].itemCount.text);

            // the other buttons, each on a new tooltip:
            // the stack's use-all and sell (its 4th button); the bag cards add cells for 2 of them ((2 * para 14 + para 13) / 10);
            // the magic stone equips by its item id
            System.Func<int, EquipmentTooltip> tip = i => { Assert.True(UIHost.Click(items.girdDic[i].gameObject)); return Object.FindObjectOfType<EquipmentTooltip>(); };
            Assert.True(UIHost.Click(tip(1).middleButton));
            Assert.Equal(4ul, JobTests.Request<pt_action_two_int_d012>(wire, p => p.action == 1015 && p.data_One == 12).data_Two);
            Assert.True(UIHost.Click(tip(1).theFivethBtn));
            Assert.Equal(4ul, JobTests.Request<pt_action_two_int_d012>(wire, p => p.action == 1007 && p.data_One == 12).data_Two);
            Assert.True(UIHost.Click(tip(2).leftButton));
            Assert.Equal(2ul, JobTests.Request<pt_action_two_int_d012>(wire, p => p.action == 1015).data_Two);
            Assert.True(UIHost.Click(tip(3).leftButton));
            Assert.Equal(1003ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == (int)ActionType.EOUIP_MAGIC_STONE).data);

            // the market button opens the market and hands it the stack (AuctionSubWnd's shelving box), the box's merge button the merging page
            EquipmentInfo shelved = null, merged = null;
            GameCenter.marketMng.OnSelectMarketEvent += x => shelved = x;
            GameCenter.inventoryMng.OnSelectItem += x => merged = x;
            Assert.True(UIHost.Click(tip(1).rightButton));
            Assert.Equal((GUIType.MARKETWND, 12), (GameCenter.uIMng.CurOpenType, shelved.InstanceID));
            GameCenter.uIMng.SwitchToUI(GUIType.BACKPACK);
            Assert.True(UIHost.Click(tip(0).middleButton));
            Assert.Equal((GUIType.COMPOUND, 11), (GameCenter.uIMng.CurOpenType, merged.InstanceID));

            // the warehouse page (2 cells at level 2, one stored item): a bag item's one button stores it, a stored one's takes it out
            GameCenter.uIMng.SwitchToUI(GUIType.BACKPACK, SubGUIType.WAREHOUSE);
            wire.Push(new pt_store_house_info_d602 { expand_lv = 2, item_list = { new item_des { id = 21, type = 1002, num = 1, pos = 1 } } });
            WarehouseWnd warehouse = GameCenter.uIMng.GetGui<BackPackMainWnd>().GetComponentInChildren<WarehouseWnd>();
            items = warehouse.itemUIContainer;
            EquipmentTooltip store = tip(1);
            Assert.Equal(new[] { true, false, false, false }, new[] { store.leftButton, store.middleButton, store.rightButton, store.theFivethBtn }.Select(b => b.activeSelf));
            Assert.True(UIHost.Click(store.leftButton));
            Assert.Equal(12ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == 10000).data);
            items = warehouse.warehouseContainer;
            Assert.True(UIHost.Click(tip(0).leftButton));
            Assert.Equal(21ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == 10001).data);
        }
    }
}
