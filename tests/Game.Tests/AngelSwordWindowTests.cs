using System.IO;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The angel sword window (GUIType.ANGELSWORD, NewAngelSwordMainWnd) opened on its advance page as the task window does:
/// it shows the sword level the server gave AngelSwordMng, its upgrade button asks to upgrade and the reply shows the new level.
/// </summary>
[Collection("Engine")]
public class AngelSwordWindowTests
{
    const string Wnd = "GameCenter/UIRoot/ANGELSWORD/";

    [Fact]
    public void AdvancePageShowsTheSwordLevelAndUpgradeAsksAndShowsTheNewLevel()
    {
        using (Wire wire = JobTests.Enter(c => { c.InitAngelSwordRefTable(); c.InitParaRefTable(); },
            "AngelSword", "AngelSwordRefTable", "{\"level\":3,\"id\":1,\"itemProp\":[{\"itemId\":0}]},{\"level\":4,\"id\":1,\"itemProp\":[{\"itemId\":0}]}",
            "paraConfig", "ParaConfigRefTable", "{\"id\":1002,\"val\":10}"))
        {
            try
            {
                Wire.Views("UI/ANGELSWORD");
                MainPlayer.CreateDummy(GameCenter.mainPlayerMng.MainPlayerInfo); // the advance page reads the player's level
                wire.Push(new pt_init_magic_weapons_info_d420 { magic_weapons_lev = 3 });

                GameCenter.uIMng.SwitchToUI(GUIType.ANGELSWORD, SubGUIType.Advanced);
                AngelSwordAdvanced adv = GameCenter.uIMng.GetGui<NewAngelSwordMainWnd>().AngelSwordAdvanced;
                JobTests.Request<pt_action_d002>(wire, p => p.action == (int)ActionType.REFLUSH_MAGIC_WEAPONS);
                Assert.True(adv.gameObject.activeSelf);
                Assert.Equal("3", adv.levLab.text);
                Assert.True(adv.canUpObj.activeSelf);

                Assert.True(UIHost.Click(Wnd + "Advanced/UpBtn"));
                JobTests.Request<pt_action_d002>(wire, p => p.action == (int)ActionType.UP_MAGIC_WEAPONS);
                wire.Push(new pt_magic_weapons_d418 { magic_weapons_lev = 4 });
                Assert.Equal("4", adv.levLab.text);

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
