using System.IO;
using System.Linq;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The task panel (GUIType.TASK, TaskTeamWnd) opened from its view as PathFindUtility.TraceToAction does: its rows show the
/// tasks TaskMng holds, main tasks first, a finished one marked; clicking the finished row hands it in, and the server's
/// reply ending it takes its row away with the finished-task tip. With no team it offers to make one, and the team made shows its members' rows.
/// </summary>
[Collection("Engine")]
public class TaskWindowTests
{
    [Fact]
    public void TaskPanelListsTheTasksWithTheirStateAndAFinishedRowHandsItIn()
    {
        using (Wire wire = JobTests.Enter(c => { Wire.Tables("serverMSG"); c.InitServerMSGRefTable(); c.InitTaskConfigTable(); }, "taskConfig", "TaskConfigRefTable",
            "{\"task\":40,\"stepList\":[{\"task\":40,\"step\":1,\"sort\":16,\"name\":\"Herbs\"}]},"
            + "{\"task\":300,\"stepList\":[{\"task\":300,\"step\":2,\"sort\":1,\"name\":\"Main\"}]}"))
        {
            Wire.Views("UI/TASK", "GUI/Team_ui/TeamInstance_p11", "GUI/mainUI/SearchInstance", "UI/TEAMMATEWND");
            GameCenter.sceneMng = SceneMng.CreateNew();
            GameCenter.curGameStage = wire.Root.AddComponent<GameStage>(); // the panel opens in a scene
            wire.Push(new pt_task_list_d013 { tasks = {
                new task_list_info { taskid = 40, taskstep = 1, state = (byte)TaskStateType.Finished },
                new task_list_info { taskid = 300, taskstep = 2, state = (byte)TaskStateType.Process } } });

            GameCenter.uIMng.SwitchToUI(GUIType.TASK, GUIType.NONE);
            TaskTeamWnd wnd = GameCenter.uIMng.GetGui<TaskTeamWnd>();
            System.Func<string> rows = () => string.Join(",", wnd.taskList.Where(r => r.activeSelf).Select(r => r.GetComponent<TaskListSingle>())
                .Select(t => t.taskNameLab.text + (t.finishFlag.activeSelf ? " done" : "")));
            Assert.Equal("[b]Main,[b]Herbs done", rows());

            // the row acts a tenth of a second after the click
            Assert.True(UIHost.Click(wnd.taskList[1]));
            EngineHost.RunFrame(0.2f);
            pt_finish_task_d016 commit = JobTests.Request<pt_finish_task_d016>(wire, p => true);
            Assert.Equal(40u, commit.taskid);
            Assert.Equal(1, commit.taskstep);
            wire.Push(new pt_update_task_d014 { tasks = { new task_list_info { taskid = 40, taskstep = 1, state = 3 } } });
            Assert.Equal("[b]Main", rows());
            MessageInstanceMng.ClientMsg done = GameCenter.messageMng.PopClientMsg(); // the finished-task tip (the shipped text)
            Assert.Equal((32, "任务完成，奖励已发放"), (done.messID, done.text));

            // with no team the panel offers to make one; the team made shows its members' rows
            Assert.True(UIHost.Click("GameCenter/UIRoot/TASK/ReleaseTeamBtn"));
            JobTests.Request<pt_action_int_d003>(wire, p => p.action == 8041);
            wire.Push(new pt_team_info_d022 { tid = 3, leader_id = 1000, team_member_list = {
                new team_member_list { uid = 1000, name = "Me" }, new team_member_list { uid = 8, name = "Mate" } } });
            Assert.Equal("Me,Mate", string.Join(",", wnd.teamMemberList.Where(r => r.gameObject.activeSelf).Select(r => r.nameLabel.text)));
            Assert.False(wnd.releaseTeamBtn.activeSelf);
            GameCenter.curGameStage = null;
        }
    }

    [Fact]
    public void ANewTaskWhileTheCampTaskIsFinishedKeepsTheOtherTasksAndEndsTheOldCampTask()
    {
        using (Wire wire = JobTests.Enter(c => { Wire.Tables("serverMSG"); c.InitServerMSGRefTable(); c.InitTaskConfigTable(); }, "taskConfig", "TaskConfigRefTable",
            "{\"task\":50,\"stepList\":[{\"task\":50,\"step\":1,\"sort\":4,\"name\":\"Camp\"}]},"
            + "{\"task\":51,\"stepList\":[{\"task\":51,\"step\":1,\"sort\":4,\"name\":\"Camp2\"}]},"
            + "{\"task\":300,\"stepList\":[{\"task\":300,\"step\":2,\"sort\":1,\"name\":\"Main\"}]},"
            + "{\"task\":301,\"stepList\":[{\"task\":301,\"step\":1,\"sort\":1,\"name\":\"Main2\"}]}"))
        {
            GameCenter.sceneMng = SceneMng.CreateNew();
            wire.Push(new pt_task_list_d013 { tasks = {
                new task_list_info { taskid = 50, taskstep = 1, state = (byte)TaskStateType.Finished },
                new task_list_info { taskid = 300, taskstep = 2, state = (byte)TaskStateType.Process } } });

            // a new main task: the main task held stays
            wire.Push(new pt_update_task_d014 { tasks = { new task_list_info { taskid = 301, taskstep = 1, state = (byte)TaskStateType.Process } } });
            Assert.Equal(new[] { 300, 301 }, GameCenter.taskMng.GetTaskDic(TaskType.Main).Keys.OrderBy(k => k));

            // the next camp task: the finished one is ended under its own id
            wire.Push(new pt_update_task_d014 { tasks = { new task_list_info { taskid = 51, taskstep = 1, state = (byte)TaskStateType.Process } } });
            Assert.True(GameCenter.taskMng.IsTaskEnded(50, TaskType.CampReward));
            Assert.False(GameCenter.taskMng.IsTaskEnded(51, TaskType.CampReward));
            Assert.Equal(new[] { 51 }, GameCenter.taskMng.GetTaskDic(TaskType.CampReward).Keys);
        }
    }
}
