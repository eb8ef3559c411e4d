/*
 * Drives the achievement window through the test wire. Each test loads reference rows as JSON,
 * pushes server replies, opens the window by GUIType, clicks controls by scene path and asserts
 * what it draws. The first test covers the data request, a category tab's rows, a claim and the
 * total reply that redraws them. The second covers the total page's current and next level bonuses
 * as the level rises.
 */
using System.IO;
using System.Linq;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The achievement window (GUIType.ACHIEVEMENT) opened from its view: a category tab lists the achievements AchievementMng
/// holds with their progress and state, a reached one's claim button asks for the reward, and the server's reply redraws the list.
/// </summary>
[Collection("Engine")]
public class AchievementWindowTests
{
    /// <summary>
    /// Scene path of the open window; the Find and Click calls below append a child path to it.
    /// </summary>
    const string Wnd = "GameCenter/UIRoot/ACHIEVEMENT/";

    [Fact]
    public void CategoryTabListsProgressClaimAsksTheRewardAndTheReplyMarksItClaimed()
    {
        // Two achievements of type 1 with targets 5 and 10, and the name type 1's tab shows.
        using (Wire wire = JobTests.Enter(c => { c.InitAchievementRefTable(); c.InitAchieveTypeRefTable(); }, "achievement", "AchievementRefTable",
            "{\"id\":1,\"type\":1,\"name\":\"First\",\"targetNum\":5},{\"id\":2,\"type\":1,\"name\":\"Second\",\"targetNum\":10}",
            "achieveType", "AchieveTypeRefTable", "{\"id\":1,\"achieveTypeName\":\"Challenge\"}"))
        {
            Wire.Views("UI/ACHIEVEMENT", "GUI/Achievement/Single_achieve_p11", "GUI/Item_icon/Item_icon_p11");
            GameCenter.spawner = wire.Root.AddComponent<Spawner>();
            // Expects the achievement data request among the sent messages before its reply is
            // pushed.
            JobTests.Request<pt_action_d002>(wire, p => p.action == (int)MsgAcitonType.AchievementData);
            // An entry's type matches an achievement id: id 1 has 5 of its target 5, so it is
            // reached; id 2 has 3 of 10, drawn as 3/10 below.
            wire.Push(new pt_ret_achieves_e11a { achieves = { new achieve { type = 1, num = 5 }, new achieve { type = 2, num = 3 } } });

            // opened as the seven-day target's link does, then the challenge tab
            GameCenter.uIMng.SwitchToUI(GUIType.ACHIEVEMENT);
            AchievementWnd wnd = GameCenter.uIMng.GetGui<AchievementWnd>();
            AchieveKindSubWnd kind = wnd.achieveKindSubWnd;
            GameObject redTip = GameObject.Find(Wnd + "ChallengeTab/RedTip");
            // The tab's red tip is lit while a reached achievement is unclaimed, and it goes out
            // after the claim.
            Assert.True(redTip.activeSelf);
            Assert.Equal("[b]Challenge", GameObject.Find(Wnd + "ChallengeTab/FrontName").GetComponent<UILabel>().text);
            Assert.True(UIHost.Click(Wnd + "ChallengeTab"));
            Assert.True(kind.gameObject.activeSelf);
            // Read again after each reply, because the redraw reorders the grid's rows.
            System.Func<AchieveSingleUI[]> rows = () => kind.gride.GetChildList().Select(t => t.GetComponent<AchieveSingleUI>()).ToArray();
            AchieveSingleUI[] shown = rows();
            Assert.Equal(new[] { "[b]First", "[b]Second" }, shown.Select(r => r.nameLabel.text));
            Assert.Equal("[b][b]3/10", shown[1].sliderLabel.text);
            Assert.True(shown[0].getBtn.gameObject.activeSelf && !shown[0].gotTip.gameObject.activeSelf);
            Assert.False(shown[1].getBtn.gameObject.activeSelf);
            // Claimed over total for the tab: none of the two yet.
            Assert.Equal("[b]0/2", kind.sliderLabel.text);

            // the reached one's claim; the new total that answers it marks it claimed and sorts it last
            Assert.True(UIHost.Click(shown[0].getBtn.gameObject));
            // The claim carries the achievement id, 1 for First.
            Assert.Equal(1ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == (int)MsgAcitonType.AchieveReward).data);
            // A count of 1 marks First claimed: it sorts after Second and shows the got tip in
            // place of its button.
            wire.Push(new pt_ret_total_achieve_e11b { point = 10, count = 1 });
            shown = rows();
            Assert.Equal(new[] { "[b]Second", "[b]First" }, shown.Select(r => r.nameLabel.text));
            Assert.True(shown[1].gotTip.gameObject.activeSelf && !shown[1].getBtn.gameObject.activeSelf);
            Assert.Equal("[b]1/2", kind.sliderLabel.text);
            Assert.False(redTip.activeSelf);

            Assert.True(UIHost.Click(Wnd + "CloseBtn"));
            Assert.Null(GameCenter.uIMng.GetGui<AchievementWnd>());
        }
    }

    [Fact]
    public void TotalPageShowsTheCurrentAndNextLevelsBonusesAndMovesThemOnAtALevelUp()
    {
        // Level 1 needs 20 points and gives Attack 10; level 2 needs 50 and gives 25. Tag 101
        // names the attribute Attack.
        using (Wire wire = JobTests.Enter(c => { c.InitAchieveLevelRefTable(); c.InitAttributeTypeRefTable(); }, "achieveLevel", "AchieveLevelRefTable",
            "{\"level\":1,\"achievePoint\":20,\"achieveProp\":[{\"tag\":101,\"growsValue\":10}]},{\"level\":2,\"achievePoint\":50,\"achieveProp\":[{\"tag\":101,\"growsValue\":25}]}",
            "CharPropertyConfig", "AttributeTypeRefTable", "{\"id\":101,\"stats\":\"Attack\"}"))
        {
            Wire.Views("UI/ACHIEVEMENT");
            GameCenter.uIMng.SwitchToUI(GUIType.ACHIEVEMENT);
            Assert.True(UIHost.Click(Wnd + "TotalTab"));
            System.Func<string, string> text = path => GameObject.Find(Wnd + "Total/" + path).GetComponent<UILabel>().text;
            // At level 0 the current bonus is 0, and the next column previews level 1's row.
            Assert.Equal("0", text("CurIcon/Attr1/Value"));
            Assert.Equal(new[] { "Attack", "10" }, new[] { text("NextIcon/Attr1/Name"), text("NextIcon/Attr1/Value") });

            // Level 1 shifts both columns: current shows level 1's 10, and next shows level 2's
            // 25.
            wire.Push(new pt_ret_total_achieve_e11b { lev = 1 });
            Assert.Equal(new[] { "Attack", "10" }, new[] { text("CurIcon/Attr1/Name"), text("CurIcon/Attr1/Value") });
            Assert.Equal("25", text("NextIcon/Attr1/Value"));
        }
    }
}
