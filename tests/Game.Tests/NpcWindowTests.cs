using System.IO;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The NPC dialogue (GUIType.NPCDIALOGUE, NPCDialogueWnd with its NpcWnd) opened from its view as CommandTriggerTaskTarget
/// does when the player reaches the NPC: it shows the NPC's words, name and function button and the task it offers;
/// the task row leads to the task's words and goal, whose accept button sends TaskMng's accept request and closes the dialogue.
/// </summary>
[Collection("Engine")]
public class NpcWindowTests
{
    [Fact]
    public void ReachingAnNpcShowsItsWordsAndTaskAndAcceptingTheTaskAsksTheServer()
    {
        LimboMng limbo = GameCenter.limboMng;
        using (Wire wire = JobTests.Enter(c => { c.InitNPCRefTable(); c.InitNPCAIRefTable(); c.InitNPCTypeRefTable(); c.InitTaskConfigTable(); },
            "SceneNPCConfig", "SceneNPCRefTable", "{\"id\":9,\"sceneVector\":{\"x\":2,\"y\":0,\"z\":3}}", "NPCAIConfig", "NPCAIRefTable", "{\"id\":9,\"npcId\":9,\"scene\":1}",
            "NpcType", "NPCTypeRefTable", "{\"id\":9,\"name\":\"Smith\",\"talk\":\"Hi\",\"function1\":1,\"function1Name\":\"Shop\"}",
            "taskConfig", "TaskConfigRefTable", "{\"task\":40,\"stepList\":[{\"task\":40,\"step\":1,\"sort\":1,\"name\":\"Herbs\","
            + "\"takeFromNpc\":{\"npcID\":9,\"text\":\"Bring herbs\"},\"tasknumDetails\":[\"Pick 5 herbs\"],\"coin\":30}]}"))
        {
            try
            {
                Wire.Views("UI/NPCDIALOGUE");
                GameCenter.cameraMng = wire.Root.AddComponent<CameraMng>();
                GameCenter.limboMng = LimboMng.CreateNew();
                wire.Push(new pt_req_load_scene_b104 { scene = 1, x = 2, z = 3 });
                GameCenter.curGameStage = wire.Root.AddComponent<DungeonStage>();
                GameCenter.curGameStage.sceneMng = GameCenter.sceneMng = SceneMng.CreateNew();
                MainPlayer me = MainPlayer.CreateDummy(GameCenter.mainPlayerMng.MainPlayerInfo);
                me.transform.parent = wire.Root.transform;
                Wire.Frame();
                // the task list offers task 40 at NPC 9 and places the scene's NPCs; the player stands at the NPC
                wire.Push(new pt_task_list_d013 { tasks = { new task_list_info { taskid = 40, taskstep = 1, state = (byte)TaskStateType.UnTake } } });
                Assert.True(new CommandTriggerTaskTarget { target = GameStageUtility.GetNPC(GameCenter.curGameStage, 9) }.Exec(me));

                NPCDialogueWnd wnd = GameCenter.uIMng.GetGui<NPCDialogueWnd>();
                NpcWnd npc = wnd.npcWnd;
                Assert.True(wnd.IsOpen && GameCenter.taskMng.IsOpenDialog);
                Assert.Equal(new[] { "[b]Smith", "[b]Hi", "[b]Shop", "[b]Herbs" }, new[] { npc.npcName.text, npc.npcText.text, npc.func_lab[0].text, npc.tasks[0].taskName.text });
                Assert.True(npc.func[0].activeSelf && !npc.func[1].activeSelf && npc.tasks[0].gameObject.activeSelf && !npc.tasks[1].gameObject.activeSelf);

                Assert.True(UIHost.Click(npc.tasks[0].gameObject));
                Assert.Equal(new[] { "[b]Bring herbs", "[b]Pick 5 herbs", "[b]30" }, new[] { npc.npcText.text, npc.goalLab.text, npc.coinRewardLab.text });
                Assert.True(npc.gameTaskReward.activeSelf && npc.reciveLab.activeSelf && !npc.finishLab.activeSelf);
                // the accept button acts a tenth of a second after the click
                Assert.True(UIHost.Click("GameCenter/UIRoot/NPCDIALOGUE/Npc/Next"));
                EngineHost.RunFrame(0.2f);
                pt_accept_task_d015 accept = JobTests.Request<pt_accept_task_d015>(wire, p => true);
                Assert.Equal(new uint[] { 40, 1 }, new[] { accept.taskid, accept.taskstep });
                Assert.False(wnd.IsOpen || GameCenter.taskMng.IsOpenDialog);
            }
            finally
            {
                GameCenter.curGameStage = null;
                GameCenter.limboMng = limbo;
                GameCenter.cameraMng = null;
            }
        }
    }
}
