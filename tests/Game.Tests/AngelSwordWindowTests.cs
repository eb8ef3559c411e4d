using System.IO;
using System.Linq;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The angel sword window (GUIType.ANGELSWORD, NewAngelSwordMainWnd) opened on its choose page as the menu does: a row a sword
/// of the res table, the current one with the level the server gave AngelSwordMng, the next one not got; the current row's
/// button opens the advance page, whose upgrade button asks to upgrade and the reply shows the new level; a step costing more
/// god power than held says so.
/// </summary>
[Collection("Engine")]
public class AngelSwordWindowTests
{
    const string Wnd = "GameCenter/UIRoot/ANGELSWORD/";

    [Fact]
    public void AdvancePageShowsTheSwordLevelAndUpgradeAsksAndShowsTheNewLevel()
    {
        using (Wire wire = JobTests.Enter(c => { c.InitAngelSwordRefTable(); c.InitAngelSwordModelRefTable(); c.InitParaRefTable(); c.InitEquipmentRefTable(); },
            "res", "ResRefTable", "{\"id\":1,\"resOne\":11},{\"id\":2,\"resOne\":12}",
            "ItemConfig", "EquipmentRefTable", "{\"id\":110,\"name\":\"Sword\"},{\"id\":120,\"name\":\"Blade\"},{\"id\":8,\"name\":\"God power\",\"serverResId\":400}",
            "AngelSword", "AngelSwordRefTable", "{\"level\":3,\"id\":1,\"resOne\":11,\"itemProp\":[{\"itemId\":0}]},{\"level\":4,\"id\":1,\"consume\":150,\"itemProp\":[{\"itemId\":0}]}",
            "paraConfig", "ParaConfigRefTable", "{\"id\":1002,\"val\":10}"))
        {
            try
            {
                Wire.Views("UI/ANGELSWORD");
                MainPlayer.CreateDummy(GameCenter.mainPlayerMng.MainPlayerInfo); // the advance page reads the player's level
                wire.Push(new pt_init_magic_weapons_info_d420 { magic_weapons_lev = 3 });

                GameCenter.uIMng.SwitchToUI(GUIType.ANGELSWORD, SubGUIType.Choose, GUIType.MENU);
                NewAngelSwordWnd choose = GameCenter.uIMng.GetGui<NewAngelSwordMainWnd>().NewAngelSwordWnd;
                NewAngelSwordUI[] rows = choose.grid.GetChildList().Select(t => t.GetComponent<NewAngelSwordUI>()).ToArray();
                Assert.Equal(new[] { "SwordLv.3", "Blade" }, new[] { rows[0].activeName.text, rows[1].noGotName.text });
                Assert.True(rows[0].activeObj.activeSelf && rows[1].noGotObj.activeSelf && !rows[1].activeObj.activeSelf);

                Assert.True(UIHost.Click(rows[0].upBtn));
                AngelSwordAdvanced adv = GameCenter.uIMng.GetGui<NewAngelSwordMainWnd>().AngelSwordAdvanced;
                JobTests.Request<pt_action_d002>(wire, p => p.action == (int)ActionType.REFLUSH_MAGIC_WEAPONS);
                Assert.True(adv.gameObject.activeSelf);
                Assert.Equal("3", adv.levLab.text);
                Assert.True(adv.canUpObj.activeSelf);

                Assert.True(UIHost.Click(Wnd + "Advanced/UpBtn"));
                JobTests.Request<pt_action_d002>(wire, p => p.action == (int)ActionType.UP_MAGIC_WEAPONS);
                wire.Push(new pt_magic_weapons_d418 { magic_weapons_lev = 4 });
                Assert.Equal("4", adv.levLab.text);
                // level 4's step costs 150 god power (item 8), more than held: no request, message 1011
                Assert.Equal("[FF7B7BFF]0[-][FF7B7BFF]/150", adv.sliderNum.text);
                Assert.True(UIHost.Click(Wnd + "Advanced/UpBtn"));
                Assert.Equal(1011, GameCenter.messageMng.PopClientMsg().messID);

                Assert.True(UIHost.Click(Wnd + "CloseBtn"));
                Assert.Null(GameCenter.uIMng.GetGui<NewAngelSwordMainWnd>());
            }
            finally
            {
                if (GameCenter.curMainPlayer != null) Object.DestroyImmediate(GameCenter.curMainPlayer.gameObject);
                GameCenter.curMainPlayer = null;
            }
        }
    }
}
