/*
 * Opens the grow book on two pages, each fed from small JSON config rows and packets pushed
 * through the wire. The find-back page lists missed activities with their diamond cost and reward
 * icons, and its buttons send buy requests. An empty list from the server hides the rows and shows
 * the empty marker. The activity page shows the player's activity points, builds rows over several
 * ticks and opens a row's description when it is clicked. Clicking a reward box whose threshold is
 * reached sends the claim.
 */
using System.IO;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The grow book (GUIType.GROWBOOK) opened on its find-back page as the main screen's find-back button does: the page
/// shows the missed activities the server lists, their find-back buttons send the buy requests and a new list redraws it.
/// </summary>
[Collection("Engine")]
public class GrowBookWindowTests
{
    [Fact]
    public void FindBackPageShowsTheServersListAndItsButtonsBuyItBack()
    {
        // The reward row matches activity type 7 for levels 0 to 10, with a diamond cost
        // (`sspend`) of 5 and reward item 1001 x3; item 1001's `item_res` "gem" is the sprite
        // checked below.
        using (Wire wire = JobTests.Enter(c => { c.InitSFBConfigRefTable(); c.InitRetrieveRewardRefTable(); c.InitEquipmentRefTable(); c.InitParaRefTable(); },
            "retrieve", "SystemRetrieveRefTable", "{\"id\":7,\"name\":\"Boss\"}",
            "retrieveReward", "RetrieveRewardRefTable", "{\"id\":1,\"type\":7,\"levBottom\":0,\"levTop\":10,\"aspend\":20,\"sspend\":5,\"sreward\":[1001],\"snumber\":[3]}",
            "ItemConfig", "EquipmentRefTable", "{\"id\":1001,\"item_res\":\"gem\",\"max\":99}",
            "paraConfig", "ParaConfigRefTable", "{\"id\":2,\"val\":3},{\"id\":3,\"val\":1}"))
        {
            Wire.Views("UI/GROWBOOK", "GUI/Item_icon/Item_icon_p11");
            GameCenter.spawner = wire.Root.AddComponent<Spawner>();
            GameCenter.mainPlayerMng.MainPlayerInfo.ChangeValue(new property { sort = (uint)AttrType.basic, type = (uint)ActorBaseTag.BindDiamond, data = 20 });

            // as MainFightWnd.OnClickSystemFindBack opens it; the page asks for the list and shows the diamond way: 5 * 2 times
            GameCenter.uIMng.SwitchToUI(GUIType.GROWBOOK, SubGUIType.FINDBACKWND);
            JobTests.Request<pt_action_d002>(wire, p => p.action == 1228);
            // One missed activity, id 7, missed 2 times, which makes the cost 5 * 2 = 10 diamonds.
            wire.Push(new pt_retrueve_info_d15b { retrueve_info = { new retrueve_info { retrueve_id = 7, retrueve_time = 2 } } });
            GrowBookWnd wnd = GameCenter.uIMng.GetGui<GrowBookWnd>();
            SystemFindBackWnd page = wnd.subWndArray[0].GetComponent<SystemFindBackWnd>();
            SystemFindBackItem row = page.parentGird.transform.GetChild(0).GetComponent<SystemFindBackItem>();
            // The page total and the row's cost are both 10, that is `sspend` 5 times 2 missed
            // runs.
            Assert.Equal(new[] { "10", "Boss", "2", "10" }, new[] { page.totalDiamondLabel.text, row.playWayName.text, row.timesNotfinish.text, row.needDiamond.text });
            Assert.Equal("gem", row.rewardUIGrid.GetComponentInChildren<ItemUI>().itemIcon.spriteName);

            Assert.True(UIHost.Click(row.buyByDiamond));
            // The single buy request carries 2 and the activity id 7.
            pt_action_two_int_d012 one = JobTests.Request<pt_action_two_int_d012>(wire, p => p.action == 1229);
            Assert.Equal(new ulong[] { 2, 7 }, new[] { one.data_One, one.data_Two });
            Assert.True(UIHost.Click(page.onKeyFind));
            // The one-key button sends a single request whose value is 2.
            Assert.Equal(2ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == 1230).data);

            // An empty list does not destroy the old row: the row is hidden and the empty marker
            // shows.
            wire.Push(new pt_retrueve_info_d15b());
            Assert.True(page.noSystemFindBack.activeSelf);
            Assert.False(row.gameObject.activeSelf);
            Assert.True(UIHost.Click("GameCenter/UIRoot/GROWBOOK/CloseBtn"));
            Assert.False(wnd.IsOpen);
        }
    }

    [Fact]
    public void ActivityPageShowsTheActivitiesAndPointsAndClaimsAReachedBox()
    {
        // Activity 1 gives 30 points; the reward boxes need 50 and 100 points.
        using (Wire wire = JobTests.Enter(c => { c.InitActivitiesRefTable(); c.InitActRewardsRefTable(); },
            "activities", "ActivitiesRefTable", "{\"id\":1,\"name\":\"Dungeon\",\"actTimes\":1,\"actRewards\":30}",
            "actRewards", "ActRewardsRefTable", "{\"id\":1,\"requireAct\":50},{\"id\":2,\"requireAct\":100}"))
        {
            Wire.Views("UI/GROWBOOK", "GUI/Day_sign/Single_activebar_p11");
            // The activity data is pushed before the window opens, so the page reads 60 points as
            // soon as it is built.
            wire.Push(new pt_activity_info_d106 { activity_info = { new activity_info { activity_id = 1 } }, activity_val = 60 });

            // as the little map's activity button opens it; the rows are built one a tick
            GameCenter.uIMng.SwitchToUI(GUIType.GROWBOOK, SubGUIType.ACTIVITYEVERYDAYS);
            ActivityEveryDaysSubWnd page = GameCenter.uIMng.GetGui<GrowBookWnd>().GetComponentInChildren<ActivityEveryDaysSubWnd>();
            Assert.Equal("60", page.activiyProcess.text);
            // The rows are built over later ticks, so the test waits until the one row exists.
            Wire.Until(() => page.gride.transform.childCount == 1);
            ActivityEveryDaysSingleUI row = page.gride.GetComponentInChildren<ActivityEveryDaysSingleUI>();
            Assert.Equal("Dungeon", row.activityName.text);
            Assert.True(UIHost.Click(row.gameObject));
            Assert.True(page.desObj.activeSelf);
            Assert.Equal("Dungeon", page.nameLabel.text);

            // The first box needs 50 points and the player has 60, so clicking it claims box id 1.
            Assert.True(UIHost.Click(page.rewardUI[0].gameObject));
            Assert.Equal(1ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == 1026).data);
        }
    }
}
