using System.IO;
using System.Linq;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The adventure shop (GUIType.ADVENTUREMALL) opened from its view as the main screen's adventureMallBtn does: it shows the
/// goods MallMng holds from the mystery store data, a good's buy panel sends the purchase once confirmed, the store the
/// server sends back redraws the open window, and the close button tells the server the shop is closed.
/// </summary>
[Collection("Engine")]
public class AdventureMallWindowTests
{
    [Fact]
    public void AdventureMallShowsTheStoreAndBuyingAGoodSendsThePurchase()
    {
        using (Wire wire = JobTests.Enter(c => { c.InitEquipmentRefTable(); c.InitAdventureStoreRefTable(); c.InitParaRefTable(); },
            "ItemConfig", "EquipmentRefTable", "{\"id\":2,\"name\":\"Diamond\"},{\"id\":101,\"name\":\"Potion\",\"max\":99},{\"id\":102,\"name\":\"Scroll\",\"max\":99}",
            "adventureStore", "AdventureStoreRefTable", "{\"itemid\":101,\"costnum\":50,\"newcostnum\":20},{\"itemid\":102,\"costnum\":80,\"newcostnum\":40}",
            "paraConfig", "ParaConfigRefTable", "{\"id\":2,\"val\":4,\"des\":\"a\"},{\"id\":3,\"val\":1,\"des\":\"b\"}"))
        {
            Wire.Views("UI/ADVENTUREMALL", "UI/MESSAGE");
            // 100 diamonds and an empty bag of 4 cells
            GameCenter.mainPlayerMng.MainPlayerInfo.ChangeValue(new property { sort = (uint)AttrType.basic, type = (uint)ActorBaseTag.Diamond, data = 100 });
            JobTests.Request<pt_action_d002>(wire, p => p.action == (int)RequestType.MysteryStoreData);
            pt_mystery_store_data_d413 store = new pt_mystery_store_data_d413 { mystery_store_item_list = { new mystery_store_item_list { item_type = 102, item_num = 1 }, new mystery_store_item_list { item_type = 101, item_num = 3 } } };
            wire.Push(store);

            GameCenter.uIMng.SwitchToUI(GUIType.ADVENTUREMALL);
            AdventureMallWnd wnd = GameCenter.uIMng.GetGui<AdventureMallWnd>();
            AdventureMallItem[] goods = wnd.uiFather.GetChildList().Select(t => t.GetComponent<AdventureMallItem>()).ToArray();
            Assert.Equal(new[] { "Potion|20|50", "Scroll|40|80" }, goods.Select(g => g.nameLab.text + "|" + g.prizeLabel.text + "|" + g.costPriceLab.text));
            Assert.False(wnd.noItemObjBtn.activeSelf);

            // the good's buy panel asks for confirmation; yes sends the purchase of the whole entry and hides the rows
            Assert.True(UIHost.Click(goods[0].gameObject));
            Assert.Equal("20", wnd.totalPrizeLab.text);
            Assert.True(UIHost.Click(wnd.confirmBtn.gameObject));
            Wire.Frame();
            Assert.True(UIHost.Click("GameCenter/UIRoot/MESSAGE/YesBtn"));
            pt_mystery_store_buy_d414 buy = JobTests.Request<pt_mystery_store_buy_d414>(wire, p => true);
            Assert.Equal(new uint[] { 101, 3 }, new[] { buy.buy_item_info[0].item_type, buy.buy_item_info[0].item_num });
            Assert.False(wnd.buyTck.activeSelf);
            Assert.False(goods[1].gameObject.activeSelf);

            // the store sent back redraws the open window
            store.mystery_store_item_list.RemoveAt(1);
            wire.Push(store);
            Assert.Equal("Scroll", goods[0].nameLab.text);
            Assert.True(goods[0].gameObject.activeSelf);
            Assert.False(goods[1].gameObject.activeSelf);

            Assert.True(UIHost.Click(wnd.closeBtn));
            JobTests.Request<pt_action_d002>(wire, p => p.action == (int)RequestType.MysteryStoreClose);
            Assert.Null(GameCenter.uIMng.GetGui<AdventureMallWnd>());
        }
    }
}
