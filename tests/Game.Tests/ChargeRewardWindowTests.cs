using System.Collections.Generic;
using System.Linq;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The recharge-reward window (GUIType.CHARGEREWARD) opened as the mini-map's charge-reward button does with no charge yet:
/// the first-charge page with the reward tabs, which ask for the single-recharge activity; its tab leads to the
/// single-recharge window, whose reached tier claims (d003 4141) and the claim's reply asks the tiers again.
/// </summary>
[Collection("Engine")]
public class ChargeRewardWindowTests
{
    [Fact]
    public void FirstChargePageLeadsToTheSingleRechargeTiersAndAReachedOneClaims()
    {
        using (Wire wire = JobTests.Enter(c => c.InitRechargeFirstRefTable(), "chargeFirstConfig", "ChargeFirstRefTable", "{\"id\":1}"))
        {
            Wire.Views("UI/CHARGEREWARD", "UI/SINGLERECHARGE");
            GameCenter.uIMng.SwitchToUI(GUIType.CHARGEREWARD);
            NewFirstChargeWnd first = GameCenter.uIMng.GetGui<NewFirstChargeWnd>();
            Assert.True(first.rechargeBtn6.activeSelf && !first.receiveBtn.activeSelf);
            JobTests.Request<pt_action_d002>(wire, p => p.action == 4136);

            Assert.True(UIHost.Click("GameCenter/UIRoot/CHARGEREWARD/SingleToggle"));
            Assert.False(first.IsOpen);
            ChargeSingleWnd single = GameCenter.uIMng.GetGui<ChargeSingleWnd>();
            wire.Push(new pt_single_recharge_info_d302 { startTime = 1, endTime = 2, singles = new List<single_des> { new single_des { type = 60, max_times = 2, get_times = 1, pick_times = 0 } } });
            ChargeSingleItemUI tier = single.grid.GetChildList().Single().GetComponent<ChargeSingleItemUI>();
            Assert.Equal("[b]1/2", tier.buyTimeNum.text);

            Assert.True(UIHost.Click(tier.receiveBtn));
            Assert.Equal(60ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == 4141).data);
            wire.Push(new pt_picked_single_recharge_d307 { type = 60 });
            JobTests.Request<pt_action_d002>(wire, p => p.action == 4136);
            GameCenter.uIMng.HideGUI(GUIType.SINGLERECHARGE);
        }
    }
}
