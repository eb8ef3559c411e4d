using System.Linq;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The relic window (GUIType.ANCIENTRELIC, BeliefWnd) opened as the menu's relic button does: it asks for the relics and shows
/// a row a relic of the table with the level the server gives; a row shows its relic, whose level-up without the shards says
/// so (message 1011) and whose activate button asks the server, the reply marking it in use.
/// </summary>
[Collection("Engine")]
public class RelicWindowTests
{
    const string Wnd = "GameCenter/UIRoot/ANCIENTRELIC/";

    [Fact]
    public void RelicRowsShowTheirLevelsAndTheChosenOneLevelsUpOrActivates()
    {
        using (Wire wire = JobTests.Enter(c => { c.InitRelicRefTable(); c.InitRelicExpRefTable(); c.InitEquipmentRefTable(); c.InitSkillMainRefTable(); },
            "relicConfig", "RelicRefTable", "{\"id\":1,\"item_id\":7101,\"skill\":8101,\"maxLev\":10,\"nameList\":[\"Dawn\",\"Dawn\"]},{\"id\":2,\"item_id\":7102,\"maxLev\":10,\"nameList\":[\"Dusk\",\"Dusk\"]}",
            "relicItemNumConfig", "RelicExpRefTable", "{\"level\":1,\"itemNum\":10},{\"level\":3,\"itemNum\":30}",
            "ItemConfig", "EquipmentRefTable", "{\"id\":7101,\"name\":\"Dawn shard\",\"serverResId\":7001}",
            "skillMainConfig", "SkillMainConfigRefTable", "{\"skillId\":8101,\"skillName\":\"Dawn light\"}"))
        {
            Wire.Views("UI/ANCIENTRELIC");
            GameCenter.uIMng.SwitchToUI(GUIType.ANCIENTRELIC, GUIType.MENU);
            JobTests.Request<pt_action_d002>(wire, p => p.action == 4);
            wire.Push(new pt_lost_item_d009 { lost_item_list = { new lost_list { lost_id = 1, lev = 1 }, new lost_list { lost_id = 2, lev = 3 } } });
            BeliefWnd wnd = GameCenter.uIMng.GetGui<BeliefWnd>();
            BeliefItem[] rows = wnd.itemGird.GetChildList().Select(t => t.GetComponent<BeliefItem>()).ToArray();
            Assert.Equal(new[] { "Dawn 1", "Dusk 3" }, rows.Select(r => r.nameLabel.text + " " + r.lev.text).ToArray());

            Assert.True(UIHost.Click(rows[0].gameObject));
            Assert.True(wnd.choiceGo.activeSelf);
            Assert.Equal("1", wnd.levLabel.text);
            Assert.Equal("Dawn light", wnd.skillName.text);
            Assert.True(UIHost.Click(Wnd + "Info/UpLevBtn"));
            MessageInstanceMng.ClientMsg msg = GameCenter.messageMng.PopClientMsg();
            Assert.Equal(1011, msg.messID);

            Assert.True(UIHost.Click(Wnd + "Info/EquBtn"));
            Assert.Equal(1ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == 7).data);
            wire.Push(new pt_lost_item_active_d01e { itemid = 1 });
            Assert.True(wnd.useGo.activeSelf && !wnd.equBtn.gameObject.activeSelf);
            Assert.Equal("Dawn light", wnd.curChooseSkillName.text);
        }
    }
}
