using System.IO;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The top PK window (GUIType.TOPPK) opened from its view: it shows the ladder score tier and a score reward the
/// server marks claimable, its claim button asks for that reward, and the server's reply marks it claimed.
/// </summary>
[Collection("Engine")]
public class TopPkWindowTests
{
    const string Wnd = "GameCenter/UIRoot/TOPPK/";

    [Fact]
    public void TopPkWindowShowsTheLadderAndClaimsAScoreReward()
    {
        using (Wire wire = JobTests.Enter(c => { c.InitToppkRefTable(); c.InitToppkScoreRewardRefTable(); },
            "top_sscore", "TopsscoreRefTable", "{\"sscore\":0,\"label\":\"Bronze\"},{\"sscore\":1500,\"label\":\"Gold\"}",
            "highLadderReward", "HighLadderRewardRefTable", "{\"id\":1,\"type\":1,\"des\":\"100 pts\",\"fragments\":100},{\"id\":2,\"type\":1,\"des\":\"900 pts\",\"fragments\":900}"))
        {
            Wire.Views("UI/TOPPK");
            wire.Push(new pt_sky_ladder_info_d266 { rank = 4, score = 1500, max_score = 1500 });
            pt_sky_ladder_reward_d267 rewards = new pt_sky_ladder_reward_d267();
            rewards.rewards.Add(new reward_info { id = 1, stat = 0 });
            wire.Push(rewards);

            // opened as the activities window's top PK entry does
            GameCenter.uIMng.SwitchToUI(GUIType.TOPPK, GUIType.MANYACTIVITIES);
            Assert.Equal("Gold", GameObject.Find(Wnd + "Score/MyScore").GetComponent<UILabel>().text);
            Assert.Equal("100 pts", GameObject.Find(Wnd + "Score/Row/Des").GetComponent<UILabel>().text);
            // the second reward row goes on the score panel's grid
            Assert.Equal("900 pts", GameObject.Find(Wnd + "Score/Grid/Row(Clone)/Des").GetComponent<UILabel>().text);
            Assert.True(UIHost.Click(Wnd + "Score/Row/GetBtn"));
            Assert.Equal(1ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == 92).data);

            rewards.rewards[0].stat = 1;
            wire.Push(rewards);
            wire.Push(new pt_sky_ladder_info_d266 { rank = 3, score = 1500, max_score = 1500 });
            Assert.Null(GameObject.Find(Wnd + "Score/Row/GetBtn"));
            Assert.NotNull(GameObject.Find(Wnd + "Score/Row/Got"));
            Assert.Equal("3", GameObject.Find(Wnd + "Rank/MyRank").GetComponent<UILabel>().text);
            GameCenter.uIMng.HideGUI(GUIType.TOPPK);
        }
    }
}
