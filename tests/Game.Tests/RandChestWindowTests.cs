using System.IO;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The lottery window (GUIType.RANDCHEST, RandomChestMainWnd) opened as the little map's chest button does: its random box tab
/// shows the gold chest's cost and draws left from the server's draw info, the draw button asks one gold draw, and the
/// server's new draw info redraws the page.
/// </summary>
[Collection("Engine")]
public class RandChestWindowTests
{
    const string Wnd = "GameCenter/UIRoot/RANDCHEST/";

    static pt_draw_times_d128 Draws(uint left)
    {
        pt_draw_times_d128 msg = new pt_draw_times_d128 { switch_limit = (byte)SwitchLimit.Limit };
        msg.draws.Add(new pt_draw_times_d128.draw_info { id = 7, type = (uint)RandomChestType.CoinSelect, need_item = 1, need_num = 100, ten_need_num = 1000, one_times = left, ten_times = 1 });
        return msg;
    }

    [Fact]
    public void RandomBoxTabShowsTheGoldChestAndItsDrawAsksTheServerWhoseAnswerRedraws()
    {
        using (Wire wire = JobTests.Enter(c => { Wire.Tables("ItemConfig", "serverMSG"); c.InitParaRefTable(); c.InitEquipmentRefTable(); c.InitServerMSGRefTable(); },
            "paraConfig", "ParaConfigRefTable", "{\"id\":2,\"val\":30},{\"id\":3,\"val\":5}"))
        {
            Wire.Views("UI/RANDCHEST");
            GameCenter.mainPlayerMng.MainPlayerInfo.ChangeValue(new property { sort = (uint)AttrType.basic, type = (uint)ActorBaseTag.Coin, data = 150 });
            wire.Push(Draws(3));

            GameCenter.uIMng.SwitchToUI(GUIType.RANDCHEST);
            Assert.True(UIHost.Click(Wnd + "Tab4"));
            RandomChestUI gold = GameCenter.uIMng.GetGui<RandomChestMainWnd>().GetComponentInChildren<RandomChestUI>();
            Assert.Equal(new[] { "[b]100", "[b]1000", "3" }, new[] { gold.needItemShow.text, gold.needTenItemShow.text, gold.oneTimesNumLab.text });

            // ten draws cost more than the 150 coins: message 12 naming the gold (the shipped tables) instead of a request
            Assert.True(UIHost.Click(Wnd + "RandBox/Gold/TenBtn"));
            MessageInstanceMng.ClientMsg refused = GameCenter.messageMng.PopClientMsg();
            Assert.Equal((12, "金币不足"), (refused.messID, refused.text));

            Assert.True(UIHost.Click(Wnd + "RandBox/Gold/GetBtn"));
            pt_action_two_int_d012 draw = JobTests.Request<pt_action_two_int_d012>(wire, p => p.action == 4164);
            Assert.Equal(new ulong[] { 7, 1 }, new[] { draw.data_One, draw.data_Two });
            wire.Push(Draws(2));
            Assert.Equal("2", gold.oneTimesNumLab.text);

            Assert.True(UIHost.Click(Wnd + "CloseBtn"));
            Assert.Null(GameCenter.uIMng.GetGui<RandomChestMainWnd>());
        }
    }

    [Fact]
    public void TFBoxWindowShowsTheServersBoxesAndStartsOpeningTheSelectedOne()
    {
        using (Wire wire = JobTests.Enter(c => c.InitRoyalBoxRefTable(), "royalbox", "RoyalBoxRefTable", "{\"id\":1,\"boxname\":\"Common\",\"needtime\":1,\"des\":\"Timed\"}"))
        {
            Wire.Views("UI/TFBOX");
            pt_royal_box_info_d168 boxes = new pt_royal_box_info_d168 { royal_box_list = { new royal_box_list { royal_box_id = 3, royal_box_type = 1 } } };
            wire.Push(boxes);

            // as the little map's TF box button opens it: it asks the boxes again, and the answer selects the first
            GameCenter.uIMng.SwitchToUI(GUIType.TFBOX);
            JobTests.Request<pt_action_d002>(wire, p => p.action == 1246);
            wire.Push(boxes);
            TFboxWnd wnd = GameCenter.uIMng.GetGui<TFboxWnd>();
            Assert.Equal(new[] { "Common", "Timed", "60" }, new[] { wnd.boxUI[0].nameLabel.text, wnd.des.text, wnd.quicklyFee.text });

            Assert.True(UIHost.Click("GameCenter/UIRoot/TFBOX/OpenBtn"));
            pt_action_two_int_d012 open = JobTests.Request<pt_action_two_int_d012>(wire, p => p.action == 1244);
            Assert.Equal(new ulong[] { 3, 1 }, new[] { open.data_One, open.data_Two });
        }
    }

    [Fact]
    public void PlayCircleWindowShowsTheWheelsPricesAndItsRecordButtonShowsTheRecords()
    {
        using (Wire wire = JobTests.Enter())
        {
            Wire.Views("UI/JACKETPOTPLAYERCIRCLE");
            wire.Push(new pt_ret_wheel_info_e128 { pool = 500, one_cost = 20, ten_cost = 180 });

            // as the little map's luck wheel button opens it
            GameCenter.uIMng.SwitchToUI(GUIType.JACKETPOTPLAYERCIRCLE);
            PlayCircleSubWnd wnd = GameCenter.uIMng.GetGui<PlayCircleSubWnd>();
            Assert.Equal(new[] { "500", "20", "180" }, new[] { wnd.jackPot.text, wnd.onecostDiamond.text, wnd.tencostDiamond.text });

            Assert.True(UIHost.Click("GameCenter/UIRoot/JACKETPOTPLAYERCIRCLE/RecordBtn"));
            JobTests.Request<pt_action_d002>(wire, p => p.action == 4167);
            wire.Push(new pt_ret_gamble_record_e12a { infos = { new gamble_record { name = "Alpha", item = 5, num = 3 } } });
            Assert.True(wnd.playCheckRecord.gameObject.activeSelf);
            Assert.Equal("Alpha", wnd.playCheckRecord.grid.GetComponentInChildren<PlayCheckRecordSingle>().nameLab.text);
        }
    }
}
