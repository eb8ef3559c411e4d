using System.IO;
using System.Linq;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The wild boss window (GUIType.WILDBOSS) opened from its view on its world page: the rows show the bosses' state from
/// the manager's boss list (a dead one with its refresh time), the first is selected; follow asks the server and its
/// answer marks the boss; the home tab (opened by the main task) shows floor 1's boss, whose teleport without VIP offers the
/// recharge; go traces to the selected boss and closes the window.
/// </summary>
[Collection("Engine")]
public class WildBossWindowTests
{
    const string Wnd = "GameCenter/UIRoot/WILDBOSS/World/";

    [Fact]
    public void WorldBossPageShowsTheBossListFollowsABossAndGoesToIt()
    {
        using (Wire wire = JobTests.Enter(c => { c.InitWildBossRefTable(); c.InitMonsterTable(); c.InitMonsterDistributionRef(); c.InitTaskConfigTable(); c.InitSysOpenRefTable(); },
            "boss", "BossWildRefTable", "{\"id\":1,\"name\":\"Ox\",\"distributionId\":501,\"bossId\":7001,\"bossNum\":5},{\"id\":2,\"name\":\"Wolf\",\"distributionId\":502,\"bossId\":7002,\"bossNum\":5}," +
                "{\"id\":3,\"name\":\"Fire\",\"distributionId\":501,\"bossId\":7003,\"vipLev\":2,\"floor\":1}",
            "MonsterConfig", "MonsterRefTable", "{\"id\":7001,\"lv\":10},{\"id\":7002,\"lv\":20},{\"id\":7003,\"lv\":60}",
            "taskConfig", "TaskConfigRefTable", "{\"task\":1,\"stepList\":[{\"task\":1,\"step\":1,\"sort\":1,\"name\":\"Main\"}]}",
            "sysOpen", "SysOpenRefTable", "{\"id\":24,\"sysId\":23,\"tab\":1},{\"id\":25,\"sysId\":23,\"tab\":2}",
            "MonsterDistributionConfig", "MonsterDistributionRefTable", "{\"id\":501,\"sceneId\":100},{\"id\":502,\"sceneId\":100,\"refreshTime\":[12,30]}"))
        {
            Wire.Views("UI/WILDBOSS", "GUI/WildBoss/Single_Wildboss_p11");
            MainPlayer.CreateDummy(GameCenter.mainPlayerMng.MainPlayerInfo).transform.parent = wire.Root.transform; // as the play stage makes it

            // the main task opens the bosses and their home (function Boss, tabs 1 and 2)
            GameCenter.sceneMng = SceneMng.CreateNew();
            wire.Push(new pt_task_list_d013 { tasks = { new task_list_info { taskid = 1, taskstep = 1, state = (byte)TaskStateType.Process } } });
            // opened on the world page as the seven-day target's boss entry does; the list is drawn from the manager's reply
            GameCenter.uIMng.SwitchToUI(GUIType.WILDBOSS, SubGUIType.WOLRDWILDBOSS);
            JobTests.Request<pt_action_d002>(wire, p => p.action == 1207);
            wire.Push(new pt_boss_info_d227 { boss_time = 2, boss_list = { new boss_ex_info { boss_id = 7001, state = 1 }, new boss_ex_info { boss_id = 7002 } } });
            WildBossWnd wnd = (WildBossWnd)GameCenter.uIMng.GetGui<WildBossMainWnd>().subWndArray[0];
            WildBossUI[] rows = wnd.grid.GetChildList().Select(t => t.GetComponent<WildBossUI>()).ToArray();
            Assert.Equal(new[] { "[b]Ox", "[b]Wolf" }, rows.Select(r => r.bossName.text));
            Assert.True(rows[0].fresh.activeSelf && !rows[0].killed.activeSelf);
            Assert.True(!rows[1].fresh.activeSelf && rows[1].killed.activeSelf);
            Assert.Equal("12:30", rows[1].refreshTime.text);
            Assert.Equal("[b]Ox", wnd.bossName.text);
            Assert.Equal("3/5", wnd.killNumLabel.text);

            // follow asks for the selected boss; the answer marks it and offers cancel
            Assert.True(UIHost.Click(Wnd + "ScreenBtn"));
            pt_hide_boss_response_d247 follow = JobTests.Request<pt_hide_boss_response_d247>(wire, p => true);
            Assert.Equal((1, 7001), (follow.sort, follow.boss_id));
            wire.Push(new pt_hide_boss_response_d247 { sort = 1, boss_id = 7001 });
            Assert.True(rows[0].alertObj.activeSelf && !rows[1].alertObj.activeSelf);
            Assert.True(wnd.cancelObj.activeSelf && !wnd.screenObj.activeSelf);

            // the home tab: floor 1 and its boss selected (VIP 2 needed); teleporting without VIP offers the recharge (message 1093)
            Assert.True(UIHost.Click("GameCenter/UIRoot/WILDBOSS/HomeTab"));
            JobTests.Request<pt_action_d002>(wire, p => p.action == 1207);
            wire.Push(new pt_boss_info_d227 { boss_time = 2 });
            WildBossHomeSubWnd home = (WildBossHomeSubWnd)GameCenter.uIMng.GetGui<WildBossMainWnd>().subWndArray[1];
            Assert.Equal(("[b]Fire", "[b]2"), (home.bossName.text, home.needVipLev.text));
            Assert.True(UIHost.Click("GameCenter/UIRoot/WILDBOSS/Home/TransBtn"));
            Assert.Equal(1093, GameCenter.messageMng.PopClientMsg().messID);
            Assert.True(UIHost.Click("GameCenter/UIRoot/WILDBOSS/WorldTab"));

            // go traces to the selected boss and closes the window
            Assert.True(UIHost.Click(Wnd + "GoBtn"));
            Assert.Equal(7001, PathFindUtility.CurfocusBoss);
            Assert.Null(GameCenter.uIMng.GetGui<WildBossMainWnd>());
        }
    }

    [Fact]
    public void ABossWithNoMonsterConfigStillFillsTheDetailPanel()
    {
        using (Wire wire = JobTests.Enter(c => { c.InitWildBossRefTable(); c.InitMonsterTable(); c.InitMonsterDistributionRef(); c.InitTaskConfigTable(); c.InitSysOpenRefTable(); },
            "boss", "BossWildRefTable", "{\"id\":1,\"name\":\"Ghost\",\"distributionId\":501,\"bossId\":7009,\"bossNum\":5}",
            "MonsterConfig", "MonsterRefTable", "{\"id\":7001,\"lv\":10}",
            "taskConfig", "TaskConfigRefTable", "{\"task\":1,\"stepList\":[{\"task\":1,\"step\":1,\"sort\":1,\"name\":\"Main\"}]}",
            "sysOpen", "SysOpenRefTable", "{\"id\":24,\"sysId\":23,\"tab\":1},{\"id\":25,\"sysId\":23,\"tab\":2}",
            "MonsterDistributionConfig", "MonsterDistributionRefTable", "{\"id\":501,\"sceneId\":100}"))
        {
            Wire.Views("UI/WILDBOSS", "GUI/WildBoss/Single_Wildboss_p11");
            MainPlayer.CreateDummy(GameCenter.mainPlayerMng.MainPlayerInfo).transform.parent = wire.Root.transform;
            GameCenter.sceneMng = SceneMng.CreateNew();
            wire.Push(new pt_task_list_d013 { tasks = { new task_list_info { taskid = 1, taskstep = 1, state = (byte)TaskStateType.Process } } });
            GameCenter.uIMng.SwitchToUI(GUIType.WILDBOSS, SubGUIType.WOLRDWILDBOSS);
            JobTests.Request<pt_action_d002>(wire, p => p.action == 1207);
            wire.Push(new pt_boss_info_d227 { boss_time = 2, boss_list = { new boss_ex_info { boss_id = 7009, state = 1 } } });
            WildBossWnd wnd = (WildBossWnd)GameCenter.uIMng.GetGui<WildBossMainWnd>().subWndArray[0];
            Assert.Equal("[b]Ghost", wnd.bossName.text);
            Assert.True(wnd.screenObj.activeSelf && !wnd.cancelObj.activeSelf);
            Assert.Equal("3/5", wnd.killNumLabel.text);
            GameCenter.uIMng.HideGUI(GUIType.WILDBOSS);
            Assert.Null(GameCenter.uIMng.GetGui<WildBossMainWnd>());
        }
    }
}
