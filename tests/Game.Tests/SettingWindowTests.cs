using System.IO;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The system setting window (GUIType.SYSTEMSETTING) opened from its view on its hang-up page (the tree has no class for the window
/// itself): the page shows the hang-up time the server gave the player and follows it; its add-time button offers the hang-up card's
/// quick buy at the card's price (the shipped item table) when there is none, and uses the card once it has arrived.
/// </summary>
[Collection("Engine")]
public class SettingWindowTests
{
    static pt_update_base_d01d HangupTime(int _seconds)
    {
        pt_update_base_d01d msg = new pt_update_base_d01d { uid = 1000 };
        msg.property_list.Add(new property { sort = (uint)AttrType.basic, type = (uint)ActorBaseTag.JiFenPoint, data = (uint)_seconds });
        return msg;
    }

    [Fact]
    public void SettingWindowShowsTheHangupTimeFollowsItAndUsesAHangupCard()
    {
        using (Wire wire = JobTests.Enter(c => { Wire.Tables("ItemConfig", "serverMSG", "paraConfig"); c.InitEquipmentRefTable(); c.InitServerMSGRefTable(); c.InitParaRefTable(); }))
        {
            Wire.Views("UI/SYSTEMSETTING", "UI/MESSAGE", "GUI/Item_icon/Item_icon_p11");
            GameCenter.sceneMng = SceneMng.CreateNew(); // as the play stage makes them
            GameCenter.spawner = wire.Root.AddComponent<Spawner>(); // as GameCenter's awake state makes it
            MainPlayer.CreateDummy(GameCenter.mainPlayerMng.MainPlayerInfo).transform.parent = wire.Root.transform;
            wire.Push(HangupTime(125));

            GameCenter.uIMng.SwitchToUI(GUIType.SYSTEMSETTING, GUIType.MENU); // as MenuWnd does: the view names the page it opens on
            SettingRnderSubWnd render = (SettingRnderSubWnd)GameCenter.uIMng.GetGui<GUIBase>("SYSTEMSETTING").subWndArray[0];
            Assert.Equal("[b]2 5", render.remindtime.text);
            wire.Push(HangupTime(61));
            Assert.Equal("[b]1 1", render.remindtime.text);

            // no card: the message window offers the card's quick buy for 20 diamonds; buying asks the server for one card
            wire.Push(new pt_update_base_d01d { uid = 1000, property_list = { new property { sort = (uint)AttrType.basic, type = (uint)ActorBaseTag.Diamond, data = 50 } } });
            Assert.True(UIHost.Click("GameCenter/UIRoot/SYSTEMSETTING/Render/GetTime"));
            Assert.Equal("20", GameObject.Find("GameCenter/UIRoot/MESSAGE/QuickBuy/Fee").GetComponent<UILabel>().text);
            Assert.True(UIHost.Click("GameCenter/UIRoot/MESSAGE/QuickBuy/BuyBtn"));
            EngineHost.RunFrame(0.4f); // the buy goes out 0.3 s after the click
            pt_req_quick_buy_d15d buy = JobTests.Request<pt_req_quick_buy_d15d>(wire, p => true);
            Assert.Equal(new uint[] { 70001, 1 }, new[] { buy.quick_buy_item, buy.quick_buy_num });

            // the card arrives (the got-item tip names it) and the button now uses it
            wire.Push(new pt_item_chg_d008 { item_list = { new item_des { id = 21, type = 70001, num = 1, pos = 1 } } });
            Wire.Frame();
            Assert.Contains("挂机卡x1", GameObject.Find("GameCenter/UIRoot/MESSAGE/Label").GetComponent<UILabel>().text);
            Assert.True(UIHost.Click("GameCenter/UIRoot/SYSTEMSETTING/Render/GetTime"));
            pt_action_two_int_d012 use = JobTests.Request<pt_action_two_int_d012>(wire, p => p.action == 1015);
            Assert.Equal(new ulong[] { 21, 1 }, new[] { use.data_One, use.data_Two });

            GameCenter.uIMng.HideGUI(GUIType.SYSTEMSETTING);
            Assert.False(render.gameObject.activeInHierarchy);
        }
    }

    [Fact]
    public void UsingARenameCardOpensTheRenameWindowWhichSendsTheNewName()
    {
        using (Wire wire = JobTests.Enter(c => c.InitEquipmentRefTable(), "ItemConfig", "EquipmentRefTable", "{\"id\":9001,\"family\":" + (int)EquipmentFamily.NAMECARD + ",\"max\":1}"))
        {
            Wire.Views("UI/CHANGENAME");
            wire.Push(new pt_item_info_d007 { bag_lev = 1, item_list = { new item_des { id = 31, type = 9001, num = 1, pos = 1 } } });

            // the card's use (its tooltip's use button) opens the rename window instead of using it at once
            InventoryUtility.TryToUse(GameCenter.inventoryMng.GetInfoByType(9001));
            Assert.NotNull(GameCenter.uIMng.GetGui<ChangeNameWnd>());
            Assert.True(UIHost.Type("GameCenter/UIRoot/CHANGENAME/Input", "NewMe"));
            Assert.True(UIHost.Click("GameCenter/UIRoot/CHANGENAME/SureBtn"));
            Assert.Equal("NewMe", JobTests.Request<pt_action_string_d004>(wire, p => p.action == 4101).data);

            wire.Push(new pt_update_name_succeed_d175());
            Assert.Null(GameCenter.uIMng.GetGui<ChangeNameWnd>());
        }
    }
}
