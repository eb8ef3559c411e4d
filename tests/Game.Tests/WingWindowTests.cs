using System.IO;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The wing window (GUIType.WINGWND) opened on its level page as the menu's wing button does: it asks the wing data,
/// shows the wing, level and exp the server sends, a level-up button spends an item held in the bag, and the reply redraws it.
/// </summary>
[Collection("Engine")]
public class WingWindowTests
{
    [Fact]
    public void WingWindowShowsTheWingLevelsUpWithABagItemAndRedraws()
    {
        using (Wire wire = JobTests.Enter(c => { c.InitEquipmentRefTable(); c.InitWingRefTable(); c.InitWingLevelRefTable(); },
            "ItemConfig", "EquipmentRefTable", "{\"id\":501,\"max\":99}",
            "winglevel", "WinglevelRefTable", "{\"id\":1,\"name\":[\"Fsk\",\"Wing\"],\"unLockLv\":1}",
            "wingconfig", "WingconfigRefTable", "{\"level\":1,\"exp\":100,\"item\":[501]},{\"level\":2,\"exp\":200,\"item\":[501]}"))
        {
            Wire.Views("UI/WINGWND");
            wire.Push(new pt_item_info_d007 { bag_lev = 1, item_list = { new item_des { id = 11, type = 501, num = 2, pos = 1 } } });
            wire.Push(new pt_wing_info_d42c { current_wing_id = 1, wing_lev = 1, wing_exp = 30 });

            GameCenter.uIMng.SwitchToUI(GUIType.WINGWND, SubGUIType.WINGLEVEL, GUIType.MENU);
            WingLevelSubWnd page = (WingLevelSubWnd)GameCenter.uIMng.GetGui<WingWnd>().subWndArray[0];
            Assert.True(page.gameObject.activeSelf);
            Assert.Equal("Wing", page.nameLabel.text);
            JobTests.Request<pt_action_d002>(wire, p => p.action == Protocal.EU_ACTION_TYPE.AXEN_E_REQUEST_INFO);
            wire.Push(new pt_wing_info_d42c { current_wing_id = 1, wing_lev = 1, wing_exp = 40 });
            Assert.Equal("1", page.levLabel.text);
            Assert.Equal("40/100", page.expLabel.text);

            Assert.True(UIHost.Click("GameCenter/UIRoot/WINGWND/Level/UpBtn"));
            Assert.Equal(501ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == Protocal.EU_ACTION_TYPE.AXON_DEVOUR_LIFT_ORDER).data);
            wire.Push(new pt_wing_info_d42c { current_wing_id = 1, wing_lev = 2, wing_exp = 0 });
            Assert.Equal("2", page.levLabel.text);
            Assert.Equal("0/200", page.expLabel.text);

            Assert.True(UIHost.Click("GameCenter/UIRoot/WINGWND/CloseBtn"));
            Assert.Null(GameCenter.uIMng.GetGui<WingWnd>());
        }
    }
}
