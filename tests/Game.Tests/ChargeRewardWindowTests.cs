using System.Collections.Generic;
using System.Linq;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The recharge-reward window (GUIType.CHARGEREWARD) opened as the mini-map's charge-reward button does with no charge yet:
/// the first-charge page with the reward tabs, which ask for the single-recharge activity; its tab leads to the
/// single-recharge window (a tab of the same frame), whose tiers show their amount and rewards; a reached tier claims (d003 4141) and the claim's reply asks the tiers again.
/// </summary>
[Collection("Engine")]
public class ChargeRewardWindowTests
{
    [Fact]
    public void FirstChargePageLeadsToTheSingleRechargeTiersAndAReachedOneClaims()
    {
        using (Wire wire = JobTests.Enter(c => { c.InitRechargeFirstRefTable(); c.InitTextReplaceConfigRefTable(); }, "chargeFirstConfig", "ChargeFirstRefTable", "{\"id\":1}",
            "textReplace", "TextReplaceConfigRefTable", "{\"id\":16,\"textReplace\":\"Single #0#\"}"))
        {
            GameCenter.spawner = wire.Root.AddComponent<Spawner>(); // as GameCenter's awake state makes it
            Wire.Views("UI/CHARGEREWARD", "UI/SINGLERECHARGE", "GUI/Item_icon/Item_icon_p11");
            // the activity runs: the frame shows its tab while its end lies ahead
            wire.Push(new pt_single_recharge_info_d302 { startTime = 1, endTime = (uint)TimeStamp.TimeNowToInt() + 3600, singles = new List<single_des> { new single_des { type = 60, max_times = 2, get_times = 1, pick_times = 0, products = { new item_list { item_id = 501, item_num = 5 } } } } });
            GameCenter.uIMng.SwitchToUI(GUIType.CHARGEREWARD);
            NewFirstChargeWnd first = GameCenter.uIMng.GetGui<NewFirstChargeWnd>();
            Assert.True(first.rechargeBtn6.activeSelf && !first.receiveBtn.activeSelf);
            // the frame on the page's view opens with it: the tab of an activity that isn't on hides
            Assert.False(first.GetComponent<RechargeRewardMainWnd>().repeatToggle.gameObject.activeSelf);
            JobTests.Request<pt_action_d002>(wire, p => p.action == 4136);

            Assert.True(UIHost.Click("GameCenter/UIRoot/CHARGEREWARD/SingleToggle"));
            Assert.False(first.IsOpen);
            ChargeSingleWnd single = GameCenter.uIMng.GetGui<ChargeSingleWnd>();
            ChargeSingleItemUI tier = single.grid.GetChildList().Single().GetComponent<ChargeSingleItemUI>();
            Assert.Equal(new[] { "[b]Single 60", "[b]1/2" }, new[] { tier.diamondNum.text, tier.buyTimeNum.text });
            Assert.Single(tier.itemGrid.GetChildList()); // the tier's reward

            Assert.True(UIHost.Click(tier.receiveBtn));
            Assert.Equal(60ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == 4141).data);
            wire.Push(new pt_picked_single_recharge_d307 { type = 60 });
            JobTests.Request<pt_action_d002>(wire, p => p.action == 4136);
            // the window is a tab of the reward frame: the frame's close button hides it
            Assert.True(UIHost.Click("GameCenter/UIRoot/SINGLERECHARGE/CloseBtn"));
            Assert.False(single.IsOpen);
        }
    }
}
