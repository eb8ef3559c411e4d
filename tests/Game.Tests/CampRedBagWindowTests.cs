using System.IO;
using System.Linq;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The camp red bag window (GUIType.CAMPREDBAG) opened from its view as the main screen's red bag button does: it lists
/// the bags CampRedBagMng gets, sending without a password is refused, a grab (once confirmed) asks the server for that bag, its answer
/// shows the result window and the new list marks it grabbed.
/// The camp choice window (GUIType.CAMPJOIN) opened as the menu's camp button does shows both camps; a camp's button (its handler bound in
/// the view, as the editor binds it) asks to join it, and the answer opens the camp window on its base page.
/// The country-fight window's task page (GUIType.COUNTRYFIGHTWND) asks the country task's star and round, and shows its answer with the task.
/// </summary>
[Collection("Engine")]
public class CampRedBagWindowTests
{
    const string Wnd = "GameCenter/UIRoot/CAMPREDBAG/";

    static pt_pwd_red_info_d259 Bags(uint state)
    {
        return new pt_pwd_red_info_d259 { num = 1, reds = { new pwd_red_list { id = 5, guild_id = 2, pwd_context = "luck ", state = state, give_name = "Boss", time = 100 } } };
    }

    [Fact]
    public void CampRedBagWindowListsTheBagsAndGrabsOnConfirm()
    {
        using (Wire wire = JobTests.Enter(c => { c.InitServerMSGRefTable(); c.InitCampRefTable(); c.InitAngelRankRefTable(); c.InitCampActRefTable(); },
            "serverMSG", "ServerMSGRefTable", "{\"id\":440,\"refData\":{\"messStr\":\"Grab #0#?\"}},{\"id\":47,\"refData\":{\"messStr\":\"No password\"}}",
            "militaryconfig", "militaryconfigRefTable", "{\"id\":1,\"camp\":2,\"level\":0,\"name\":\"Private\"}",
            "CampConfig", "CampRefTable", "{\"campId\":2,\"campDes\":\"Union\"},{\"campId\":3,\"campDes\":\"Tripe\"}",
            "campactivity", "CampActivityRefTable", "{\"id\":7,\"campId\":2,\"type\":2},{\"id\":9,\"campId\":2,\"type\":1,\"npcId\":9161}"))
        {
            Wire.Views("UI/CAMPREDBAG", "UI/MESSAGE", "UI/CAMPJOIN", "UI/CAMPREDBAGCATCHEDRESULT", "UI/CAMPMAIN");

            // opened as MainFightWnd.OnClickCampRedBox does; it asks the list and draws the reply
            wire.DropSent();
            GameCenter.uIMng.SwitchToUI(GUIType.CAMPREDBAG);
            JobTests.Request<pt_action_d002>(wire, p => p.action == 77);
            CampRedBagWnd wnd = GameCenter.uIMng.GetGui<CampRedBagWnd>();
            wire.Push(Bags(1));
            CampRedBagItem row = wnd.redBagGrid.GetChildList().Single().GetComponent<CampRedBagItem>();
            Assert.Equal(new[] { "Boss", "luck " }, new[] { row.senderOfRedBagLabel.text, row.redBagPassWordLabel.text });
            Assert.True(row.redBagCatchButton.gameObject.activeSelf && !row.hasCachedLabel.gameObject.activeSelf && !wnd.noRedbag.activeSelf);

            // sending with no password is refused
            Assert.True(UIHost.Click(Wnd + "SendBtn"));
            Wire.Until(() => GameObject.Find("GameCenter/UIRoot/MESSAGE/Label") != null && GameObject.Find("GameCenter/UIRoot/MESSAGE/Label").GetComponent<UILabel>().text == "No password");

            // grab asks to confirm with the password, then asks for the bag and the list again, whose reply marks it grabbed
            Assert.True(UIHost.Click(row.redBagCatchButton.gameObject));
            Wire.Until(() => GameObject.Find("GameCenter/UIRoot/MESSAGE/Label") != null && GameObject.Find("GameCenter/UIRoot/MESSAGE/Label").GetComponent<UILabel>().text == "Grab luck?");
            Assert.True(UIHost.Click("GameCenter/UIRoot/MESSAGE/YesBtn"));
            Assert.Equal(5ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == 78).data);
            // the grab's answer opens the result over the list: 50 diamonds, 7 of 20 left
            wire.Push(new pt_rev_red_response_d25a { id = 5, diamond = 50, red_num = 7, red_max_num = 20 });
            CampRedBagResultWnd result = GameCenter.uIMng.GetGui<CampRedBagResultWnd>();
            Assert.Equal("50 7/20", result.DiamondNumLabel.text + " " + result.RedBagRemainderLabel.text);
            Assert.True(UIHost.Click("GameCenter/UIRoot/CAMPREDBAGCATCHEDRESULT/CloseBG"));
            Assert.Null(GameCenter.uIMng.GetGui<CampRedBagResultWnd>());
            JobTests.Request<pt_action_d002>(wire, p => p.action == 77);
            wire.Push(Bags(2));
            Assert.Same(row, wnd.redBagGrid.GetChildList().Single().GetComponent<CampRedBagItem>());
            Assert.True(row.hasCachedLabel.gameObject.activeSelf && !row.redBagCatchButton.gameObject.activeSelf);

            Assert.True(UIHost.Click(Wnd + "CloseBtn"));
            Assert.Null(GameCenter.uIMng.GetGui<CampRedBagWnd>());

            GameCenter.uIMng.SwitchToUI(GUIType.CAMPJOIN, GUIType.MENU);
            CampSelectWnd join = GameCenter.uIMng.GetGui<CampSelectWnd>();
            Assert.Equal(new[] { "[b]Tripe", "[b]Union" }, new[] { join.tripeDes.text, join.unionDes.text });
            Assert.True(UIHost.Click("GameCenter/UIRoot/CAMPJOIN/UnionBtn")); // the handler the view's button names
            Assert.Equal(2ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == (int)CampAction.JOINCAMP).data);
            // the join's answer opens the camp window on its base page
            wire.Push(new pt_join_camp_d21c { campid = 2 });
            CampMainWnd camp = GameCenter.uIMng.GetGui<CampMainWnd>();
            Assert.Equal("[b]Private", ((CampNewBaseWnd)camp.subWndArray[0]).militaryNameLab.text);
            Assert.True(camp.subWndArray[0].gameObject.activeSelf && !camp.subWndArray[1].gameObject.activeSelf);
            Assert.Null(GameCenter.uIMng.GetGui<CampSelectWnd>());
            GameCenter.uIMng.HideGUI(GUIType.CAMPMAIN);
        }
    }

    [Fact]
    public void CountryTaskPageAsksTheRoundAndShowsTheTask()
    {
        using (Wire wire = JobTests.Enter(c => { c.InitTaskConfigTable(); c.InitTextReplaceConfigRefTable(); },
            "taskConfig", "TaskConfigRefTable", "{\"task\":5001,\"stepList\":[{\"task\":5001,\"step\":1,\"sort\":\"CountryDailyProtect\",\"detail_talk\":\"Guard\"}]}",
            "textReplace", "TextReplaceConfigRefTable", "{\"id\":12,\"textReplace\":\"Round #0#\"},{\"id\":13,\"textReplace\":\"Done\"}"))
        {
            Wire.Views("UI/COUNTRYFIGHTWND");
            GameCenter.sceneMng = SceneMng.CreateNew(); // the task list places its NPCs
            // a level-55 player of camp 2 while the war is on with camp 3 defending: camp 2's task is the protect task
            GameCenter.mainPlayerMng = MainPlayerMng.CreateNew(new MainPlayerInfo(new pt_usr_info_b102 { id = 1000, prof = 1, name = "Me", level = 55, camp = 2 }));
            wire.Push(new pt_national_war_data_d237 { stat = 4, def_camp = 3 });
            wire.Push(new pt_task_list_d013 { tasks = { new task_list_info { taskid = 5001, taskstep = 1, state = (byte)TaskStateType.Process } } });
            wire.DropSent();
            GameCenter.uIMng.SwitchToUI(GUIType.COUNTRYFIGHTWND, SubGUIType.COUNRYTASK);
            JobTests.Request<pt_action_d002>(wire, p => p.action == 1260);
            wire.Push(new pt_fortress_task_info_d172 { task_id = 5001, task_step = 1, task_star = 3, task_loop = 2 });
            CountryFightOneTask task = GameObject.Find("GameCenter/UIRoot/COUNTRYFIGHTWND/Task/Down").GetComponent<CountryFightOneTask>();
            Assert.Equal(("[b]Round 2", 210, "[b]Guard"), (task.taskCount.text, task.star.width, task.taskDes.text)); // 70 px a star
        }
    }
}
