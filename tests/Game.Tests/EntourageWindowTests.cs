using System.IO;
using System.Linq;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The entourage window (GUIType.ENTOURAGE_MAIN) opened as the menu's entourage button does: it asks for the entourage list,
/// shows the list the server sends (owned ones with their level, others with the souls they need), selects the first; with an exp
/// item held its add-exp button shows and, the hero being above the player's level, says so (message 375); its
/// fight button sends EntourageMng's fight request; the reply that puts it in the fight swaps fight for cancel.
/// </summary>
[Collection("Engine")]
public class EntourageWindowTests
{
    const string Wnd = "GameCenter/UIRoot/ENTOURAGE_MAIN/";

    [Fact]
    public void EntourageWindowShowsTheListAndTheFightButtonSendsTheFightRequest()
    {
        using (Wire wire = JobTests.Enter(c => { c.InitEntourageRefTable(); c.InitEquipmentRefTable(); c.InitParaRefTable(); }, "ItemConfig", "EquipmentRefTable", "{\"id\":5015,\"max\":99}", "Entourage", "EntourageRefTable",
            "{\"id\":2,\"petname\":\"Wolf\",\"res_name\":\"wolf\",\"needSoulNum\":10,\"propList\":[{\"tag\":101},{\"tag\":102},{\"tag\":116},{\"tag\":104},{\"tag\":112},{\"tag\":113}],\"showPropList\":[{\"growsValue\":120},{\"growsValue\":60},{\"growsValue\":10},{\"growsValue\":900},{\"growsValue\":5},{\"growsValue\":5}]},{\"id\":3,\"petname\":\"Bear\",\"res_name\":\"bear\",\"needSoulNum\":10,\"propList\":[{\"tag\":101},{\"tag\":102},{\"tag\":116},{\"tag\":104},{\"tag\":112},{\"tag\":113}],\"showPropList\":[{\"growsValue\":120},{\"growsValue\":60},{\"growsValue\":10},{\"growsValue\":900},{\"growsValue\":5},{\"growsValue\":5}]}",
            "paraConfig", "ParaConfigRefTable", "{\"id\":4,\"val\":10}"))
        {
            Wire.Views("UI/ENTOURAGE_MAIN", "GUI/Mercenary/Single_headShot_p11");

            GameCenter.uIMng.SwitchToUI(GUIType.ENTOURAGE_MAIN, GUIType.MENU);
            JobTests.Request<pt_action_d002>(wire, p => p.action == (int)EntourageActionType.ASKALL);
            wire.Push(new pt_entourage_list_d010 { entourage_list = {
                new entourage_list { etype = 3 },
                new entourage_list { etype = 2, lev = 5, estar = 1, fightType = (byte)FightType.GET } } });
            NewEntourageWnd wnd = GameCenter.uIMng.GetGui<NewEntourageWnd>();
            Assert.Equal("[b]5,[b]0/10", string.Join(",", wnd.uiFather.GetChildList().Select(t => t.GetComponent<NewEntourageItem>())
                .Select(i => i.lvObj.activeSelf ? i.lvLab.text : i.stoneNumLab.text)));
            Assert.Equal("[b]Wolf", wnd.nameLab.text);
            Assert.True(wnd.fightBtn.gameObject.activeSelf && !wnd.cancelFightBtn.gameObject.activeSelf);
            // no soul links; the Wolf's 0 souls are short of star 1's need (paraConfig 4): no star-up tip
            Assert.Equal("[b][94E1F5FF]0[-]/[13ef13]0[-]", wnd.linkLab.text);
            Assert.False(wnd.briefTip.activeSelf);

            wire.Push(new pt_item_info_d007 { bag_lev = 1, item_list = { new item_des { id = 31, type = 5015, num = 3, pos = 1 } } });
            Assert.True(UIHost.Click(Wnd + "AddExpBtn"));
            Assert.Equal(375, GameCenter.messageMng.PopClientMsg().messID);

            Assert.True(UIHost.Click(Wnd + "FightBtn"));
            Assert.Equal(2ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == (int)EntourageActionType.ASKTOFIGHT).data);
            wire.Push(new pt_entourage_info_d011 { eType = 2, fightType = 2, lev = 5, eStar = 1 });
            Assert.True(!wnd.fightBtn.gameObject.activeSelf && wnd.cancelFightBtn.gameObject.activeSelf);

            Assert.True(UIHost.Click(Wnd + "CloseBtn"));
            Assert.Null(GameCenter.uIMng.GetGui<NewEntourageWnd>());
        }
    }
}
