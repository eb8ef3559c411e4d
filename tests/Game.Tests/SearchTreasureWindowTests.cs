using System.IO;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The treasure hunt window (GUIType.SEARCHTREASURE) opened from its view: it lists the hunt tasks SearchTreasureMng holds,
/// a task's popup asks to take it, and the server's reply shows it taken, the task panel's hunt tile with its place; the
/// digging window's dig button runs its bar and asks for the reward.
/// </summary>
[Collection("Engine")]
public class SearchTreasureWindowTests
{
    const string Wnd = "GameCenter/UIRoot/SEARCHTREASURE/";

    [Fact]
    public void TheWindowListsTheHuntTasksAndTakesOne()
    {
        using (Wire wire = JobTests.Enter(c => c.InitArcheologyPointRefTable(), "archeologyPoint", "ArcheologyPointRefTable",
            "{\"id\":7,\"name\":\"Cave\",\"quality\":1,\"coordinate\":{\"x\":12,\"y\":0,\"z\":34}}"))
        {
            Wire.Views("UI/SEARCHTREASURE", "GUI/mainUI/SearchInstance");
            JobTests.Request<pt_action_d002>(wire, p => p.action == 4012);
            wire.Push(new pt_archaeology_d130 { archaeology_list = { new archaeology_list { task_id = 7 } } });

            // opened as the seven-day target's treasure entry does
            GameCenter.uIMng.SwitchToUI(GUIType.SEARCHTREASURE);
            SearchTreasureWnd wnd = GameCenter.uIMng.GetGui<SearchTreasureWnd>();
            singleSearchUI row = wnd.grid.transform.GetChild(0).GetComponent<singleSearchUI>();
            Assert.Equal("[FFFFFF]Cave", row.nameLab.text);
            Assert.True(row.todoObj.activeSelf && !row.doingObj.activeSelf);

            // the row opens the task's popup; its button asks for the task
            Assert.True(UIHost.Click(row.todoBtn));
            Assert.True(wnd.popups.activeSelf && wnd.noneObj.activeSelf);
            Assert.Equal("[b](12,34)", wnd.mapPoint.text);
            Assert.True(UIHost.Click(Wnd + "Popup/GetBtn"));
            Assert.Equal(7ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == (int)ACTION_ID.ACTION_ARCHAEOLOGY_INTO_TASK).data);

            // the reply shows the task under way, the popup offering to go there
            wire.Push(new pt_archaeology_d130 { archaeology_id = 7, archaeology_list = { new archaeology_list { task_id = 7, task_state = 1 } } });
            Assert.True(row.doingObj.activeSelf && !row.todoObj.activeSelf);
            Assert.True(wnd.haveObj.activeSelf && !wnd.noneObj.activeSelf);
            GameObject tile = (GameObject)Object.Instantiate(Resources.Load("GUI/mainUI/SearchInstance"));
            tile.transform.parent = wire.Root.transform;
            Assert.Equal("(12,34)", tile.GetComponent<AdventureSingleUI>().des.text);

            Assert.True(UIHost.Click(Wnd + "CloseBtn"));
            Assert.Null(GameCenter.uIMng.GetGui<SearchTreasureWnd>());

            // at the point the digging window opens (as CommandNoBodyTarget does on arrival); its dig button runs the
            // 3 s bar, then asks for the reward and closes
            Wire.Views("UI/DURINGDIGTREATURE");
            GameCenter.uIMng.SwitchToUI(GUIType.DURINGDIGTREATURE);
            DuringDigTreatureWnd dig = GameCenter.uIMng.GetGui<DuringDigTreatureWnd>();
            Assert.True(UIHost.Click("GameCenter/UIRoot/DURINGDIGTREATURE/DigBtn"));
            Assert.True(dig.slider.gameObject.activeSelf && !dig.digObj.activeSelf);
            Wire.Until(() => !dig.IsOpen);
            Assert.Equal("0", dig.timer.text);
            JobTests.Request<pt_action_d002>(wire, p => p.action == (int)ACTION_ID.ACTION_ARCHAEOLOGY_DRAW_REWARD);
        }
    }
    [Fact]
    public void AShorterTaskListHidesTheRowsPastIt()
    {
        using (Wire wire = JobTests.Enter(c => c.InitArcheologyPointRefTable(), "archeologyPoint", "ArcheologyPointRefTable",
            "{\"id\":7,\"name\":\"Cave\",\"quality\":1,\"coordinate\":{\"x\":12,\"y\":0,\"z\":34}},"
            + "{\"id\":8,\"name\":\"Ruin\",\"quality\":1,\"coordinate\":{\"x\":5,\"y\":0,\"z\":6}}"))
        {
            Wire.Views("UI/SEARCHTREASURE");
            JobTests.Request<pt_action_d002>(wire, p => p.action == 4012);
            wire.Push(new pt_archaeology_d130 { archaeology_list = { new archaeology_list { task_id = 7 }, new archaeology_list { task_id = 8 } } });
            GameCenter.uIMng.SwitchToUI(GUIType.SEARCHTREASURE);
            SearchTreasureWnd wnd = GameCenter.uIMng.GetGui<SearchTreasureWnd>();
            Assert.True(wnd.grid.transform.GetChild(1).gameObject.activeSelf);

            // the next list holds one task: the second row is hidden, not left with task 8
            wire.Push(new pt_archaeology_d130 { archaeology_list = { new archaeology_list { task_id = 7 } } });
            Assert.True(wnd.grid.transform.GetChild(0).gameObject.activeSelf);
            Assert.False(wnd.grid.transform.GetChild(1).gameObject.activeSelf);
        }
    }
}
