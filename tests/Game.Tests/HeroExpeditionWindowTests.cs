using System.IO;
using System.Linq;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The hero expedition window (GUIType.HEROEXPEDITION) opened from its view on its running-task page: the rows show the
/// tasks HeroExpeditionMng holds, finished ones first; claiming a finished task asks its reward, and the reward shows.
/// </summary>
[Collection("Engine")]
public class HeroExpeditionWindowTests
{
    [Fact]
    public void RunningTasksShowFinishedFirstAndClaimingAsksTheReward()
    {
        using (Wire wire = JobTests.Enter(c => { c.InitHeroExpeditionRefTable(); c.InitEntourageRefTable(); c.InitEquipmentRefTable(); },
            "expedition_task", "HeroExpeditionRefTable", "{\"id\":5,\"name\":\"Mine\",\"number\":2},{\"id\":6,\"name\":\"Hunt\",\"number\":3}",
            "Entourage", "EntourageRefTable", "{\"id\":2,\"petname\":\"Wolf\",\"res_name\":\"wolf\"}", "ItemConfig", "EquipmentRefTable", "{\"id\":5015,\"max\":99}"))
        {
            Wire.Views("UI/HEROEXPEDITION", "GUI/Hero_expedition/Single_expedition_p11", "GUI/Item_icon/Item_icon_p11");
            GameCenter.spawner = wire.Root.AddComponent<Spawner>();
            wire.Push(new pt_entourage_list_d010 { entourage_list = { new entourage_list { etype = 2, lev = 5, fightType = (byte)FightType.GET } } });
            wire.Push(new pt_doing_exped_task_d24e { datas = { new expedition_list { id = 71, config_id = 6, time = 600 }, new expedition_list { id = 72, config_id = 5, time = 0 } } });

            // with tasks running it opens on the running page, as the adventure window does
            GameCenter.uIMng.SwitchToUI(GUIType.HEROEXPEDITION, SubGUIType.HEROEXPEDITIONDOINGTASK);
            HeroExpeditionMainWnd wnd = GameCenter.uIMng.GetGui<HeroExpeditionMainWnd>();
            HeroDoingTaskWnd doing = (HeroDoingTaskWnd)wnd.subWndArray[0];
            Assert.Equal(2ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == (int)HeroExpeditionAction.ASKHEROTASK).data);
            HeroSingleTask[] rows = doing.taskfather.GetChildList().Select(t => t.GetComponent<HeroSingleTask>()).ToArray();
            Assert.Equal(new[] { "[b]Mine(2)", "[b]Hunt(3)" }, rows.Select(r => r.nameLab.text).ToArray());
            Assert.Equal("[b]2", wnd.doingTaskLab.text);
            Assert.True(doing.gameObject.activeSelf && wnd.toggles[1].value);

            // only the finished task can be claimed; the reward comes back into the open page
            Assert.False(UIHost.Click(rows[1].getBtn.gameObject));
            Assert.True(UIHost.Click(rows[0].getBtn.gameObject));
            Assert.Equal(72ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == (int)HeroExpeditionAction.ASKGETREWARD).data);
            wire.Push(new pt_entourage_expedition_reward_d256 { en_exp = 40 });
            Assert.True(doing.rewardObj.activeSelf && doing.noMyHeroDes.activeSelf && !doing.extraObj.activeSelf);
            Assert.NotEmpty(doing.noMyHeroDes.GetComponentInChildren<UILabel>().text);

            // a reward with the player's hero and items: the hero's head with its exp, the items with their counts
            wire.Push(new pt_entourage_expedition_reward_d256 { en_list = { new id_list { id = 2 } }, en_exp = 40, items = { new item_list { item_id = 5015, item_num = 2 } } });
            HeroNeedItem head = doing.headGrid.GetChildList().Single().GetComponent<HeroNeedItem>();
            Assert.Equal("[b]Wolf,[b]EXP +40", head.nameLab.text + "," + head.addExpLab.text);
            Assert.EndsWith("2", doing.itemGrid.GetChildList().Single().GetComponent<ItemUI>().itemCount.text);
            Assert.False(doing.noMyHeroDes.activeSelf);

            Assert.True(UIHost.Click("GameCenter/UIRoot/HEROEXPEDITION/CloseBtn"));
            Assert.False(wnd.IsOpen || doing.gameObject.activeSelf);
        }
    }

    [Fact]
    public void ARewardWithAHeroTheClientDoesNotKnowStillShowsItsItems()
    {
        using (Wire wire = JobTests.Enter(c => { c.InitHeroExpeditionRefTable(); c.InitEntourageRefTable(); c.InitEquipmentRefTable(); },
            "expedition_task", "HeroExpeditionRefTable", "{\"id\":5,\"name\":\"Mine\",\"number\":2}",
            "Entourage", "EntourageRefTable", "{\"id\":2,\"petname\":\"Wolf\",\"res_name\":\"wolf\"}", "ItemConfig", "EquipmentRefTable", "{\"id\":5015,\"max\":99}"))
        {
            Wire.Views("UI/HEROEXPEDITION", "GUI/Hero_expedition/Single_expedition_p11", "GUI/Item_icon/Item_icon_p11");
            GameCenter.spawner = wire.Root.AddComponent<Spawner>();
            wire.Push(new pt_doing_exped_task_d24e { datas = { new expedition_list { id = 72, config_id = 5, time = 0 } } });
            GameCenter.uIMng.SwitchToUI(GUIType.HEROEXPEDITION, SubGUIType.HEROEXPEDITIONDOINGTASK);
            HeroDoingTaskWnd doing = (HeroDoingTaskWnd)GameCenter.uIMng.GetGui<HeroExpeditionMainWnd>().subWndArray[0];

            // hero 9 is none of the player's: no head for it, the items still show
            wire.Push(new pt_entourage_expedition_reward_d256 { en_list = { new id_list { id = 9 } }, en_exp = 40, items = { new item_list { item_id = 5015, item_num = 2 } } });
            Assert.Empty(doing.headGrid.GetChildList());
            Assert.EndsWith("2", doing.itemGrid.GetChildList().Single().GetComponent<ItemUI>().itemCount.text);
        }
    }
}
