using System.Linq;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The welfare window (GUIType.COMMONDREWARD) opened on its sign-in page as the mini-map's welfare button does: it asks
/// for the sign-in data, lists the month's days of the signs table, today's sign button signs and the new data hides it.
/// Its Hero page (HEROAWAKE) shows the heroStarReward rows' descriptions and a claimable row's CanGet claims it (d012 1267).
/// Its Seven page (SEVENDAYSREWARD) shows the dailyReward rows in the view's day rows with the server's state (d122), and a
/// claimable day's GetBtn claims it (d003 1070).
/// </summary>
[Collection("Engine")]
public class WelfareWindowTests
{
    [Fact]
    public void SignInPageListsTheMonthAndTodaysButtonSigns()
    {
        string days = string.Join(",", Enumerable.Range(1, 12).Select(m => "{\"id\":3,\"month\":" + m + "},{\"id\":4,\"month\":" + m + "}"));
        using (Wire wire = JobTests.Enter(c => c.InitSignsRefTable(), "signs", "SignsRefTable", days))
        {
            Wire.Views("UI/COMMONDREWARD");
            GameCenter.commonRewardMng.RewardSystemTypeToggle = RewardSystemType.Sign;
            GameCenter.uIMng.SwitchToUI(GUIType.COMMONDREWARD);
            JobTests.Request<pt_action_d002>(wire, p => p.action == (int)Tip_Action.ACT_ASK_SIGN_INFO);
            wire.Push(new pt_sign_info_d422 { sign_day = 3, sign_state = 0 });

            NewDailySignWnd wnd = GameCenter.uIMng.GetGui<NewDailySignWnd>();
            NewDailyItemUI[] cells = wnd.itemGird.GetChildList().Select(t => t.GetComponent<NewDailyItemUI>()).ToArray();
            Assert.Equal(new[] { "3", "4" }, cells.Select(c => c.curDay.text));
            Assert.Equal("2", wnd.totalDay.text);
            Assert.False(cells[1].signBtn.gameObject.activeSelf);

            Assert.True(UIHost.Click(cells[0].signBtn.gameObject));
            JobTests.Request<pt_action_d002>(wire, p => p.action == (int)Tip_Action.ACT_SIGN_DAILY);
            wire.Push(new pt_sign_info_d422 { sign_day = 3, sign_state = 1 });
            Assert.False(cells[0].signBtn.gameObject.activeSelf);
            Assert.True(cells[0].haveGet.activeSelf);
            Assert.Equal("3", wnd.totalDay.text);
            GameCenter.uIMng.HideGUI(GUIType.COMMONDREWARD);
        }
    }

    [Fact]
    public void HeroPageShowsItsRowsAndAClaimableRowClaims()
    {
        using (Wire wire = JobTests.Enter(c => c.InitHeroStarRewardRefTable(), "heroStarReward", "HeroStarRewardRefTable", "{\"id\":1,\"des\":\"Star 1\"},{\"id\":2,\"des\":\"Star 2\"}"))
        {
            Wire.Views("UI/HEROAWAKE");
            GameCenter.commonRewardMng.RewardSystemTypeToggle = RewardSystemType.HeroAwake;
            GameCenter.uIMng.SwitchToUI(GUIType.HEROAWAKE);
            JobTests.Request<pt_action_d002>(wire, p => p.action == 1265);
            wire.Push(new pt_entourage_star_rewards_d16a { entourage_star_rewards_list = { new entourage_star_rewards { star_rewards_id = 2 } } });

            EquipHeroItem[] rows = GameCenter.uIMng.GetGui<HeroAwakeWnd>().grid.GetChildList().Select(t => t.GetComponent<EquipHeroItem>()).ToArray();
            Assert.Equal(new[] { "Star 1", "Star 2" }, rows.Select(r => r.rewardDes.text));
            // the claimable row's CanGet claims it: its RewardSystemType (HeroAwake 6) and id
            Assert.True(UIHost.Click(rows[1].stateObj[0]));
            pt_action_two_int_d012 claim = JobTests.Request<pt_action_two_int_d012>(wire, p => p.action == 1267);
            Assert.Equal(new[] { 6ul, 2ul }, new[] { claim.data_One, claim.data_Two });
            GameCenter.uIMng.HideGUI(GUIType.HEROAWAKE);
        }
    }

    [Fact]
    public void SevenDayPageListsItsRowsAndAClaimableRowClaims()
    {
        using (Wire wire = JobTests.Enter(c => c.InitDailyRewardRefTable(), "dailyReward", "DailyRewardRefTable", "{\"day\":1,\"des\":\"Day 1\"},{\"day\":2,\"des\":\"Day 2\"},{\"day\":3,\"des\":\"Day 3\"}"))
        {
            Wire.Views("UI/SEVENDAYSREWARD");
            JobTests.Request<pt_action_int_d003>(wire, p => p.action == 1071 && p.data == 1);
            wire.Push(new pt_rewards_return_d122 { rewards_type = 1, rewards_state = 2, rewards_receive_list = { new pt_rewards_return_d122.rewards_receive { rewards_id = 1 } } });
            GameCenter.uIMng.SwitchToUI(GUIType.SEVENDAYSREWARD);

            Transform view = GameCenter.uIMng.GetGui<FirstKindRewardWnd>().view.transform;
            CommonRewardItem[] rows = new[] { "Day1", "Day2", "Day3" }.Select(n => view.Find(n).GetComponent<CommonRewardItem>()).ToArray();
            Assert.Equal(new[] { "[b]Day 1", "[b]Day 2", "[b]Day 3" }, rows.Select(r => r.rewardDes.text));
            // day 1 taken (Got), day 2 claimable (GetBtn), day 3 not reached (CannotGet)
            Assert.Equal(new[] { 1, 0, 2 }, rows.Select(r => System.Array.FindIndex(r.stateObj, o => o.activeSelf)));
            Assert.True(UIHost.Click(rows[1].getBtn.gameObject));
            JobTests.Request<pt_action_int_d003>(wire, p => p.action == 1070 && p.data == 2);
            GameCenter.uIMng.HideGUI(GUIType.SEVENDAYSREWARD);
        }
    }
}
