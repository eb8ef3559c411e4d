using System.IO;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The abyss window (GUIType.ABYSS) opened from its view as the card task's abyss entry does: it shows the player's
/// level and fatigue from the server's data and a row per abyss area, the first selected with its star bar, its drops
/// for the player's class and the walk button; an area above the player's level shows the level note; fly asks the server.
/// </summary>
[Collection("Engine")]
public class AbyssWindowTests
{
    const string Wnd = "GameCenter/UIRoot/ABYSS/";

    [Fact]
    public void AbyssWindowShowsPlayerAndAreasAndFlyAsksTheServer()
    {
        using (Wire wire = JobTests.Enter(c => { c.InitAbyssConfigRefTable(); c.InitEquipmentRefTable(); c.InitVipRefTable(); c.InitParaRefTable(); },
            "abyssConfig", "AbyssConfigRefTable", "{\"id\":1,\"name\":\"Rift\",\"map\":\"Cave\",\"monlv\":\"3\",\"explv\":7,\"sceneid\":300,\"droplistShow\":[2001,2002]},{\"id\":2,\"name\":\"Deep\",\"monlv\":\"99\",\"sceneid\":301}",
            "ItemConfig", "EquipmentRefTable", "{\"id\":2001,\"item_res\":\"sword\",\"req_prof\":0},{\"id\":2002,\"item_res\":\"staff\",\"req_prof\":2}",
            "VIPexp", "VIPexpRefTable", "{\"level\":0}",
            "paraConfig", "ParaConfigRefTable", "{\"id\":811,\"val\":100}"))
        {
            Wire.Views("UI/ABYSS", "GUI/Abyss/Single_abyss_p11", "GUI/Item_icon/Item_icon_p11");
            GameCenter.spawner = wire.Root.AddComponent<Spawner>();
            // the player as the server's login data gives it: level 5, fatigue 30
            GameCenter.mainPlayerMng = MainPlayerMng.CreateNew(new MainPlayerInfo(new pt_usr_info_b102 { id = 1000, prof = 1, name = "Me", level = 5, fatigue = 30 }));
            MainPlayer.CreateDummy(GameCenter.mainPlayerMng.MainPlayerInfo).transform.parent = wire.Root.transform;

            GameCenter.uIMng.SwitchToUI(GUIType.ABYSS);
            AbyssWnd wnd = GameCenter.uIMng.GetGui<AbyssWnd>();
            Assert.Equal(("Me", "5", "30/100"), (wnd.namePlayer.text, wnd.levelPlayer.text, wnd.tirdValue.text));
            Assert.Equal(0.3f, wnd.tirdPlayer.value, 3);
            Assert.Equal(2, wnd.parentUI.transform.childCount);
            AbyssEvery rift = wnd.parentUI.transform.GetChild(0).GetComponent<AbyssEvery>(), deep = wnd.parentUI.transform.GetChild(1).GetComponent<AbyssEvery>();
            Assert.Equal(("Rift", "Cave", "99"), (rift.nameLabel.text, rift.type.text, deep.level.text));
            // the first area is selected: its stars, the drop for every class only, and the walk button
            Assert.Equal(0.7f, wnd.starSlider.value, 3);
            Assert.Equal(1, wnd.container.transform.childCount);
            Assert.Equal("sword", wnd.container.transform.GetChild(0).GetComponent<ItemUI>().itemIcon.spriteName);
            Assert.True(wnd.walkToBtn.activeSelf && !wnd.lowLevelLab.gameObject.activeSelf);

            Assert.True(UIHost.Click(deep.gameObject));
            Assert.True(!wnd.walkToBtn.activeSelf && wnd.lowLevelLab.gameObject.activeSelf);
            Assert.True(UIHost.Click(rift.gameObject));
            Assert.True(UIHost.Click(Wnd + "FlyBtn"));
            pt_action_int_d003 fly = JobTests.Request<pt_action_int_d003>(wire, p => p.action == 9302);
            Assert.Equal(300UL, fly.data);
            // the manager raises the info event again: still one row per area
            GameCenter.abyssMng.AbyssInformationShow();
            Wire.Frame();
            Assert.Equal(2, wnd.parentUI.transform.childCount);

            Assert.True(UIHost.Click(Wnd + "CloseBtn"));
            Assert.Null(GameCenter.uIMng.GetGui<AbyssWnd>());
        }
    }
}
