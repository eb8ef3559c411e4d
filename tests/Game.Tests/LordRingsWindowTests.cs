using System.IO;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The magic ring window (GUIType.LORDRINGS) opened from its view: the owned ring the server pushes is shown,
/// the challenges it has left of paraConfig 1201's count, its level-up button without the consume item (paraConfig 1) says so (message 12), its equip button sends the equip request
/// and the server's reply marks it worn.
/// </summary>
[Collection("Engine")]
public class LordRingsWindowTests
{
    const string Wnd = "GameCenter/UIRoot/LORDRINGS/";

    [Fact]
    public void AnOwnedRingShowsAndEquipsFromTheWindow()
    {
        using (Wire wire = JobTests.Enter(c => { c.InitRingRefTable(); c.InitRingLevelRefTable(); c.InitParaRefTable(); },
            "paraConfig", "ParaConfigRefTable", "{\"id\":1,\"val\":5201},{\"id\":1201,\"val\":5}",
            "RingConfig", "RingConfigRefTable", "{\"id\":1,\"name\":\"Ember\",\"gs\":100}",
            "RingLevel", "RingLevelRefTable", "{\"level\":3,\"exp\":120,\"gsGrow\":2}"))
        {
            Wire.Views("UI/LORDRINGS");

            // opened as the menu's ring button does; the window asks for the rings and the reply selects ring 1
            GameCenter.uIMng.SwitchToUI(GUIType.LORDRINGS, GUIType.MENU);
            JobTests.Request<pt_action_d002>(wire, p => p.action == (int)C2G.MAGICRING_INFO);
            pt_magic_ring_info_d503 info = new pt_magic_ring_info_d503();
            info.magicring_list.Add(new magicring_list { ring_id = 1, state = 1, lev = 3, exp = 30, challenge_num = 2 });
            wire.Push(info);
            RingsWnd wnd = GameCenter.uIMng.GetGui<RingsWnd>();
            Assert.Equal("Ember", wnd.ringName.text);
            Assert.True(wnd.haveLockGo.activeSelf);
            Assert.Equal("200", wnd.fightLabel.text);
            Assert.Equal("3", wnd.levLabel.text);
            Assert.Equal("30/120", wnd.expLabel.text);
            Assert.Equal("3/5", wnd.changleNum.text);

            Assert.True(UIHost.Click(Wnd + "Have/UpOnceBtn"));
            Assert.Equal(12, GameCenter.messageMng.PopClientMsg().messID);

            Assert.True(UIHost.Click(Wnd + "Have/EquipBtn"));
            Assert.Equal(1ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == (int)C2G.MAGIC_RING).data);
            info.magicid = 1;
            wire.Push(info);
            Assert.True(wnd.equRingUseGo.activeSelf);
            Assert.False(wnd.equRingBtn.gameObject.activeSelf);

            Assert.True(UIHost.Click(Wnd + "CloseBtn"));
            Assert.Null(GameCenter.uIMng.GetGui<RingsWnd>());
        }
    }
}
