using st.net.NetBase;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The ranking window (GUIType.RANKING) opened from its view: it asks for its first board, shows the board the server
/// sends with the player's own place, and a tab asks for its board, whose reply redraws the rows.
/// </summary>
[Collection("Engine")]
public class RankingWindowTests
{
    static pt_ranklist_d120.rank_info Row(ulong _uid, string _name, uint _camp)
    {
        return new pt_ranklist_d120.rank_info { uid = _uid, name = _name, camp = _camp, other_name = "" };
    }

    [Fact]
    public void RankingWindowShowsTheBoardSentAndATabAsksForItsBoard()
    {
        using (Wire wire = JobTests.Enter())
        {
            Wire.Views("UI/RANKING", "GUI/RankLadder/Single_union_p11");

            // opened as the menu's rank button does: it asks for the fight board, then draws the reply
            GameCenter.uIMng.SwitchToUI(GUIType.RANKING, GUIType.MENU);
            NewRankingWnd wnd = GameCenter.uIMng.GetGui<NewRankingWnd>();
            Assert.Equal((ulong)NewRankType.FIGHTTOTAL, JobTests.Request<pt_action_int_d003>(wire, p => p.action == 4151).data);
            wire.Push(new pt_ranklist_d120 { type = 1, my_rank = 2, ranks = { Row(7, "A", 1), Row(1000, "Me", 2) } });
            System.Func<string> rows = () => string.Join(",", wnd.clanGrid.GetChildList().Select(t => t.GetComponent<RankingSingle>()).Select(r => r.rank.text + r.personName.text));
            Assert.Equal("1[b][f2c875]A,2[b][95d8e8]Me", rows());
            Assert.Equal("[b]2", wnd.myRankNum.text);

            // the level tab asks for the level board; its shorter reply redraws the rows
            Assert.True(UIHost.Click("GameCenter/UIRoot/RANKING/LevTab"));
            Assert.Equal((ulong)NewRankType.LEVTOTAL, JobTests.Request<pt_action_int_d003>(wire, p => p.action == 4151).data);
            pt_ranklist_d120.rank_info row = Row(9, "C", 1);
            row.lev = 60;
            row.value = 60;
            wire.Push(new pt_ranklist_d120 { type = 2, ranks = { row } });
            Assert.Equal("1[b][f2c875]C", rows());
            RankingSingle single = wnd.clanGrid.GetChildList()[0].GetComponent<RankingSingle>();
            Assert.Equal(new[] { "[b][f2c875]60", "[b][f2c875]60" }, new[] { single.lev.text, single.fighting.text });
            // not on this board: the unranked mark instead of the last board's rank
            Assert.True(wnd.noMyRank.gameObject.activeSelf);
            Assert.False(wnd.myRank.gameObject.activeSelf);
        }
    }

    [Fact]
    public void ARowsLookAsksThePlayerAndShowsHisEquipmentPage()
    {
        using (Wire wire = JobTests.Enter(c => { Wire.Tables("skillMainConfig", "relicConfig", "petsProperty", "MOUNT", "monutequipment");
                c.InitEquipmentRefTable(); c.InitAngelRankRefTable(); c.InitEntourageRefTable(); c.InitSkillMainRefTable(); c.InitRelicRefTable(); c.InitPetThingsConfigRefTable(); c.InitMountRefTable(); c.InitMountEqRefTable(); },
            "ItemConfig", "EquipmentRefTable", "{\"id\":2001,\"name\":\"Sword\",\"slot\":\"weapon\",\"max\":1}",
            "militaryconfig", "militaryconfigRefTable", "{\"id\":1,\"camp\":1,\"level\":1,\"name\":\"Private\"}",
            "Entourage", "EntourageRefTable", "{\"id\":2,\"petname\":\"Wolf\"}"))
        {
            Wire.Views("UI/RANKING", "GUI/RankLadder/Single_union_p11", "UI/CHECKMENU", "UI/PREVIEWOTHERS");
            GameCenter.previewManager = PreviewManager.CreateNew();
            GameCenter.curGameStage = wire.Root.AddComponent<GameStage>();
            try
            {
                GameCenter.uIMng.SwitchToUI(GUIType.RANKING, GUIType.MENU);
                wire.Push(new pt_ranklist_d120 { type = 1, my_rank = 2, ranks = { Row(7, "A", 1), Row(1000, "Me", 2) } });
                Assert.True(UIHost.Click(GameCenter.uIMng.GetGui<NewRankingWnd>().clanGrid.transform.GetChild(0).gameObject));
                Assert.Equal("A", GameCenter.uIMng.GetGui<CheckMenuWnd>().nameLab.text);

                // the menu's look asks the player's gear and opens the preview, whose equipment page shows the answer
                Assert.True(UIHost.Click("GameCenter/UIRoot/CHECKMENU/Menu/Look"));
                Assert.Equal(7ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == PreviewManager.ASK_OPC_PREVIEW).data);
                wire.Push(new pt_usr_info_equi_d123 { pid = 7, name = "A", camp = 1, military = 1, fighting = 9000, item_list = { new item_des { id = 71, type = 2001, num = 1, pos = 10001 } } });
                OpcEquipWnd equip = GameCenter.uIMng.GetGui<CheckOPCMainWnd>().equipWnd;
                Assert.Equal(new[] { "[b]A", "9000" }, new[] { equip.nameLable.text, equip.fightLable.text });
                Assert.StartsWith("UIItemWidget_", equip.equipItems[(int)EquipSlot.weapon - 1].name); // his sword in the weapon cell
                Assert.Equal("Private", GameObject.Find("GameCenter/UIRoot/PREVIEWOTHERS/Info/Military").GetComponent<UILabel>().text);

                // the entourage tab asks his entourage and lists the answer
                Assert.True(UIHost.Click("GameCenter/UIRoot/PREVIEWOTHERS/EntourageTab"));
                JobTests.Request<pt_action_int_d003>(wire, p => p.action == PreviewManager.ASK_ENTOURAGE && p.data == 7);
                wire.Push(new pt_usr_info_entourage_d125 { entourage_info_list = { new entourage_info_list { etype = 2, estate = 2, lev = 5 } } });
                Assert.Equal("Wolf", GameObject.Find("GameCenter/UIRoot/PREVIEWOTHERS/Entourage/Grid/Row(Clone)/Name").GetComponent<UILabel>().text);
                System.Func<string, string> text = path => GameObject.Find("GameCenter/UIRoot/PREVIEWOTHERS/" + path).GetComponent<UILabel>().text;
                // the faith tab asks his skills and relics: the skill row (table name, server level) and the worn relic (table name, its skill's name, level)
                Assert.True(UIHost.Click("GameCenter/UIRoot/PREVIEWOTHERS/FaithTab"));
                JobTests.Request<pt_action_int_d003>(wire, p => p.action == PreviewManager.ASK_RELIC && p.data == 7);
                wire.Push(new pt_other_usr_skill_info_d401 { other_usr_skill = { new other_usr_skill { other_usr_skill_id = 301, other_usr_skill_lev = 4 } } });
                wire.Push(new pt_usr_info_lost_item_d126 { lost_item_info = { new lost_item_info { lost_item_type = 1, lost_item_lev = 2 } } });
                Assert.Equal(new[] { "职业3普通攻击", "4", "晨曦", "晨曦之光", "2" }, new[] { "Faith/Grid/Row(Clone)/Name", "Faith/Grid/Row(Clone)/Level",
                    "Faith/HasRelic/Name", "Faith/HasRelic/SkillName", "Faith/HasRelic/Level" }.Select(text));
                // the pet tab: his pets (the viewed player's pet data, not a pet of the player's own); the four stats his pet's
                // petsProperty row names show the values d177 sends
                Assert.True(UIHost.Click("GameCenter/UIRoot/PREVIEWOTHERS/PetTab"));
                JobTests.Request<pt_action_int_d003>(wire, p => p.action == PreviewManager.ASK_PET);
                wire.Push(new pt_usr_info_pet_d177 { use_pet = 2, pet_lev = 3, other_pet_list = { new other_pet_list { pet_id = 2 } },
                    pet_property_list = new uint[] { 101, 102, 104, 106 }.Select((tag, i) => new pet_property_list { property_id = tag, property_val = (uint)(31 + i) }).ToList() });
                Assert.Equal(new[] { "3", "31", "32", "33", "34" }, new[] { "Level", "PropValue1", "PropValue2", "PropValue3", "PropValue4" }.Select(l => text("Pet/HasPet/" + l)));
                // the mount tab: his mount's row and its four table stats, the horseshoe's attack bonus on the attack row
                Assert.True(UIHost.Click("GameCenter/UIRoot/PREVIEWOTHERS/MountTab"));
                JobTests.Request<pt_action_int_d003>(wire, p => p.action == PreviewManager.ASK_MOUNT);
                wire.Push(new pt_usr_info_mount_d176 { mount_id = 3, equip = { new mount_equip_list { equip_id = 102 } } });
                Assert.Equal(new[] { "良驹", "30", "15", "5%" }, new[] { "Mount/Grid/Row(Clone)/Name", "Mount/Props/PropValue1", "Mount/Props/PropValue4", "Mount/Props/EquipValue1" }.Select(text));
            }
            finally
            {
                GameCenter.curGameStage = null;
                GameCenter.previewManager = null; // its pages stay subscribed to it
            }
        }
    }

    [Fact]
    public void APetTabsBarShowsHisStatOverHisPetsTableValue()
    {
        using (Wire wire = JobTests.Enter(c => c.InitPetThingsConfigRefTable(),
            "petsProperty", "PetsPropertyRefTable", "{\"petId\":2,\"propertyOne\":101,\"basevalOne\":20,\"growvalOne\":10,\"propertyTwo\":102,\"propertyThree\":104,\"propertyFour\":106}"))
        {
            Wire.Views("UI/PREVIEWOTHERS");
            GameCenter.previewManager = PreviewManager.CreateNew();
            GameCenter.curGameStage = wire.Root.AddComponent<GameStage>();
            try
            {
                GameCenter.uIMng.SwitchToUI(GUIType.PREVIEWOTHERS);
                wire.Push(new pt_usr_info_equi_d123 { pid = 7, name = "A" });
                Assert.True(UIHost.Click("GameCenter/UIRoot/PREVIEWOTHERS/PetTab"));
                wire.Push(new pt_usr_info_pet_d177 { use_pet = 2, pet_lev = 3, other_pet_list = { new other_pet_list { pet_id = 2 } },
                    pet_property_list = new uint[] { 101, 102, 104, 106 }.Select(tag => new pet_property_list { property_id = tag, property_val = 10 }).ToList() });
                // his pet 2 at level 3 gives attack 20 + 10 * (3 - 1) = 40 by its table row: his 10 fills a quarter of the bar
                Assert.Equal(0.25f, GameObject.Find("GameCenter/UIRoot/PREVIEWOTHERS/Pet").GetComponent<OpcPetSub>().progerssBar[0].value);
            }
            finally
            {
                GameCenter.curGameStage = null;
                GameCenter.previewManager = null; // its pages stay subscribed to it
            }
        }
    }
}
