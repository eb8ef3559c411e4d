using System.IO;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The function menu (GUIType.MENU, MenuWnd) opened as the character panel's button does: it shows the unread mail count,
/// an unlocked function's button opens its window with the menu as return window, a locked one's opens nothing.
/// </summary>
[Collection("Engine")]
public class MenuWindowTests
{
    const string Wnd = "GameCenter/UIRoot/MENU/";

    [Fact]
    public void MenuShowsUnreadMailAndOpensOnlyUnlockedFunctionsReturningToItself()
    {
        using (Wire wire = JobTests.Enter(c => { c.InitTaskConfigTable(); c.InitSysOpenRefTable(); c.InitParaRefTable(); c.InitPlayerExpRefTable(); },
            "playerExpConfig", "PlayerExpRefTable", "{\"level\":0,\"exp\":100}",
            "taskConfig", "TaskConfigRefTable", "{\"task\":1,\"stepList\":[{\"task\":1,\"step\":2,\"sort\":1,\"name\":\"Main\"}]}",
            "sysOpen", "SysOpenRefTable", "{\"id\":1,\"sysId\":107}",
            "paraConfig", "ParaConfigRefTable", "{\"id\":2,\"val\":30},{\"id\":3,\"val\":5},{\"id\":13,\"val\":10},{\"id\":14,\"val\":10},{\"id\":1077,\"des\":\"19:00\"},{\"id\":1078,\"des\":\"19:30\"}"))
        {
            Wire.Views("UI/MAINFIGHT", "UI/MENU", "UI/RANKING", "UI/FRIEND");
            // the main task reached unlocks the rank board (sysOpen row 1); friends stay locked
            GameCenter.sceneMng = SceneMng.CreateNew();
            GameCenter.curGameStage = wire.Root.AddComponent<GameStage>(); // the main screen opens in a scene
            MainPlayer.CreateDummy(GameCenter.mainPlayerMng.MainPlayerInfo).transform.parent = wire.Root.transform;
            wire.Push(new pt_task_list_d013 { tasks = { new task_list_info { taskid = 1, taskstep = 2, state = (byte)TaskStateType.Process } } });
            pt_req_mail_d20a mails = new pt_req_mail_d20a();
            mails.mails.Add(new pt_req_mail_d20a.mail_info { mail_id = 1, title = "a" });
            mails.mails.Add(new pt_req_mail_d20a.mail_info { mail_id = 2, title = "b", is_read = 1 });
            wire.Push(mails);

            GameCenter.uIMng.SwitchToUI(GUIType.MAINFIGHT, GUIType.NONE);
            Assert.True(UIHost.Click("GameCenter/UIRoot/MAINFIGHT/Character/CharacterBtn"));
            MenuWnd wnd = GameCenter.uIMng.GetGui<MenuWnd>();
            Assert.True(wnd.newMailTip.gameObject.activeSelf);
            Assert.Equal("1", wnd.newMailTip.text);

            Assert.False(UIHost.Click(Wnd + "Friend"));
            Assert.Null(GameCenter.uIMng.GetGui<MyFriendsWnd>());
            Assert.True(UIHost.Click(Wnd + "Rank"));
            JobTests.Request<pt_action_int_d003>(wire, p => p.action == 4151);
            Assert.NotNull(GameCenter.uIMng.GetGui<NewRankingWnd>());
            Assert.False(wnd.IsOpen);
            GameCenter.uIMng.HideGUI(GUIType.RANKING);
            Assert.True(wnd.IsOpen);
            Assert.True(UIHost.Click(Wnd + "BlankSpace"));
            Assert.False(wnd.IsOpen);
            Object.DestroyImmediate(GameCenter.curMainPlayer.gameObject);
            GameCenter.curMainPlayer = null;
            GameCenter.curGameStage = null;
        }
    }
}
