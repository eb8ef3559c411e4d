/*
 * Drives guild windows through the test wire. Each test loads a ref table from inline JSON,
 * registers the views it needs, pushes server packets, and checks both the requests the window
 * sends and what it draws. The reopen tests hide a window and switch to the same GUI type again,
 * so they cover UIMng handing back a closed window: each opening must ask the server again and
 * must not keep rows from the last one. Player builds the team rows that the d192 packets carry.
 */
using System.IO;
using System.Linq;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The guild team dungeon apply window (GUIType.GUILDDUNGEONAPPLY) opened from its view as the main screen's team copy
/// button opens it for the chairman: it shows the called dungeon and the players GuildMng holds, start asks to enter;
/// and the guild homeland window (GUIType.GUILDHOMELAND) as the guild window's function page opens it; the guild
/// dungeon window (GUIType.GuildDranunge) opened again (UIMng reuses the closed window) asks for the list and shows it; the
/// guild store (GUIType.GuildStore) opened again shows each good once.
/// </summary>
[Collection("Engine")]
public class GuildDungeonWindowTests
{
    /// <summary>
    /// Builds one team row named "p" plus the uid, so Player(7, 3) shows as "p7" in the grid. The
    /// second argument is the crud_state carried by the packet.
    /// </summary>
    static guild_team_list Player(ulong _uid, uint _crud)
    {
        return new guild_team_list { uid = _uid, name = "p" + _uid, crud_state = _crud };
    }

    [Fact]
    public void ApplyWindowShowsTheCalledDungeonAndItsPlayersAndStartAsksToEnter()
    {
        // The table holds one dungeon, id 2 named "Cave", which call_upon_id in the d191 packet
        // selects below.
        using (Wire wire = JobTests.Enter(c => c.InitGuildDungeonTeamRefTable(), "guildCopy", "GuildDungeonRefTable", "{\"id\":2,\"teamCopyName\":\"Cave\"}"))
        {
            try
            {
                Wire.Views("UI/GUILDDUNGEONAPPLY");
                // The stage is set only for this test and is reset to null in the finally block,
                // so it does not stay on GameCenter after the test.
                GameCenter.curGameStage = wire.Root.AddComponent<GameStage>();
                // the entered player (1000) is chairman and called dungeon 2; two players answered
                wire.Push(new pt_guild_member_info_d112 { guild_member_list = { new guild_member_list { uid = 1000, name = "Me", position = (uint)GuildMemPosition.CHAIRMAN } } });
                // call_upon_uid equals the entered player's uid 1000, whom the d112 packet makes
                // chairman, and call_upon_id 2 picks the "Cave" row.
                wire.Push(new pt_guild_team_copy_info_d191 { call_upon_id = 2, call_upon_uid = 1000 });
                // The team list arrives before the window opens, so the first draw must come from
                // the players GuildMng already holds.
                wire.Push(new pt_guild_team_info_d192 { guild_team_list = { Player(7, 3), Player(8, 3) } });

                GameCenter.uIMng.SwitchToUI(GUIType.GUILDDUNGEONAPPLY);
                GuildDungeonApplyWnd wnd = GameCenter.uIMng.GetGui<GuildDungeonApplyWnd>();
                // Opening still sends GET_TEAMINFO even though the list is already held.
                JobTests.Request<pt_action_d002>(wire, p => p.action == (int)GuildAction.GET_TEAMINFO);
                // Only active children are read, so a row that is hidden rather than removed does
                // not count as a player.
                System.Func<string> rows = () => string.Join(",", wnd.grid.GetChildList().Where(t => t.gameObject.activeSelf).Select(t => t.GetComponent<GuildDungeonPartPlayerUI>().playerName.text));
                // The count 2 is the number of players from the d192 packet, which are p7 and p8
                // here.
                Assert.Equal(new[] { "Cave", "2", "p7,p8" }, new[] { wnd.dungeonName.text, wnd.playerNumLab.text, rows() });

                Assert.True(UIHost.Click("GameCenter/UIRoot/GUILDDUNGEONAPPLY/StartBtn"));
                JobTests.Request<pt_action_d002>(wire, p => p.action == (int)GuildAction.ENTERTEAM);

                // a player leaving is dropped from the open window
                wire.Push(new pt_guild_team_info_d192 { guild_team_list = { Player(7, 2) } });
                // The packet names only uid 7, now in state 2, yet p8 stays listed. A d192 packet
                // updates the rows it names instead of replacing the list, so the count drops from
                // 2 to 1.
                Assert.Equal(new[] { "1", "p8" }, new[] { wnd.playerNumLab.text, rows() });
                // Hiding the window is enough for GetGui to return null.
                GameCenter.uIMng.HideGUI(GUIType.GUILDDUNGEONAPPLY);
                Assert.Null(GameCenter.uIMng.GetGui<GuildDungeonApplyWnd>());
            }
            finally
            {
                GameCenter.curGameStage = null;
            }
        }
    }

    [Fact]
    public void GuildFunctionPageOpensTheHomelandWhichShowsItsState()
    {
        using (Wire wire = JobTests.Enter(c => { c.InitGuildFunctionRefTable(); c.InitGuildHomelandRefTable(); },
            "guildFunction", "GuildFunctionRefTable", "{\"id\":8,\"functionName\":\"Home\",\"type\":2}",
            "activity_Invasion_set", "ActivityInvasionSetRefTable", "{\"id\":1,\"noticeDes\":\"Defend\",\"openTime\":\"20:00\"}"))
        {
            Wire.Views("UI/GUILDMAIN", "UI/GUILDHOMELAND");
            // The d114 packet puts the player in guild 7 before the guild window opens, so the
            // function page has a guild to show.
            wire.Push(new pt_guild_commonality_d114 { guild_id = 7, guild_name = "Dragons", guild_level = 1 });

            // the guild window's function page (GuildNewFunctionWnd) lists the guild functions; the homeland row opens its window
            GameCenter.uIMng.SwitchToUI(GUIType.GUILDMAIN, SubGUIType.GuildActive);
            // Row(Clone) is the only row, built from function id 8 "Home".
            Assert.True(UIHost.Click("GameCenter/UIRoot/GUILDMAIN/Task/Grid/Row(Clone)"));
            // The state 1 reply lets the homeland window fill its description and open time from
            // invasion row 1.
            JobTests.Request<pt_action_d002>(wire, p => p.action == (int)GuildAction.GUILD_HOMELAND_TIME);
            wire.Push(new pt_guild_invasion_time_d528 { state = 1 });
            GuildHomelandWnd home = GameCenter.uIMng.GetGui<GuildHomelandWnd>();
            Assert.Equal(new[] { "Defend", "20:00" }, new[] { home.desLab.text, home.openTimeLab.text });
        }
    }

    [Fact]
    public void GuildDungeonWindowOpenedAgainAsksForTheListAndShowsIt()
    {
        using (Wire wire = JobTests.Enter(c => c.InitGuilddungeonTable(), "guilddungeonConfig", "GuilddungeonConfigRefTable", "{\"id\":1,\"name\":\"Crypt\"}"))
        {
            Wire.Views("UI/GuildDranunge");
            GameCenter.uIMng.SwitchToUI(GUIType.GuildDranunge);
            JobTests.Request<pt_action_d002>(wire, p => p.action == (int)GuildAction.GUILD_DRUGEN_INFO);
            // After this hide, the switch below reopens the reused window, and that opening has to
            // send GUILD_DRUGEN_INFO again.
            GameCenter.uIMng.HideGUI(GUIType.GuildDranunge);

            GameCenter.uIMng.SwitchToUI(GUIType.GuildDranunge);
            JobTests.Request<pt_action_d002>(wire, p => p.action == (int)GuildAction.GUILD_DRUGEN_INFO);
            wire.Push(new pt_guild_ex_copy_list_d431 { guild_copy_info = { new guild_copy_info { guild_copy_id = 1 } } });
            // The list entry's guild_copy_id 1 is looked up in the config, giving "Crypt" behind
            // the [b] prefix.
            Assert.Equal("[b]Crypt", GameCenter.uIMng.GetGui<GuildDraungeWnd>().curDranugeName.text);
        }
    }

    [Fact]
    public void GuildDungeonWindowOffersNoEnterOnceTheListIsEmpty()
    {
        using (Wire wire = JobTests.Enter(c => c.InitGuilddungeonTable(), "guilddungeonConfig", "GuilddungeonConfigRefTable", "{\"id\":1,\"name\":\"Crypt\"}"))
        {
            Wire.Views("UI/GuildDranunge");
            GameCenter.uIMng.SwitchToUI(GUIType.GuildDranunge);
            JobTests.Request<pt_action_d002>(wire, p => p.action == (int)GuildAction.GUILD_DRUGEN_INFO);
            GuildDraungeWnd wnd = GameCenter.uIMng.GetGui<GuildDraungeWnd>();
            // An entry in guild_copy_state 2 is enough to show the enter button.
            wire.Push(new pt_guild_ex_copy_list_d431 { guild_copy_info = { new guild_copy_info { guild_copy_id = 1, guild_copy_state = 2 } } });
            Assert.True(wnd.enter.activeSelf);

            // the dungeon has ended: the server lists none running
            wire.Push(new pt_guild_ex_copy_list_d431());
            // A d431 packet with no entries takes the enter button away again.
            Assert.False(wnd.enter.activeSelf);
        }
    }

    [Fact]
    public void GuildStoreOpenedAgainShowsEachGoodOnce()
    {
        using (Wire wire = JobTests.Enter(c => { c.InitStoreCellRefTable(); c.InitMallRefTable(); },
            "storeCell", "StoreCellRefTable", "{\"id\":801,\"itemId\":101},{\"id\":802,\"itemId\":102}",
            "store", "StoreRefTable", "{\"id\":80,\"discountLimit\":10}"))
        {
            Wire.Views("UI/GuildStore");
            // The same packet is pushed on both openings. A window that appended cells without
            // clearing them would end up with four cells instead of two.
            pt_store_info_d033 store = new pt_store_info_d033 { store_id = 80, cell_list = { new store_cell_info { cell_id = 11, config_id = 801 }, new store_cell_info { cell_id = 12, config_id = 802 } } };
            GameCenter.uIMng.SwitchToUI(GUIType.GuildStore);
            // The request carries store id 80, the StoreRefTable row loaded above.
            JobTests.Request<pt_action_int_d003>(wire, p => p.action == 2007 && p.data == 80);
            wire.Push(store);
            GameCenter.uIMng.HideGUI(GUIType.GuildStore);

            GameCenter.uIMng.SwitchToUI(GUIType.GuildStore);
            JobTests.Request<pt_action_int_d003>(wire, p => p.action == 2007 && p.data == 80);
            wire.Push(store);
            // One frame passes before counting, so any cell changes deferred to the end of a frame
            // have taken effect.
            Wire.Frame();
            // Two cells are expected, one for each store_cell_info entry.
            Assert.Equal(2, GameCenter.uIMng.GetGui<GuildStoreWnd>().parent.GetChildList().Count);
        }
    }
}
