using System.Linq;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The mastery page of the skill window (GUIType.SKILLUPGRADE, MasteryWnd) reached as a player does: the grow book's book
/// page (TreasureBookSubWnd) lists the growth rows of the opened functions, the mastery row's button opens the page, which
/// asks for the masteries and shows a row a mastery with the level the server gives; raising one asks the server and the
/// reply redraws its level; with the next level above the player's it says so (message 13).
/// </summary>
[Collection("Engine")]
public class MasteryWindowTests
{
    [Fact]
    public void TheBookRowOpensTheMasteryPageWhereAMasteryIsRaised()
    {
        using (Wire wire = JobTests.Enter(c => { c.InitTaskConfigTable(); c.InitSysOpenRefTable(); c.InitGrowthTypeRefTable(); c.InitMasteryRefTable(); c.InitMasteryExpRefTable(); },
            "taskConfig", "TaskConfigRefTable", "{\"task\":1,\"stepList\":[{\"task\":1,\"step\":2,\"sort\":1}]}",
            "sysOpen", "SysOpenRefTable", "{\"id\":7,\"sysId\":7,\"tab\":3}",
            "Growth", "GrowthTypeRefTable", "{\"id\":7,\"growthType\":\"MASTERY\",\"pic\":\"Mastery\"}",
            "masteryConfig", "MasteryConfigRefTable", "{\"id\":1,\"name\":\"Fury\"}",
            "masteryExpConfig", "MasteryExpRefTable", "{\"id\":1,\"stepList\":[{\"lvl\":1},{\"lvl\":2},{\"lvl\":3,\"resType\":5401},{\"lvl\":4,\"resType\":5401,\"playerLevel\":10}]}"))
        {
            Wire.Views("UI/GROWBOOK", "GUI/Day_sign/Single_helpbar2_p11", "UI/SKILLUPGRADE", "GUI/Skill_Wnd/Single_talentBar");
            GameCenter.sceneMng = SceneMng.CreateNew();
            wire.Push(new pt_task_list_d013 { tasks = { new task_list_info { taskid = 1, taskstep = 2, state = (byte)TaskStateType.Process } } });

            GameCenter.uIMng.SwitchToUI(GUIType.GROWBOOK, SubGUIType.TREASUERBOOKSUBWND);
            TreasureBookSubWnd book = GameCenter.uIMng.GetGui<GrowBookWnd>().GetComponentInChildren<TreasureBookSubWnd>();
            TreasureBookSingleUI bookRow = book.gride.GetChildList().Single().GetComponent<TreasureBookSingleUI>();
            Assert.Equal("Mastery", bookRow.curName.text);
            Assert.True(UIHost.Click(bookRow.btn.gameObject));

            MasteryWnd page = GameCenter.uIMng.GetGui<GUIBase>("SKILLUPGRADE").GetComponentInChildren<MasteryWnd>();
            JobTests.Request<pt_action_d002>(wire, p => p.action == (int)RequestType.GetMasteryInfo);
            wire.Push(new pt_mastery_d020 { masterys = { new mastery_list { mastery_id = 1, mastery_lev = 2 } } });
            MasterySingle row = page.grid.GetChildList().Single().GetComponent<MasterySingle>();
            Assert.Equal(new[] { "[b]Fury", "[b]2" }, new[] { row.masteryName.text, row.masteryLv.text });

            Assert.True(UIHost.Click(row.upBtn.gameObject));
            Assert.Equal(1ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == (int)RequestType.UpMastery).data);
            wire.Push(new pt_mastery_update_d021 { mastery_id = 1, mastery_lev = 3 });
            Assert.Equal("[b]3", row.masteryLv.text);
            Assert.True(UIHost.Click(row.upBtn.gameObject));
            Assert.Equal(13, GameCenter.messageMng.PopClientMsg().messID);
        }
    }
}
