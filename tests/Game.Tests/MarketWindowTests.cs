using System.Linq;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The market window (GUIType.MARKETWND) opened as the mini-map's market button does: its auction page opens the first
/// category of the market table and lists the goods on sale; in a good's buy box a typed count recomputes the total and a count
/// above the stock is cut back to it (SetBuyNum); a shelf item picked from the bag opens the shelving box,
/// which refuses a quantity of 0 with the client's message 1045 and sends 2 at 12 within the 3 listings VIPexp's level 0 grants;
/// the answer lists it on the own-goods page.
/// </summary>
[Collection("Engine")]
public class MarketWindowTests
{
    [Fact]
    public void MarketListsTheGoodsAndAShelvedItemNeedsAQuantity()
    {
        using (Wire wire = JobTests.Enter(c => { c.InitEquipmentRefTable(); c.InitMarketRefTable(); c.InitServerMSGRefTable(); c.InitVipRefTable(); },
            "VIPexp", "VIPexpRefTable", "{\"level\":0,\"auctionnum\":3}",
            "ItemConfig", "EquipmentRefTable", "{\"id\":101,\"name\":\"Potion\",\"max\":99,\"market\":1,\"marketPrice\":10}",
            "MarketConfig", "MarketRefTable", "{\"id\":1,\"tabmessage\":1,\"Tabname\":\"All\",\"Paessage\":[1],\"Pagename\":[\"All\"]}",
            "serverMSG", "ServerMSGRefTable", "{\"id\":1045,\"refData\":{\"messStr\":\"Quantity?\"}}"))
        {
            GameCenter.spawner = wire.Root.AddComponent<Spawner>(); // as GameCenter's awake state makes it
            Wire.Views("UI/MARKETWND", "UI/MESSAGE", "GUI/Market/AutionType", "GUI/Market/Aution", "GUI/Item_icon/Item_icon_p11");
            wire.Push(new pt_item_info_d007 { bag_lev = 1, item_list = { new item_des { id = 11, type = 101, num = 5, pos = 1 } } });

            GameCenter.uIMng.SwitchToUI(GUIType.MARKETWND);
            Wire.Frame();
            JobTests.Request<pt_req_auction_shop_d42b>(wire, p => p.sort == 1);
            pt_auction_shop_d429 listing = new pt_auction_shop_d429();
            listing.auction_shop_list.Add(new auction_shop_list { shop_id = 1, item_type = 101, item_num = 2, item_unitPrice = 10 });
            wire.Push(listing);
            AuctionSubWnd market = GameCenter.uIMng.GetGui<MarketMainWnd>().GetComponentInChildren<AuctionSubWnd>();
            GoodsItem goods = market.grid.GetChildList().Single().GetComponent<GoodsItem>();
            Assert.Equal(new[] { "Potion", "10", "20" }, new[] { goods.itemName.text, goods.singlePrice.text, goods.totalPrice.text });

            // the good's buy box: 1 piece costs 10; 5, above the 2 in stock, is cut back to 2 (20)
            Assert.True(UIHost.Click("GameCenter/UIRoot/MARKETWND/Market/Grid/Goods(Clone)/BuyBtn"));
            Assert.True(UIHost.Type("GameCenter/UIRoot/MARKETWND/Market/Buy/Num", "1"));
            Assert.Equal("10", market.curBuyItemTotal.text);
            Assert.True(UIHost.Type("GameCenter/UIRoot/MARKETWND/Market/Buy/Num", "5"));
            Assert.Equal(new[] { "2", "20" }, new[] { market.curBuyItemNum.value, market.curBuyItemTotal.text });
            Assert.True(UIHost.Click("GameCenter/UIRoot/MARKETWND/Market/Buy/CloseBtn"));

            // the bag's tradable item on the shelf list; picking it opens the shelving box
            Assert.True(UIHost.Click(market.shelvesBtn));
            Wire.Until(() => market.shelvesGrid.GetChildList().Count == 1);
            Wire.Frame();
            Assert.True(UIHost.Click(market.shelvesGrid.GetChildList()[0].gameObject));
            Assert.True(market.selectAutionItem.activeSelf);
            Assert.Equal("5", market.curItemNum.value);

            Assert.True(UIHost.Type("GameCenter/UIRoot/MARKETWND/Market/Select/Num", "0"));
            Assert.True(UIHost.Click(market.sureShelvesBtn));
            Wire.Until(() => GameObject.Find("GameCenter/UIRoot/MESSAGE/Label") != null && GameObject.Find("GameCenter/UIRoot/MESSAGE/Label").GetComponent<UILabel>().text == "Quantity?");
            Assert.True(market.selectAutionItem.activeSelf);

            // without VIP, VIPexp's level 0 grants 3 listings: 2 at 12 goes out, and the answer fills the own-goods page
            Assert.Equal("0/3", market.limitNum.text);
            Assert.True(UIHost.Type("GameCenter/UIRoot/MARKETWND/Market/Select/Num", "2"));
            Assert.True(UIHost.Type("GameCenter/UIRoot/MARKETWND/Market/Select/Price", "12"));
            Assert.True(UIHost.Click(market.sureShelvesBtn));
            JobTests.Request<pt_item_auction_d428>(wire, p => p.item_id == 11 && p.item_num == 2 && p.item_unitPrice == 12);
            Assert.True(UIHost.Click("GameCenter/UIRoot/MARKETWND/MyGoodsTab"));
            Wire.Frame();
            pt_putaway_data_d42a mine = new pt_putaway_data_d42a();
            mine.putaway_data_info.Add(new putaway_data_list { shop_id = 9, item_type = 101, item_num = 2, item_unitPrice = 12, time = (uint)GameCenter.mainPlayerMng.CurTime + 86400 });
            wire.Push(mine);
            MyGoodsSubWnd myGoods = GameCenter.uIMng.GetGui<MarketMainWnd>().GetComponentInChildren<MyGoodsSubWnd>();
            Assert.Equal("12", myGoods.grid.GetChildList().Single().GetComponent<GoodsItem>().singlePrice.text);
            Assert.False(myGoods.noGoods.activeSelf);

            // the NPC's auction entry (NpcWnd) opens the same market in its AUCTION view
            Wire.Views("UI/AUCTION");
            GameCenter.uIMng.SwitchToUI(GUIType.AUCTION);
            Wire.Frame();
            JobTests.Request<pt_req_auction_shop_d42b>(wire, p => p.sort == 1);
            Assert.False(market.gameObject.activeInHierarchy);
            GameCenter.uIMng.HideGUI(GUIType.AUCTION);
        }
    }

    [Fact]
    public void AQualityPickedAfterPagingListsOnlyThatQuality()
    {
        using (Wire wire = JobTests.Enter(c => { c.InitEquipmentRefTable(); c.InitMarketRefTable(); },
            "ItemConfig", "EquipmentRefTable", "{\"id\":101,\"name\":\"Potion\",\"max\":99,\"market\":1,\"marketPrice\":10}",
            "MarketConfig", "MarketRefTable", "{\"id\":1,\"tabmessage\":1,\"Tabname\":\"All\",\"Paessage\":[1],\"Pagename\":[\"All\"]},"
                + "{\"id\":2,\"tabmessage\":2,\"Tabname\":\"Drugs\",\"Paessage\":[1],\"Pagename\":[\"Potions\"]}"))
        {
            GameCenter.spawner = wire.Root.AddComponent<Spawner>();
            Wire.Views("UI/MARKETWND", "GUI/Market/AutionType", "GUI/Market/Aution", "GUI/Item_icon/Item_icon_p11");
            GameCenter.uIMng.SwitchToUI(GUIType.MARKETWND);
            Wire.Frame();
            AuctionSubWnd market = GameCenter.uIMng.GetGui<MarketMainWnd>().GetComponentInChildren<AuctionSubWnd>();
            market.grid.gameObject.AddComponent<UIPanel>();
            market.scrollView = market.grid.gameObject.AddComponent<UIScrollView>();
            // the page is shown again (own goods and back) before any listing comes, and still pages on at its end
            Assert.True(UIHost.Click("GameCenter/UIRoot/MARKETWND/MyGoodsTab"));
            Assert.True(UIHost.Click("GameCenter/UIRoot/MARKETWND/MarketTab"));
            // the second category's potions (sort 201): six goods, then a drag to the end asks for page 1
            Assert.True(UIHost.Click(market.GetComponentsInChildren<AutionTypeClass>()[1].gameObject));
            JobTests.Request<pt_req_auction_shop_d42b>(wire, p => p.sort == 201 && p.pages == 0);
            pt_auction_shop_d429 listing = new pt_auction_shop_d429();
            for (uint i = 1; i <= 6; i++)
                listing.auction_shop_list.Add(new auction_shop_list { shop_id = i, item_type = 101, item_num = 1, item_unitPrice = 10 });
            wire.Push(listing);
            Assert.NotNull(market.scrollView.onDragFinished);
            market.scrollView.onDragFinished();
            JobTests.Request<pt_req_auction_shop_d42b>(wire, p => p.sort == 201 && p.pages == 1);

            // picking blue asks for blue's first page, and its one good is all the list shows
            market.qualityLab.text = "[49D6E3FF]蓝 色";
            market.OnClickQuality();
            JobTests.Request<pt_req_auction_shop_d42b>(wire, p => p.sort == 201 && p.color == (int)ItemQuality.Blue && p.pages == 0);
            pt_auction_shop_d429 blue = new pt_auction_shop_d429();
            blue.auction_shop_list.Add(new auction_shop_list { shop_id = 7, item_type = 101, item_num = 1, item_unitPrice = 10 });
            wire.Push(blue);
            Assert.Single(market.grid.GetChildList());
        }
    }
}
