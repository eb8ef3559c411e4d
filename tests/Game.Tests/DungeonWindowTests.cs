using System.IO;
using System.Linq;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The dungeon list window (GUIType.DUNGEON, DungeonWnd) opened from its view as the task trace's open-dungeon step does:
/// each dungeon group shows its free entries left from DungeonMng's run counts, the first is selected with its boss;
/// enter asks the server into its dungeon and new run counts redraw the list; the won dungeon's settlement (DUNGEONSETTLEMENT)
/// shows the ordinary reward panel with the server's coin, exp and items, and its quit button asks to leave (action 17);
/// a second settlement in the reused window shows only its own items.
/// </summary>
[Collection("Engine")]
public class DungeonWindowTests
{
    [Fact]
    public void DungeonWindowShowsFreeEntriesAndEnterAsksTheServer()
    {
        using (Wire wire = JobTests.Enter(c => { c.InitDungeonGroupRefTable(); c.InitDungeonRefTable(); c.InitMonsterTable(); },
            "dungenGroupConfig", "DungeonGroupRefTable", "{\"id\":1,\"name\":\"Cave\",\"normalLev\":101,\"freeTimes\":3},{\"id\":2,\"name\":\"Tower\",\"normalLev\":102,\"freeTimes\":2}",
            "dungenConfig", "DungeonRefTable", "{\"id\":101,\"dungeonScene\":5101,\"dungeonsType\":\"NORMAL\",\"dungeonDes\":\"Bats\",\"monsterId\":9},{\"id\":102,\"dungeonDes\":\"Stairs\"}",
            "MonsterConfig", "MonsterRefTable", "{\"id\":9,\"name\":\"BatKing\",\"lv\":15,\"gs\":1200}"))
        {
            Wire.Views("UI/DUNGEON", "UI/DUNGEONSETTLEMENT", "GUI/Item_icon/Item_icon_p11");
            MainPlayer.CreateDummy(GameCenter.mainPlayerMng.MainPlayerInfo).transform.parent = wire.Root.transform; // as the play stage makes it

            GameCenter.uIMng.SwitchToUI(GUIType.DUNGEON, GUIType.NONE);
            JobTests.Request<pt_action_d002>(wire, p => p.action == 15);
            wire.Push(new pt_copy_times_d206 { copys = { new copy_times { group_id = 1, times = 2 } } });
            DungeonWnd wnd = GameCenter.uIMng.GetGui<DungeonWnd>();
            System.Func<string[]> tiles = () => wnd.grid.GetComponentsInChildren<DungeonSingle>().Select(s => s.dungeonName.text + " " + s.freeNum.text).ToArray();
            Assert.Equal(new[] { "[b]Cave 1", "[b]Tower 2" }, tiles());
            Assert.Equal("[b]Bats", wnd.dungenDes.text);
            Assert.Equal(new[] { "BatKing", "15", "1200" }, new[] { wnd.bossName.text, wnd.bossLev.text, wnd.boosFight.text }); // its boss
            Assert.True(wnd.firstRewardItem.itemIcon.gameObject.activeSelf); // the first-clear reward slot draws its icon

            Assert.True(UIHost.Click("GameCenter/UIRoot/DUNGEON/IntoBtn"));
            Assert.Equal(101UL, JobTests.Request<pt_action_int_d003>(wire, p => p.action == 16).data);
            wire.Push(new pt_copy_times_d206 { copys = { new copy_times { group_id = 1, times = 3 } } });
            Assert.Equal(new[] { "[b]Cave 0", "[b]Tower 2" }, tiles());

            // in the dungeon's scene the won settlement opens the ordinary reward panel; its quit button asks to leave
            GameCenter.soundMng = SoundMng.CreateNew(); // as GameCenter's awake state makes it
            wire.Push(new pt_req_load_scene_b104 { scene = 5101 });
            wire.Push(new pt_copy_win_d20e { winorlose = 1, coin = 1500, exp = 2600, items = { new item_list { item_id = 501, item_num = 5 } } });
            DungeonSettlementWnd result = GameCenter.uIMng.GetGui<DungeonSettlementWnd>();
            Assert.True(result.typeOne.activeSelf);
            Wire.Until(() => result.coin.text == "1500" && result.exp.text == "2600"); // the labels count up to the reward
            Assert.Equal(5, result.itemGrid.GetComponentInChildren<ItemUI>().EQInfo.StackCurCount);
            GameCenter.mainPlayerMng.MainPlayerInfo.ChangeValue(new property { sort = (uint)AttrType.basic, type = (uint)ActorBaseTag.CurHP, data = 100 }); // alive: leaving is action 17
            Assert.True(UIHost.Click("GameCenter/UIRoot/DUNGEONSETTLEMENT/Whole/QuitBtn"));
            JobTests.Request<pt_action_d002>(wire, p => p.action == 17);
            Assert.Null(GameCenter.uIMng.GetGui<DungeonSettlementWnd>());
            wire.Push(new pt_copy_win_d20e { winorlose = 1, items = { new item_list { item_id = 502, item_num = 7 } } });
            Assert.Equal(7, Assert.Single(result.itemGrid.GetComponentsInChildren<ItemUI>()).EQInfo.StackCurCount);

            Assert.True(UIHost.Click("GameCenter/UIRoot/DUNGEON/CloseBtn"));
            Assert.Null(GameCenter.uIMng.GetGui<DungeonWnd>());
        }
    }
}
