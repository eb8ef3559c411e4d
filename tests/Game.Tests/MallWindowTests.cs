using System.IO;
using System.Linq;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The mall window (GUIType.MALL) opened from its view as the mini-map's store button does: it asks for the daily-deals store,
/// shows the goods MallMng holds for the player's profession, a good's buy dialog sends the purchase once confirmed (the good's
/// arrival shows the got-item tip), and the store the server sends back redraws the open window until it is closed.
/// </summary>
[Collection("Engine")]
public class MallWindowTests
{
    [Fact]
    public void MallShowsTheStoreAndBuyingAGoodSendsThePurchase()
    {
        using (Wire wire = JobTests.Enter(c => { Wire.Tables("serverMSG"); c.InitServerMSGRefTable(); c.InitEquipmentRefTable(); c.InitParaRefTable(); c.InitStoreCellRefTable(); c.InitMallRefTable(); },
            "ItemConfig", "EquipmentRefTable", "{\"id\":30,\"name\":\"Ticket\",\"max\":999},{\"id\":101,\"name\":\"Potion\",\"max\":99}",
            "paraConfig", "ParaConfigRefTable", "{\"id\":2,\"val\":3,\"des\":\"a\"},{\"id\":3,\"val\":1,\"des\":\"b\"}",
            "storeCell", "StoreCellRefTable", "{\"id\":501,\"itemId\":101,\"costType\":30,\"costNum\":20,\"buyLimits\":5,\"discountRate\":1000,\"authorityType\":1},{\"id\":502,\"itemId\":101,\"prof\":2,\"discountRate\":1000}",
            "store", "StoreRefTable", "{\"id\":1,\"discountLimit\":10,\"mianRes\":30}"))
        {
            Wire.Views("UI/MALL", "UI/MESSAGE");
            // 100 tickets in a bag of 4 cells
            wire.Push(new pt_item_info_d007 { bag_lev = 1, item_list = { new item_des { id = 11, type = 30, num = 100, pos = 1 } } });

            GameCenter.uIMng.SwitchToUI(GUIType.MALL);
            JobTests.Request<pt_action_int_d003>(wire, p => p.action == 2007 && p.data == (ulong)MallType.EVERYDAYLIMIT);
            pt_store_info_d033 store = new pt_store_info_d033 { store_id = 1, cell_list = { new store_cell_info { cell_id = 7, config_id = 501, buy_price = 20 }, new store_cell_info { cell_id = 8, config_id = 502 } } };
            wire.Push(store);
            NomalMallWnd normal = GameCenter.uIMng.GetGui<MainMallWnd>().normalWnd;
            NormalMallItem[] goods = normal.uiFather.GetChildList().Select(t => t.GetComponent<NormalMallItem>()).ToArray();
            Assert.Equal(new[] { "[b]Potion" }, goods.Select(g => g.nameLab.text));
            Assert.Equal("[b]20", goods[0].prizeLabel.text);
            Assert.Equal("[b]5", goods[0].limitbutCount.text);
            Assert.Equal("100", normal.moneyNum.text);

            // the good's buy dialog asks for confirmation; yes sends the purchase of one
            Assert.True(UIHost.Click(goods[0].gameObject));
            Assert.True(UIHost.Click(normal.popupBox.buyBtn));
            Wire.Frame();
            Assert.True(UIHost.Click("GameCenter/UIRoot/MESSAGE/YesBtn"));
            pt_store_buy_d034 buy = JobTests.Request<pt_store_buy_d034>(wire, p => true);
            Assert.Equal(new uint[] { 1, 7, 1 }, new[] { buy.store_id, buy.cell_id, buy.buy_num });
            Assert.False(normal.popupBox.gameObject.activeSelf);
            // the bought potion arrives: the got-item tip (message 67, the shipped text) names it
            wire.Push(new pt_item_chg_d008 { item_list = { new item_des { id = 12, type = 101, num = 1, pos = 2 } } });
            Wire.Frame();
            Assert.Contains("Potionx1", GameObject.Find("GameCenter/UIRoot/MESSAGE/Label").GetComponent<UILabel>().text);

            store.cell_list[0].buy_num = 1;
            wire.Push(store);
            Assert.Equal("[b]4", goods[0].limitbutCount.text);

            // closed by its close button: the goods no longer follow the store
            Assert.True(UIHost.Click("GameCenter/UIRoot/MALL/CloseBtn"));
            Assert.Null(GameCenter.uIMng.GetGui<MainMallWnd>());
            wire.Push(new pt_store_info_d033 { store_id = 1 });
            Assert.True(goods[0].gameObject.activeSelf);
        }
    }
}
