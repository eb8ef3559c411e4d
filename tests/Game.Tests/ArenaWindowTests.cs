using System.IO;
using System.Linq;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The arena window (GUIType.ARENE) opened from its view as the NPC's arena function does: the arena info reply shows rank,
/// power, challenges left, the rivals and the daily reward, the rival's challenge button asks to challenge him, refreshed
/// rivals redraw the row, and the challenge's result shows on the settlement window.
/// </summary>
[Collection("Engine")]
public class ArenaWindowTests
{
    const string Wnd = "GameCenter/UIRoot/ARENE/";

    [Fact]
    public void ArenaWindowShowsItsInfoChallengesTheRivalAndRedrawsRefreshedRivals()
    {
        using (Wire wire = JobTests.Enter(c => { Wire.Tables("arenaReward", "DropContentConfig"); c.InitParaRefTable(); c.InitGuildDropContentRefTable(); c.InitArenaRewardRefTable(); },
            "paraConfig", "ParaConfigRefTable", "{\"id\":1106,\"intVal\":2001}"))
        {
            Wire.Views("UI/ARENE", "UI/DUNGEONSETTLEMENT", "GUI/Item_icon/Item_icon_p11");
            GameCenter.spawner = wire.Root.AddComponent<Spawner>();
            GameCenter.soundMng = SoundMng.CreateNew();

            GameCenter.uIMng.SwitchToUI(GUIType.ARENE);
            JobTests.Request<pt_action_d002>(wire, p => p.action == (int)ArenaAction.ARENAINFO);
            pt_arena_info_d22a info = new pt_arena_info_d22a { rank = 20, fighting = 900, challnum = 3, buynum = 1 };
            info.others.Add(new challenge_list { id = 21, rank = 19, fighting = 950, name = "A", prof = 1, camp = 2 });
            info.others.Add(new challenge_list { id = 23, rank = 17, fighting = 990, name = "C", prof = 1, camp = 2 });
            wire.Push(info);
            ArenaWnd wnd = GameCenter.uIMng.GetGui<ArenaWnd>();
            Assert.Equal(new[] { "[b]20", "[b]900", "[b]3" }, new[] { wnd.rankLab.text, wnd.fightLab.text, wnd.leftTimesLab.text });
            Assert.True(wnd.items[0].gameObject.activeSelf && wnd.items[1].gameObject.activeSelf && !wnd.items[2].gameObject.activeSelf);
            Assert.Equal("[b]C", wnd.items[1].nameLab.text);
            Assert.Equal(3, wnd.everyTimesFather.GetComponentInChildren<ItemUI>().EQInfo.StackCurCount); // the daily reward (paraConfig 1106's drop)
            // the rank's reward previews: arenaReward's row for ranks 11-20, its daily drop 2002 (5 of item 103) and weekly 2003 (10 of item 102)
            Assert.Equal(new[] { "103 [ffffff]5", "102 [ffffff]10" }, new[] { wnd.dailyFather, wnd.rewardFather }.Select(g => g.GetComponentInChildren<ItemUI>())
                .Select(i => i.EQInfo.EID + " " + i.itemCount.text.Trim()));
            Assert.Equal(new[] { "[b]19", "[b]A", "Pic_lianmeng2" }, new[] { wnd.items[0].rankLab.text, wnd.items[0].nameLab.text, wnd.items[0].campIcon.spriteName });

            Assert.True(UIHost.Click(Wnd + "Rival/ChallengeBtn"));
            Assert.Equal(21ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == (int)ArenaAction.ASKCHALLENGE).data);

            Assert.True(UIHost.Click(Wnd + "AdversoryBtn"));
            JobTests.Request<pt_action_d002>(wire, p => p.action == (int)ArenaAction.CHALLENGERS);
            pt_challenger_reflush_d22b rivals = new pt_challenger_reflush_d22b();
            rivals.challengers.Add(new challenge_list { id = 22, rank = 18, name = "B", prof = 1 });
            wire.Push(rivals);
            Assert.Equal("[b]B", wnd.items[0].nameLab.text);

            Assert.True(UIHost.Click(Wnd + "CloseBtn"));
            Assert.False(wnd.gameObject.activeSelf);

            // the challenge's result opens the settlement window with its arena panel
            wire.Push(new pt_arena_result_d22e { result = 1, curr_rank = 20, to_rank = 19, up_rank = 1, name = "Me", challed_name = "A" });
            DungeonSettlementWnd result = GameCenter.uIMng.GetGui<DungeonSettlementWnd>();
            Assert.True(result.typeThree.activeSelf);
            Assert.Equal(new[] { "[b]19", "[b]Me", "[b]A" }, new[] { result.curRank.text, result.selfName.text, result.challedName.text });
            GameCenter.uIMng.HideGUI(GUIType.DUNGEONSETTLEMENT);
        }
    }
}
