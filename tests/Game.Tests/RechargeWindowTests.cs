using System.IO;
using System.Linq;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The recharge window (GUIType.NEWRECHARGEWND) opened from its view on the recharge page as the "not enough diamonds"
/// confirms do: it lists the Charge table's packs with the first-purchase bonus of those the server has not seen bought,
/// a pack's pay button only asks for an order, and the order goes to the billing SDK, which never pays: nothing is granted.
/// </summary>
[Collection("Engine")]
public class RechargeWindowTests
{
    [Fact]
    public void RechargePageShowsThePacksAndPayingOnlyOrdersWithoutGranting()
    {
        using (Wire wire = JobTests.Enter(c => c.InitRechargeRefTable(), "ChargeConfig", "ChargeRefTable",
            "{\"id\":2,\"chargeAmount\":3000,\"chargeName\":\"300\",\"fistChargePrize\":[300],\"titleLabel\":\"+300\",\"titleLabelBefore\":\"+30\"}," +
            "{\"id\":1,\"chargeAmount\":600,\"chargeName\":\"60\",\"fistChargePrize\":[60],\"titleLabel\":\"+60\",\"titleLabelBefore\":\"+6\"}"))
        {
            Wire.Views("UI/NEWRECHARGEWND");

            // opened as RechargeMng.TipRechargeDiamond's confirm does; the page asks which packs were bought, pack 2 was
            GameCenter.uIMng.SwitchToUI(GUIType.NEWRECHARGEWND, SubGUIType.RECHARGE);
            JobTests.Request<pt_action_d002>(wire, p => p.action == 4121);
            wire.Push(new pt_recharge_data_d233 { mutiple_prize = 2, datas = { new recharge_list { recharge_id = 2 } } });
            RechargeWnd page = (RechargeWnd)GameCenter.uIMng.GetGui<NewRechargeMainWnd>().subWndArray[0];
            SingleRecharge[] packs = page.grid.GetChildList().Select(t => t.GetComponent<SingleRecharge>()).ToArray();
            Assert.Equal(new[] { "60 600", "300 3000" }, packs.Select(p => p.rechargeName.text + " " + p.rmb.text));
            Assert.True(packs[0].des.gameObject.activeSelf);
            Assert.Equal("[b]+60", packs[0].des.text);
            Assert.False(packs[1].des.gameObject.activeSelf);

            // paying for pack 1 sends its order request only (the button locks); the order goes to the SDK, which is all
            LanreroSdkManager.Instance.Sent.Clear();
            Assert.True(UIHost.Click(packs[0].rechargeBtn));
            Assert.False(UIHost.Click(packs[0].rechargeBtn));
            Assert.Equal(1, JobTests.Request<pt_gen_order_e11e>(wire, p => true).recharge_id);
            wire.Push(new pt_recharge_orderid_d507 { orderid = "A17" });
            Assert.Equal(new[] { "U3dToSdk 25 1|6|A17" }, LanreroSdkManager.Instance.Sent);
            Assert.False(GameCenter.rechargeMng.GetRechargeDoubleById(1).IsDouble);
            Assert.True(packs[0].des.gameObject.activeSelf);
            Assert.Equal(0, GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount);

            Assert.True(UIHost.Click("GameCenter/UIRoot/NEWRECHARGEWND/CloseBtn"));
            Assert.Null(GameCenter.uIMng.GetGui<NewRechargeMainWnd>());
        }
    }

    [Fact]
    public void VipPageListsTheCardsAndBuyingWithoutDiamondsLeadsToTheRechargePage()
    {
        using (Wire wire = JobTests.Enter(c => { c.InitVipCardRefTable(); c.InitVipRefTable(); },
            "VipCard", "VipCardRefTable", "{\"id\":1,\"name\":\"Week\",\"buyPrice\":100,\"ToVipLv\":1},{\"id\":2,\"name\":\"Month\",\"buyPrice\":300,\"ToVipLv\":1}",
            "VIPexp", "VIPexpRefTable", "{\"level\":0},{\"level\":1,\"vipDes\":[\"Perk\"]}"))
        {
            Wire.Views("UI/NEWRECHARGEWND");

            // opened as CharacterWnd's VIP button does for a player without VIP: the membership page with the first card chosen
            GameCenter.uIMng.SwitchToUI(GUIType.NEWRECHARGEWND, SubGUIType.VIPMENBER);
            NewRechargeMainWnd wnd = GameCenter.uIMng.GetGui<NewRechargeMainWnd>();
            Assert.True(wnd.vipMemberWnd.gameObject.activeSelf && wnd.vipMenberToggle.value);
            Assert.Equal(new[] { "Week 100", "Month 300" }, wnd.vipMemberWnd.prefab.Take(2).Select(c => c.desLab.text + " " + c.numLab.text));
            Assert.Equal(new[] { "[b]Perk" }, wnd.vipMemberWnd.desGrid.GetChildList().Select(t => t.GetComponent<VipDesSingle>().vipDes.text));

            // no diamonds for the card: the page hands over to the recharge page
            Assert.True(UIHost.Click(wnd.vipMemberWnd.onceOpenBtn));
            Assert.False(wnd.vipMemberWnd.gameObject.activeSelf);
            Assert.True(wnd.chargeToggle.value && wnd.subWndArray[0].gameObject.activeSelf);
            JobTests.Request<pt_action_d002>(wire, p => p.action == 4121);
            GameCenter.uIMng.HideGUI(GUIType.NEWRECHARGEWND);
        }
    }
}
