using System.IO;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The character information window (GUIType.INFORMATION, StateWnd) opened on its attributes page as the menu does, its tabs one
/// group; then on its promotion page as the main screen's promotion pop-up does: it shows the next stage after the one the
/// server sent with its goals' titles, and the promote button asks for it; then on its paragon page with the points to spend.
/// </summary>
[Collection("Engine")]
public class InformationWindowTests
{
    const string Wnd = "GameCenter/UIRoot/INFORMATION/";

    [Fact]
    public void PromotionPageShowsTheNextStageAndPromoteAsksForIt()
    {
        using (Wire wire = JobTests.Enter(c => { c.InitPlayerUpRefTable(); c.InitCosmeticRefTable(); c.InitParaRefTable(); c.InitPeakLvRefTable(); }, "PlayerUp", "PlayerUpRefTable",
            "{\"playerUpID\":1,\"openLv\":1,\"upDse\":\"first\"},{\"playerUpID\":2,\"openLv\":1,\"upDse\":\"second\",\"counterList\":[{\"counterID\":1,\"countreNum\":3}],\"wordsTitle\":[\"Kill\"]}",
            "paraConfig", "ParaConfigRefTable", "{\"id\":802,\"intVal\":100},{\"id\":1067,\"val\":5}",
            "peakLevel", "PeakLevelRefTable", "{\"peakLevel\":0,\"newPeakPoint\":10}",
            "dressConfig", "DressConfigRefTable", "{\"id\":6001,\"prof\":1,\"dressName\":\"White\",\"maxLv\":5}"))
        {
            Wire.Views("UI/INFORMATION");
            wire.Push(new pt_usr_promotion_lev_d516 { usr_class = 1 });
            wire.Push(new pt_usr_promotion_config_d515 { promotion_count_list = { new promotion_count_list { sort = 1, num = 4 } } });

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
            Assert.Equal("Kill", GameObject.Find(Wnd + "PlayerUp/Tasks/Task(Clone)/Title").GetComponent<UILabel>().text);

            Assert.True(UIHost.Click(Wnd + "PlayerUp/UpLevBtn"));
            JobTests.Request<pt_action_d002>(wire, p => p.action == 4030);

            // the promotion pop-up's button opens the paragon page (PlayerUpShowWnd.GoToAddPoint): each tab has the
            // level's 10 points and 5 (paraConfig 1067) for the stage reached
            GameCenter.uIMng.SwitchToUI(GUIType.INFORMATION, SubGUIType.PEAKLV, GUIType.NONE);
            Assert.True(wnd.toggles[2].value);
            Assert.Equal("15", GameObject.Find(Wnd + "Peak/AttTab/Point").GetComponent<UILabel>().text);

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
