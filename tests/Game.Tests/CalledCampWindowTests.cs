using System.IO;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The camp call-up window (GUIType.CALLEDCAMP) opened from its view as the main screen's call button does: its close button
/// shuts it unsent; its confirm sends AngelMng's call request for the chosen level with bound and unbound diamonds pooled,
/// then closes, and the reply puts the call's cooldown on the leader permissions the manager holds.
/// </summary>
[Collection("Engine")]
public class CalledCampWindowTests
{
    const string Wnd = "GameCenter/UIRoot/CALLEDCAMP/";

    [Fact]
    public void ConfirmSendsTheCallForTheChosenLevelAndCloseDoesNot()
    {
        using (Wire wire = JobTests.Enter())
        {
            Wire.Views("UI/CALLEDCAMP");
            wire.Push(new pt_camp_leader_power_d26f { call_cd = 0 });
            MainPlayerInfo info = GameCenter.mainPlayerMng.MainPlayerInfo;
            info.ChangeValue(new property { sort = (uint)AttrType.basic, type = (uint)ActorBaseTag.BindDiamond, data = 30 });
            info.ChangeValue(new property { sort = (uint)AttrType.basic, type = (uint)ActorBaseTag.Diamond, data = 20 });
            wire.DropSent();

            // opened as MainFightWnd.CallEverybody does; closing sends nothing
            GameCenter.uIMng.SwitchToUI(GUIType.CALLEDCAMP);
            Assert.True(UIHost.Click(Wnd + "CloseBtn"));
            Assert.Null(GameCenter.uIMng.GetGui<CalledCampWnd>());

            // 30 bound + 20 unbound is enough: confirm calls at the chosen level and closes
            GameCenter.uIMng.SwitchToUI(GUIType.CALLEDCAMP);
            GameCenter.uIMng.GetGui<CalledCampWnd>().popupList.value = "40";
            Assert.True(UIHost.Click(Wnd + "SureBtn"));
            Assert.Equal(40ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == 117).data);
            Assert.Null(GameCenter.uIMng.GetGui<CalledCampWnd>());
            wire.Push(new pt_camp_call_d26d { cd_time = 30 });
            Assert.Equal(30u, GameCenter.angelMng.CurJurisInfo.cdtime);
        }
    }
}
