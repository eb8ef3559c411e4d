using System.IO;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The bounty window (GUIType.POSTCRUSADE) opened on its personal page as the main screen does once the ten rounds are done:
/// it shows the rounds and stars TaskMng holds, its ten-round button claims the reward and the reply swaps in the reroll
/// and opens the reward box, whose button closes it; the crusade tab shows the crusade page. A weekly chest the week's
/// count reaches claims its reward.
/// </summary>
[Collection("Engine")]
public class CrusadeWindowTests
{
    const string Wnd = "GameCenter/UIRoot/POSTCRUSADE/";

    [Fact]
    public void PostPageShowsRoundsAndStarsAndClaimsTheTenRoundReward()
    {
        // the player's level's (0) daily reward (playerExpConfig.dailyReward) is a drop of DropContentConfig, which the ten-round reward shows
        using (Wire wire = JobTests.Enter(c => { c.InitPlayerExpRefTable(); c.InitGuildDropContentRefTable(); c.InitEquipmentRefTable(); },
            "playerExpConfig", "PlayerExpRefTable", "{\"level\":0,\"dailyReward\":1001}", "ItemConfig", "EquipmentRefTable", "{\"id\":5015,\"max\":99}",
            "DropContentConfig", "DropContentRefTable", "{\"id\":1,\"dropContentId\":1001,\"rewardItemId\":5015,\"rewardNum\":2,\"profNeededList\":[0]}"))
        {
            Wire.Views("UI/POSTCRUSADE", "UI/BOXREWARD", "GUI/Item_icon/Item_icon_p11");
            GameCenter.spawner = wire.Root.AddComponent<Spawner>();
            // the play stage the reward box opens through (PlayGameStage.RandomBoxReward), not started
            GameObject stage = new GameObject("Stage");
            stage.SetActive(false);
            GameCenter.curGameStage = stage.AddComponent<DungeonStage>();
            wire.Push(new pt_wanted_task_d132 { wanted_task_loop = 11, wanted_task_star = 1 });

            GameCenter.uIMng.SwitchToUI(GUIType.POSTCRUSADE, SubGUIType.POSTREWWRD);
            JobTests.Request<pt_action_d002>(wire, p => p.action == 1253);
            JobTests.Request<pt_action_int_d003>(wire, p => p.action == 148 && p.data == (uint)TaskType.PostReward);
            NewPostRewardWnd post = (NewPostRewardWnd)GameCenter.uIMng.GetGui<PostCrusadeMainWnd>().subWndArray[0];
            Assert.True(post.gameObject.activeSelf);
            Assert.Equal("[b]10/10", post.taskCount.text);
            Assert.True(post.star[0].activeSelf && !post.star[1].activeSelf);
            Assert.True(!post.noFinishTenBtn.activeSelf && post.haveObj.activeSelf && !post.noneObj.activeSelf);

            Assert.True(UIHost.Click(Wnd + "Post/GetTenBtn"));
            JobTests.Request<pt_action_d002>(wire, p => p.action == 1092);
            wire.Push(new pt_task_rewards_succeed_d133 { get_success_list = { new get_success_list { success_action = 3 } } });
            Assert.True(!post.haveObj.activeSelf && post.noneObj.activeSelf);
            Assert.EndsWith("]2", GameCenter.uIMng.GetGui<ShowBoxRewardUI>().container.GetComponentInChildren<ItemUI>().itemCount.text);
            Assert.True(UIHost.Click("GameCenter/UIRoot/BOXREWARD/Btn"));
            Assert.Null(GameCenter.uIMng.GetGui<ShowBoxRewardUI>());
            GameCenter.curGameStage = null;

            // the crusade tab shows the crusade page with the runs DailyTaskMng holds: none started, the first slot offers one
            Assert.True(UIHost.Click(Wnd + "CrusadeToggle"));
            CrusadeWnd crusade = (CrusadeWnd)GameCenter.uIMng.GetGui<PostCrusadeMainWnd>().subWndArray[1];
            Assert.True(crusade.gameObject.activeSelf && !post.gameObject.activeSelf);
            wire.Push(new pt_crusade_task_d424 { crusade_task_time = 0 });
            Assert.Equal("0/1", crusade.crusadeNum.text);
            Assert.True(crusade.crusadeUI[0].noStartObj.activeSelf && !crusade.crusadeUI[0].doingObj.activeSelf);

            Assert.True(UIHost.Click(Wnd + "CloseBtn"));
            Assert.Null(GameCenter.uIMng.GetGui<PostCrusadeMainWnd>());
        }
    }

    [Fact]
    public void AReachedWeekChestClaimsIt()
    {
        using (Wire wire = JobTests.Enter(c => c.InitPostWeekRewardRefTable(), "PostWeekReward", "PostWeekRewardRefTable",
            "{\"id\":1,\"condition\":20,\"dropid\":41001},{\"id\":2,\"condition\":100,\"dropid\":41002}"))
        {
            Wire.Views("UI/POSTCRUSADE");
            GameCenter.uIMng.SwitchToUI(GUIType.POSTCRUSADE);
            wire.Push(new pt_week_rewards_info_d16d { week_rewards_time = 30 });
            Assert.True(UIHost.Click(Wnd + "Week/Chest1"));
            JobTests.Request<pt_action_int_d003>(wire, p => p.action == 1252 && p.data == 1);
        }
    }
}
