using System.IO;
using System.Linq;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The skill window (GUIType.SKILLUPGRADE) opened from its view on its upgrade tab as the menu's skill button does: it lists the skills
/// SkillMng holds with their levels, the upgrade button asks to level the selected skill only when its cost is held,
/// and the server's new list shows in the open window, with the selected skill's detail at its new level; the NPC's skill window shows the same page.
/// </summary>
[Collection("Engine")]
public class SkillWindowTests
{
    const string Wnd = "GameCenter/UIRoot/SKILLUPGRADE/Skill/";

    [Fact]
    public void SkillWindowListsTheSkillsAndUpgradesTheSelectedOneWhenItsCostIsHeld()
    {
        using (Wire wire = JobTests.Enter(c => { c.InitSkillMainRefTable(); c.InitSkillMainLvRefTable(); c.InitEquipmentRefTable(); c.InitSkillRuneRefTable(); c.InitSkillGroupConfigRefTable(); c.InitSkillLvDataRefTable(); },
            "skillMainConfig", "SkillMainConfigRefTable", "{\"skillId\":1,\"skillName\":\"Slash\",\"skillLevelLimit\":3,\"baseRune\":7},{\"skillId\":2,\"skillName\":\"Whirl\",\"skillLevelLimit\":3,\"baseRune\":7}",
            "skillMainLv", "SkillMainLvRefTable", "{\"skillId\":1,\"skillLv\":2,\"coinType\":5001,\"learnCoin\":5},{\"skillId\":2,\"skillLv\":2,\"coinType\":5001,\"learnCoin\":4},{\"skillId\":2,\"skillLv\":3,\"learnLv\":5}",
            "skillRune", "SkillRuneRefTable", "{\"runeId\":7,\"performanceID\":7}",
            "skillGroupConfig", "SkillGroupConfigRefTable", "{\"id\":7,\"lever\":1,\"skillgroup\":[7]},{\"id\":7,\"lever\":2,\"skillgroup\":[7]}",
            "skillLvData", "SkillLvDataRefTable", "{\"skillId\":7,\"skillLv\":1,\"powerTwo\":10},{\"skillId\":7,\"skillLv\":2,\"powerTwo\":30}",
            "ItemConfig", "EquipmentRefTable", "{\"id\":5001,\"max\":99}"))
        {
            Wire.Views("UI/SKILLUPGRADE", "UI/SKILL");
            wire.Push(new pt_all_skill_d100 { skill_list = { new normal_skill_list { skill_id = 1, skill_lev = 1 }, new normal_skill_list { skill_id = 2, skill_lev = 1 } } });
            wire.Push(new pt_item_info_d007 { bag_lev = 3, item_list = { new item_des { id = 100, type = 5001, num = 4, pos = 1 } } });

            GameCenter.uIMng.SwitchToUI(GUIType.SKILLUPGRADE, SubGUIType.SKILLUPGRUADE, GUIType.MENU);
            NewSkillSubWnd wnd = GameCenter.uIMng.GetGui<GUIBase>().subWndArray[0] as NewSkillSubWnd;
            System.Func<string> rows = () => string.Join(",", wnd.itemList.Select(i => i.nameLabel.text + ":" + i.levLabel.text));
            Assert.Equal("Slash:1,Whirl:1", rows());

            // the first skill, selected on open, costs 5 of the 4 held: no request; the second costs 4 and is asked for
            Assert.True(UIHost.Click(Wnd + "UpBtn"));
            Assert.True(UIHost.Click(Wnd + "Item2"));
            Assert.True(UIHost.Click(Wnd + "UpBtn"));
            Assert.Equal(2ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == 8011).data);

            wire.Push(new pt_all_skill_d100 { skill_list = { new normal_skill_list { skill_id = 2, skill_lev = 2 } } });
            Assert.Equal("Slash:1,Whirl:2", rows());
            // the detail follows the upgrade: level 2's value, and level 3 needs character level 5 (red at level 1)
            Assert.Equal(new[] { "Whirl", "2", "30", "[FF3838FF]5[-]" }, new[] { wnd.mainName, wnd.mainLev, wnd.value1, wnd.needLev }.Select(l => l.text));

            // the NPC's skill entry opens the skill window (GUIType.SKILL) on the same upgrade page
            GameCenter.uIMng.SwitchToUI(GUIType.SKILL);
            Assert.Equal("Whirl", GameObject.Find("GameCenter/UIRoot/SKILL/Skill/Item2/Name").GetComponent<UILabel>().text);
        }
    }
}
