using System.IO;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The forge window (GUIType.STRENG) opened on its strengthen page as the growth and target screens do: it shows the worn
/// equipment with its slot's strengthen level, the strengthen button asks the server for that slot when the gold covers the shown cost, and the part level sent back redraws it;
/// its gem page draws the sword's gem seats and inlays a bag gem into an open seat.
/// </summary>
[Collection("Engine")]
public class StrengWindowTests
{
    [Fact]
    public void StrengWindowShowsTheWornEquipmentLevelAndStrengthenAsksTheServerAndRedraws()
    {
        using (Wire wire = JobTests.Enter(c => { c.InitEquipmentRefTable(); c.InitImproveRefTable(); c.InitUILevelConfigRefTable(); c.InitTaskConfigTable(); c.InitSysOpenRefTable(); c.InitGemIntoRefTable(); c.InitGemIntoPropRefTable(); },
            "ItemConfig", "EquipmentRefTable", "{\"id\":2001,\"name\":\"Sword\",\"slot\":5,\"maxPowerLv\":50},{\"id\":4001,\"name\":\"Ruby\"},{\"id\":4002,\"name\":\"Sapphire\"}",
            "StoneSet", "GemIntoRefTable", "{\"id\":5,\"holes\":2,\"needItemList\":[4001,4002]}",
            "StoneProperty", "GemIntoPropRefTable", "{\"id\":4001,\"itemId\":4001},{\"id\":4002,\"itemId\":4002}",
            "ImproveLevelConfig", "ImproveRefTable", "{\"id\":0,\"breakLvl\":10},{\"id\":3,\"breakLvl\":10},{\"id\":4,\"breakLvl\":10,\"multy\":300}",
            "UILevelConfig", "UILevelConfigRefTable", "{\"levelOneUI\":\"STRENG\",\"levelTwoUIGroup\":[\"STRENG\",\"STARUP\",\"GemIntoSubWnd\"]}",
            "taskConfig", "TaskConfigRefTable", "{\"task\":1,\"stepList\":[{\"task\":1,\"step\":1,\"sort\":1,\"name\":\"Main\"}]}",
            "sysOpen", "SysOpenRefTable", "{\"id\":1,\"sysId\":10,\"tab\":1},{\"id\":2,\"sysId\":10,\"tab\":5}"))
        {
            Wire.Views("UI/STRENG", "GUI/Item_icon/Item_icon_p11");
            GameCenter.spawner = wire.Root.AddComponent<Spawner>(); // as GameCenter's awake state makes it; the gem page takes its item cells from it
            // the main task opens the forge's strengthen and gem tabs
            GameCenter.sceneMng = SceneMng.CreateNew();
            wire.Push(new pt_task_list_d013 { tasks = { new task_list_info { taskid = 1, taskstep = 1, state = (byte)TaskStateType.Process } } });
            // strengthening needs a player above the slot's level; the sword is worn (position 10000+) and its slot is at level 3
            GameCenter.mainPlayerMng.MainPlayerInfo.UpdateBaseValue(ActorBaseTag.Level, 5);
            wire.Push(new pt_item_info_d007 { bag_lev = 1, item_list = { new item_des { id = 11, type = 2001, num = 1, pos = 10005 }, new item_des { id = 41, type = 4002, num = 2, pos = 1 } } });
            wire.Push(new pt_part_info_d423 { part_list = { new part_list { part_id = 5, part_lev = 3 } } });

            // the menu's smithy button opens the strengthen page's window through the UI level table
            GameCenter.uIMng.SwitchToSubUI(SubGUIType.STRENG, GUIType.MENU);
            StrengWnd wnd = GameCenter.uIMng.GetGui<StrengWnd>();
            Strenge streng = (Strenge)wnd.subWndArray[0];
            Assert.Equal("Sword", streng.curEquName.text);
            Assert.Equal("3/10", streng.EquipmentLv.text);

            // the next level costs 300 gold (improve table), red while none is held: strengthening says gold is short
            Assert.Equal("[FF3838FF]300", streng.EquipmentLVCoin.text);
            Wire.Frame(); // the page hooks its buttons up in Start
            Assert.True(UIHost.Click("GameCenter/UIRoot/STRENG/Streng/Have/StrengBtn"));
            Assert.Equal(12, GameCenter.messageMng.PopClientMsg().messID);
            GameCenter.mainPlayerMng.MainPlayerInfo.UpdateBaseValue(ActorBaseTag.Coin, 300);
            Assert.True(UIHost.Click("GameCenter/UIRoot/STRENG/Streng/Have/StrengBtn"));
            Assert.Equal(5ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == 1019).data);
            wire.Push(new pt_part_info_d423 { part_list = { new part_list { part_id = 5, part_lev = 4 } } });
            Assert.Equal("4/10", streng.EquipmentLv.text);

            // the gem tab switches to the gem page, which asks for the worn sword's gems
            Assert.True(UIHost.Click("GameCenter/UIRoot/STRENG/GemTab"));
            GeamStoneSubWnd gem = (GeamStoneSubWnd)wnd.subWndArray[4];
            Assert.True(gem.gameObject.activeSelf && !streng.gameObject.activeSelf);
            Assert.Equal("Sword", gem.equName.text);
            Assert.Equal(5ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == 4026).data);
            // the answer draws the seats (a gem in seat 1, seat 2 open); the open seat lists the bag's gems and the chosen one is inlaid there
            wire.Push(new pt_equ_gem_info_d511 { equ_gem_list = { new equ_gem_list { equ_part = 5, gemid = 4001, seat = 1 }, new equ_gem_list { equ_part = 5, gemid = 0, seat = 2 } } });
            Assert.Equal("Ruby", gem.gemStoneUI[0].gemName.text);
            Assert.True(UIHost.Click("GameCenter/UIRoot/STRENG/Gem/Seat2"));
            Wire.Frame(); // the gem cells hook their clicks up in Start
            Assert.True(UIHost.Click(gem.needItemGird.transform.GetChild(0).gameObject));
            Assert.True(UIHost.Click("GameCenter/UIRoot/STRENG/Gem/InlayBtn"));
            pt_req_equ_gem_update_d512 inlay = JobTests.Request<pt_req_equ_gem_update_d512>(wire, p => true);
            Assert.Equal(new uint[] { 5, 2, 4002 }, new[] { inlay.part, inlay.seat, inlay.gemid });
            wire.Push(new pt_equ_gem_info_d511 { equ_gem_list = { new equ_gem_list { equ_part = 5, gemid = 4002, seat = 2 } } });
            Assert.Equal("Sapphire", gem.gemStoneUI[1].gemName.text);
            Assert.True(UIHost.Click("GameCenter/UIRoot/STRENG/CloseBtn"));
            Assert.False(wnd.IsOpen);
        }
    }
}
