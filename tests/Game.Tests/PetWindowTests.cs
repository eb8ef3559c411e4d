using System.IO;
using System.Linq;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The pet window (GUIType.PET) opened from its view as the main screen's pet shortcut does: it lists the pets PetMng holds from
/// the server's pet list with the fighting power of the pet level (its pet-exp row's stats by their weights), sends the chosen
/// pet out to fight, and the list the server sends back shows that pet in use at the top.
/// </summary>
[Collection("Engine")]
public class PetWindowTests
{
    [Fact]
    public void PetWindowListsThePetsSendsTheChosenOneToFightAndShowsItInUse()
    {
        using (Wire wire = JobTests.Enter(c => { c.InitPetRefTable(); c.InitPetExpRefTable(); c.InitAttributeTypeRefTable(); }, "petConfig", "PetRefTable",
            "{\"id\":1,\"petName\":\"Cat\",\"buffOneDes\":\"exp+1\"},{\"id\":2,\"petName\":\"Dog\",\"buffOneDes\":\"exp+2\"},{\"id\":3,\"petName\":\"Owl\"}",
            "petsdexp", "PetsdexpRefTable", "{\"level\":58,\"propertyOne\":101,\"valueOne\":12,\"propertyTwo\":102,\"valueTwo\":10,\"propertyThree\":101,\"propertyFour\":102}",
            "CharPropertyConfig", "AttributeTypeRefTable", "{\"id\":101,\"gs\":4},{\"id\":102,\"gs\":3}"))
        {
            Wire.Views("UI/PET");
            GameCenter.previewManager = PreviewManager.CreateNew(); // as GameCenter's awake state makes it
            // pet level 58: pets 1 and 2 are open, the second on star 1 of its ten; pet 3 is not got yet
            System.Func<uint, pt_pet_d201> list = use => new pt_pet_d201 { selected_id = use, lev = 58, pets = { new pet_info { config_id = 1 }, new pet_info { config_id = 2 } } };
            wire.Push(list(0));

            GameCenter.uIMng.SwitchToUI(GUIType.PET, SubGUIType.PETDEVOUR);
            JobTests.Request<pt_action_d002>(wire, p => p.action == 11);
            PetWnd wnd = GameCenter.uIMng.GetGui<PetWnd>();
            System.Func<PetItemUI[]> cells = () => wnd.panel.GetChildList().Select(t => t.GetComponent<PetItemUI>()).ToArray();
            Assert.Equal(new[] { "Cat 满", "Dog 1", "Owl " }, cells().Select(c => c.nameLab.text + " " + c.levLab.text));
            Assert.True(wnd.activeBtn.gameObject.activeSelf);
            Assert.Equal("exp+1", wnd.expPlus.text);
            Assert.Equal("78", wnd.fightShow.text); // 12 * 4 + 10 * 3

            // the second pet chosen and sent out; the list back has it in use and first
            Assert.True(UIHost.Click(cells()[1].petObj));
            Assert.Equal("exp+2", wnd.expPlus.text);
            Assert.True(UIHost.Click("GameCenter/UIRoot/PET/ActiveBtn"));
            Assert.Equal(2ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == 12).data);
            wire.Push(list(2));
            Assert.Equal(new[] { "Dog", "Cat", "Owl" }, cells().Select(c => c.nameLab.text));
            Assert.True(cells()[0].isUsing.activeSelf && !cells()[1].isUsing.activeSelf);
            Assert.True(wnd.cancelBtn.activeSelf && !wnd.activeBtn.gameObject.activeSelf);
        }
    }
}
