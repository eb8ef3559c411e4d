using System.IO;
using System.Linq;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The camp red bag window (GUIType.CAMPREDBAG) opened from its view as the main screen's red bag button does: it lists
/// the bags CampRedBagMng gets, a grab (once confirmed) asks the server for that bag and the new list marks it grabbed.
/// The camp choice window (GUIType.CAMPJOIN) opened as the menu's camp button does shows both camps; a camp's button (its handler bound in
/// the view, as the editor binds it) asks to join it.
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
        using (Wire wire = JobTests.Enter(c => { c.InitServerMSGRefTable(); c.InitCampRefTable(); }, "serverMSG", "ServerMSGRefTable", "{\"id\":440,\"refData\":{\"messStr\":\"Grab #0#?\"}}",
            "CampConfig", "CampRefTable", "{\"campId\":2,\"campDes\":\"Union\"},{\"campId\":3,\"campDes\":\"Tripe\"}"))
        {
            Wire.Views("UI/CAMPREDBAG", "UI/MESSAGE", "UI/CAMPJOIN");

            // opened as MainFightWnd.OnClickCampRedBox does; it asks the list and draws the reply
            wire.DropSent();
            GameCenter.uIMng.SwitchToUI(GUIType.CAMPREDBAG);
            JobTests.Request<pt_action_d002>(wire, p => p.action == 77);
            CampRedBagWnd wnd = GameCenter.uIMng.GetGui<CampRedBagWnd>();
            wire.Push(Bags(1));
            CampRedBagItem row = wnd.redBagGrid.GetChildList().Single().GetComponent<CampRedBagItem>();
            Assert.Equal(new[] { "Boss", "luck " }, new[] { row.senderOfRedBagLabel.text, row.redBagPassWordLabel.text });
            Assert.True(row.redBagCatchButton.gameObject.activeSelf && !row.hasCachedLabel.gameObject.activeSelf && !wnd.noRedbag.activeSelf);

            // grab asks to confirm with the password, then asks for the bag and the list again, whose reply marks it grabbed
            Assert.True(UIHost.Click(row.redBagCatchButton.gameObject));
            Wire.Until(() => GameObject.Find("GameCenter/UIRoot/MESSAGE/Label") != null && GameObject.Find("GameCenter/UIRoot/MESSAGE/Label").GetComponent<UILabel>().text == "Grab luck?");
            Assert.True(UIHost.Click("GameCenter/UIRoot/MESSAGE/YesBtn"));
            Assert.Equal(5ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == 78).data);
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
            GameCenter.uIMng.HideGUI(GUIType.CAMPJOIN);
        }
    }
}
