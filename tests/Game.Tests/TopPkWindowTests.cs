using System.IO;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The top PK window (GUIType.TOPPK) opened from its view: it asks the ladder data and the score rewards and shows the
/// rank, the score tier and a score reward the server marks claimable; its claim button asks for that reward, the
/// server's reply marks it claimed; in the ladder's hours its match button asks to match.
/// </summary>
[Collection("Engine")]
public class TopPkWindowTests
{
    const string Wnd = "GameCenter/UIRoot/TOPPK/";

    [Fact]
    public void TopPkWindowShowsTheLadderAndClaimsAScoreReward()
    {
        using (Wire wire = JobTests.Enter(c => { c.InitToppkRefTable(); c.InitToppkScoreRewardRefTable(); c.InitSkyLadderRefTable(); },
            "skyLadder", "SkyLadderRefTable", "{\"id\":1,\"startTime\":\"00:00\",\"endTime\":\"23:59\",\"openWeeks\":[0,1,2,3,4,5,6]}",
            "top_sscore", "TopsscoreRefTable", "{\"sscore\":0,\"label\":\"Bronze\"},{\"sscore\":1500,\"label\":\"Gold\"}",
            "highLadderReward", "HighLadderRewardRefTable", "{\"id\":1,\"type\":1,\"des\":\"100 pts\",\"fragments\":100},{\"id\":2,\"type\":1,\"des\":\"900 pts\",\"fragments\":900}"))
        {
            Wire.Views("UI/TOPPK");
            wire.Push(new pt_sky_ladder_info_d266 { rank = 4, score = 1500, max_score = 1500 });
            pt_sky_ladder_reward_d267 rewards = new pt_sky_ladder_reward_d267();
            rewards.rewards.Add(new reward_info { id = 1, stat = 0 });
            wire.Push(rewards);

            // opened as the activities window's top PK entry does; it asks the ladder data and the score rewards, the server answers rank 4
            GameCenter.uIMng.SwitchToUI(GUIType.TOPPK, GUIType.MANYACTIVITIES);
            JobTests.Request<pt_action_d002>(wire, p => p.action == 90);
            JobTests.Request<pt_action_d002>(wire, p => p.action == 91);
            wire.Push(new pt_sky_ladder_info_d266 { rank = 4, score = 1500, max_score = 1500 });
            Assert.Equal("4", GameObject.Find(Wnd + "Rank/MyRank").GetComponent<UILabel>().text);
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

            // the ladder is open all day: the match button asks to match
            Assert.True(UIHost.Click(Wnd + "MatchBtn"));
            Assert.Equal(1ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == 89).data);
            Assert.True(UIHost.Click(Wnd + "CloseBtn"));
            Assert.Null(GameCenter.uIMng.GetGui<ToppkWnd>());
        }
    }
}
