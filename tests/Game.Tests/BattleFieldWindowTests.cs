using System.IO;
using System.Linq;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The battlefield window (GUIType.BATTLEFIELD) opened as the task and activity buttons do: it asks the entry counts, lists
/// the battlefields from the reply open ones first and selects the first, single match asks to match it and the server's
/// match start turns the match button into cancel and marks the row matching.
/// </summary>
[Collection("Engine")]
public class BattleFieldWindowTests
{
    [Fact]
    public void BattlefieldWindowListsTheReplyMatchesTheSelectedOneAndShowsCancelWhenMatching()
    {
        using (Wire wire = JobTests.Enter(c => c.InitBattleFieldRefTable(), "BattleField", "BattleFieldRefTable",
            "{\"id\":1,\"battleName\":\"Melee\",\"times\":3,\"level\":30},"
            + "{\"id\":2,\"battleName\":\"Flags\",\"times\":3,\"openType\":1,\"startTimes\":\"20:00\",\"endTimes\":\"20:30\",\"battleOpenDays\":[1,2,3,4,5,6,7]}"))
        {
            Wire.Views("UI/BATTLEFIELD", "GUI/BattleField/Single_Battlefield_p11");

            GameCenter.uIMng.SwitchToUI(GUIType.BATTLEFIELD);
            JobTests.Request<pt_action_d002>(wire, p => p.action == 8035);
            wire.Push(new pt_ret_war_times_e11f { wars = { new war_info_list { war_id = 1, num = 0, stat = 0 }, new war_info_list { war_id = 2, num = 1, stat = 1 } } });
            BattleFieldWnd wnd = GameCenter.uIMng.GetGui<BattleFieldWnd>(); // rows: name and entries left ("[33ef1f]2[-] / [33ef1f]3")
            BattleItemUI[] rows = wnd.grid.GetChildList().Select(t => t.GetComponent<BattleItemUI>()).ToArray();
            Assert.Equal("Flags 2,Melee 3", string.Join(",", rows.Select(i => i.battleName.text + " " + i.freeNum.text.Substring(8, 1))));
            Assert.True(wnd.singleMatchBtn.gameObject.activeSelf && !wnd.cancelBtn.gameObject.activeSelf && !wnd.teamMatchBtn.gameObject.activeSelf);
            // Flags opens at a fixed time every day: its time slot; Melee needs level 30, above the player's: the level in red
            Assert.True(rows[0].timeSlotLab.gameObject.activeInHierarchy && rows[1].openLevel.gameObject.activeSelf);
            Assert.Equal(new[] { "20:00-20:30", "[EE5B5BFF]30" }, new[] { rows[0].timeSlotLab.text, rows[1].openLevel.text });

            Assert.True(UIHost.Click("GameCenter/UIRoot/BATTLEFIELD/SingleMatchBtn"));
            Assert.Equal(2ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == 8026).data);
            wire.Push(new pt_start_match_d217 { sort = 2, id = 2 });
            Assert.True(wnd.cancelBtn.gameObject.activeSelf && !wnd.singleMatchBtn.gameObject.activeSelf);
            BattleItemUI flags = wnd.grid.GetChildList()[0].GetComponent<BattleItemUI>();
            Assert.True(flags.matching.activeSelf && !flags.openLevel.gameObject.activeSelf); // matching, its level reached

            Assert.True(UIHost.Click("GameCenter/UIRoot/BATTLEFIELD/CloseBtn"));
            Assert.Null(GameCenter.uIMng.GetGui<BattleFieldWnd>());
        }
    }
}
