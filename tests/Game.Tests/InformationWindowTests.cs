using System.IO;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The character information window (GUIType.INFORMATION, StateWnd) opened on its attributes page as the menu does, its tabs one
/// group; then on its promotion page as the main screen's promotion pop-up does: it shows the next stage after the one the
/// server sent, and the promote button asks for it.
/// </summary>
[Collection("Engine")]
public class InformationWindowTests
{
    const string Wnd = "GameCenter/UIRoot/INFORMATION/";

    [Fact]
    public void PromotionPageShowsTheNextStageAndPromoteAsksForIt()
    {
        using (Wire wire = JobTests.Enter(c => { c.InitPlayerUpRefTable(); c.InitCosmeticRefTable(); }, "PlayerUp", "PlayerUpRefTable",
            "{\"playerUpID\":1,\"openLv\":1,\"upDse\":\"first\"},{\"playerUpID\":2,\"openLv\":1,\"upDse\":\"second\"}",
            "dressConfig", "DressConfigRefTable", "{\"id\":6001,\"prof\":1,\"dressName\":\"White\",\"maxLv\":5}"))
        {
            Wire.Views("UI/INFORMATION");
            wire.Push(new pt_usr_promotion_lev_d516 { usr_class = 1 });

            // the menu opens it on the attributes page; the tabs are one group, so another tab leaves that page
            GameCenter.uIMng.SwitchToUI(GUIType.INFORMATION, SubGUIType.INFORMATION, GUIType.MENU);
            StateWnd wnd = GameCenter.uIMng.GetGui<StateWnd>();
            Assert.True(wnd.toggles[0].value && wnd.subWndArray[1].gameObject.activeSelf);
            Assert.True(UIHost.Click(Wnd + "ClothTab"));
            Assert.False(wnd.toggles[0].value || wnd.subWndArray[1].gameObject.activeSelf);

            GameCenter.uIMng.SwitchToUI(GUIType.INFORMATION, SubGUIType.PlayerUpSubWnd, GUIType.NONE);
            PlayerUpSubWnd page = (PlayerUpSubWnd)wnd.subWndArray[0];
            Assert.True(wnd.toggles[1].value && page.gameObject.activeSelf);
            Assert.Equal("second", page.stageNum.text);

            Assert.True(UIHost.Click(Wnd + "PlayerUp/UpLevBtn"));
            JobTests.Request<pt_action_d002>(wire, p => p.action == 4030);

            Assert.True(UIHost.Click(Wnd + "Close"));
            Assert.False(wnd.IsOpen || page.gameObject.activeSelf);
        }
    }

    [Fact]
    public void ClothTabListsTheFashionsAndWearsTheChosenOne()
    {
        using (Wire wire = JobTests.Enter(c => c.InitCosmeticRefTable(), "dressConfig", "DressConfigRefTable",
            "{\"id\":6001,\"prof\":1,\"dressName\":\"White\",\"maxLv\":5},{\"id\":6002,\"prof\":1,\"dressName\":\"Black\",\"maxLv\":5}"))
        {
            Wire.Views("UI/INFORMATION", "GUI/Fitting_room/Single_Fation_P11");
            GameCenter.uIMng.SwitchToUI(GUIType.INFORMATION, SubGUIType.INFORMATION, GUIType.MENU);
            Assert.True(UIHost.Click(Wnd + "ClothTab"));
            JobTests.Request<pt_action_d002>(wire, p => p.action == 1203);
            pt_item_model_clothes_d146 all = new pt_item_model_clothes_d146();
            all.item_model_clothes.Add(new item_model_clothes { type = 6001, state = 1, lev = 1 });
            wire.Push(all);

            FashionWnd page = (FashionWnd)GameCenter.uIMng.GetGui<StateWnd>().subWndArray[2];
            Assert.True(page.gameObject.activeSelf);
            Assert.Equal(new[] { "[b]White", "[b]Black" }, System.Linq.Enumerable.Select(page.parent.GetChildList(), t => t.GetComponent<FashionItem>().fashionName.text));
            Assert.Equal("[b]White Lv.1", page.fashionName.text);
            Assert.True(UIHost.Click(Wnd + "Cloth/WearBtn"));
            Assert.Equal(6001ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == 1204).data);
        }
    }
}
