using System.IO;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The hero challenge window (GUIType.HEROKILLER) opened from the adventure window's tile (the function opened by the
/// main task through sysOpen): its challenge page asks HeroChangllageMng's data,
/// shows the server's wave/difficulty row, and start then confirm sends the challenge with the chosen extra hero and closes the window.
/// </summary>
[Collection("Engine")]
public class HeroKillerWindowTests
{
    const string Wnd = "GameCenter/UIRoot/HEROKILLER/Main/";

    [Fact]
    public void HeroChallengeShowsTheServersRowAndConfirmSendsTheChallenge()
    {
        using (Wire wire = JobTests.Enter(c => { c.InitMonsterTable(); c.InitHeroDekaronRefTable(); c.InitEquipmentRefTable(); c.InitTaskConfigTable(); c.InitSysOpenRefTable(); c.InitAdventureRefTable(); },
            "taskConfig", "TaskConfigRefTable", "{\"task\":1,\"stepList\":[{\"task\":1,\"step\":1,\"sort\":1,\"name\":\"Main\"}]}",
            "sysOpen", "SysOpenRefTable", "{\"id\":1,\"sysId\":29,\"tab\":1},{\"id\":2,\"sysId\":9,\"tab\":2}",
            "adventure", "AdventureRefTable", "{\"id\":1,\"function\":6,\"name\":\"Trials\",\"pic\":\"\",\"systemId\":9,\"systemIdTwo\":2},{\"id\":2,\"function\":5,\"name\":\"Hero\",\"pic\":\"\",\"systemId\":29,\"systemIdTwo\":1}",
            "MonsterConfig", "MonsterRefTable", "{\"id\":101,\"name\":\"Boss\",\"res\":\"b\",\"gs\":500},{\"id\":102,\"name\":\"Aide\",\"res\":\"a\",\"gs\":200}",
            "HeroDekaron", "HeroDekaronRefTable", "{\"id\":1,\"stepList\":[{\"id\":1,\"level\":3,\"heroList\":[{\"monsterid\":101,\"awardid\":1001}],\"fettersList\":[{\"monsterid\":102,\"awardid\":1002}]}]}",
            "ItemConfig", "EquipmentRefTable", "{\"id\":1001,\"item_res\":\"gem\",\"max\":1},{\"id\":1002,\"item_res\":\"box\",\"max\":1}"))
        {
            Wire.Views("UI/ADVENTURE", "UI/HEROKILLER", "GUI/Item_icon/Item_icon_p11");
            GameCenter.spawner = wire.Root.AddComponent<Spawner>(); // as GameCenter's awake state makes it

            // the main task opens the function; the adventure window's tile opens the challenge, which asks its data and draws the reply (wave 1, difficulty 3)
            GameCenter.sceneMng = SceneMng.CreateNew();
            wire.Push(new pt_task_list_d013 { tasks = { new task_list_info { taskid = 1, taskstep = 1, state = (byte)TaskStateType.Process } } });
            GameCenter.uIMng.SwitchToUI(GUIType.ADVENTURE, GUIType.NONE);
            // the challenge is the second tile, as a user picks it among the clones
            Assert.Equal("Hero", GameCenter.uIMng.GetGui<AdventureWnd>().father.transform.GetChild(1).GetComponent<AdventureAccessUI>().nameLabel.text);
            Assert.True(UIHost.Click("GameCenter/UIRoot/ADVENTURE/Grid/Tile(Clone)#2"));
            JobTests.Request<pt_action_d002>(wire, p => p.action == (int)OPERATE_TYPE.HERO_CHALLENGE);
            wire.Push(new pt_hero_challenge_info_d415 { hero_challenge_wave = 1, hero_challenge_difficulty = 3, challenge_time = 2 });
            HeroChangelMainWnd main = (HeroChangelMainWnd)GameCenter.uIMng.GetGui<HeroChanllageWnd>().subWndArray[0];
            Assert.Equal("[b]3/10", main.todayProcess.text);
            Assert.Equal("2/10", main.timesLimitationLabel.text);
            Assert.Equal("[b]Boss", main.mainTarget.heroName.text);
            Assert.Equal("[b]Aide", main.otherTargets[0].heroName.text);
            Assert.Equal("500", main.totalFight.text);
            Assert.Equal("gem", main.mainRewardItemParent.GetComponentInChildren<ItemUI>().itemIcon.spriteName);
            Assert.True(main.remind.activeSelf && !main.finished.activeSelf && main.startChangglen.activeSelf);

            // the extra hero chosen adds its strength; start shows the confirm step with both; confirm sends the challenge with it and closes the window
            Assert.True(UIHost.Click(Wnd + "Bosses/Other1/Chosen"));
            Assert.Equal("700", main.totalFight.text);
            Assert.True(UIHost.Click(Wnd + "Remind/StartBtn"));
            Assert.True(main.secondWnd.gameObject.activeSelf);
            Assert.Equal("[b]Boss [b]Aide", main.secondWnd.mainHero.heroName.text + " " + main.secondWnd.otherHeros[0].heroName.text);
            Assert.True(UIHost.Click(Wnd + "Second/SureBtn"));
            Assert.Equal(new uint[] { 102 }, JobTests.Request<pt_join_hero_challenge_d416>(wire, p => true).hero_challenge_id_list);
            Assert.Equal(900000, GameCenter.heroKillerMng.heroKillMapID);
            Assert.Null(GameCenter.uIMng.GetGui<HeroChanllageWnd>());
            Assert.NotNull(GameCenter.uIMng.GetGui<AdventureWnd>());
        }
    }
}
