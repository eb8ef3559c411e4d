/*
 * Shows the pet page of another player's preview. When the preview manager raises its info event,
 * Refresh reads the current pet data and fills one grid cell per configured pet; RefProp then
 * writes up to four property names, values and bars. Cells live in allItems, keyed by pet config
 * id, and are reused on every refresh rather than removed. RefProp totals each property tag over
 * all owned pets at the shared pet level. It then divides each shown value by its tag's total to
 * set the matching bar, and relies on Refresh having set curOpcPetInfo first.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;

public class OpcPetSub : SubWnd
{
    public UIGrid grid;
    public PetItemSingle pet;
    /// <summary>
    /// The three arrays are parallel: slot i shows the i-th entry of OpcPetPropList, so only the
    /// first four entries reach the screen.
    /// </summary>
    public UILabel[] propName = new UILabel[4];
    public UILabel[] valueLab = new UILabel[4];
    public UIProgressBar[] progerssBar = new UIProgressBar[4];
    public GameObject noPet;
    public GameObject HasPet;
    public GameObject wholePropObj;
    public UILabel PetLevelLabel;
    /// <summary>
    /// Snapshot of the preview manager's pet data, taken at the start of Refresh; RefProp reads it
    /// and expects it to be non-null.
    /// </summary>
    protected PetInfo curOpcPetInfo;
    /// <summary>
    /// Scratch totals per property tag, cleared and rebuilt on every RefProp call.
    /// </summary>
    Dictionary<ActorPropertyTag, int> petPropDic = new Dictionary<ActorPropertyTag, int>();
    /// <summary>
    /// Grid cells keyed by PetRef id; once an id has a cell, that cell is kept and refilled on
    /// later refreshes.
    /// </summary>
    Dictionary<int, PetItemSingle> allItems = new Dictionary<int, PetItemSingle>();

    void Awake()
    {
        type = SubGUIType.PREVIEWPET;
    }
    /// <summary>
    /// Binding adds Refresh to the preview event and unbinding removes it. The two must stay
    /// paired, since each extra += makes Refresh run once more per event.
    /// </summary>
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.previewManager.OnGotCurAskOpcInfo += Refresh;
        }
        else
        {
            GameCenter.previewManager.OnGotCurAskOpcInfo -= Refresh;
        }
    }

    void Refresh()
    {
        // A null snapshot makes Refresh do nothing, so the previous display stays in place.
        curOpcPetInfo = GameCenter.previewManager.CurOpcPetInfo;
        if (curOpcPetInfo != null)
        {
            // An empty pet list shows the no-pet panel and skips the grid and property updates
            // entirely.
            if (curOpcPetInfo.OpcPetList.Count != 0)
            {
                if (HasPet != null)
                {
                    HasPet.SetActive(true);
                }
                if (noPet != null)
                {
                    noPet.SetActive(false);
                }
                if (PetLevelLabel != null)
                {
                    PetLevelLabel.text = curOpcPetInfo.PetLevel.ToString();
                }
                FDictionary petDic = ConfigMng.Instance.GetPetRefTabel();
                if (petDic != null)
                {
                    // Walks the whole pet config table, not just the owned pets, so every
                    // configured pet gets a cell; FillInfo then grays the ones the player lacks
                    // and marks the active one.
                    foreach (PetRef item in petDic.Values)
                    {
                        if (!allItems.ContainsKey(item.id))
                        {
                            PetItemSingle newItem = CreateNew(grid.transform);
                            newItem.FillInfo(item, curOpcPetInfo);
                            allItems[item.id] = newItem;
                        }
                        else
                        {
                            allItems[item.id].FillInfo(item, curOpcPetInfo);
                        }
                    }
                }
                // Reposition runs after all cells exist, so newly created cells are laid out with
                // the rest.
                if (grid != null)
                {
                    grid.Reposition();
                }
                RefProp();
            }
            else
            {
                if (HasPet != null)
                {
                    HasPet.SetActive(false);
                }
                if (noPet != null)
                {
                    noPet.SetActive(true);
                }
            }
        }
    }

    void RefProp()
    {
        int curAskPropList = 0;
        // A name goes to slot i only while i is within propName, so entries past the fourth are
        // skipped here.
        for (int i = 0; i <curOpcPetInfo.OpcPetPropList.Count; i++)
        {
            curAskPropList = (int)curOpcPetInfo.OpcPetPropList[i].property_id;
            if (i < propName.Length && propName[i] != null)
            {
                propName[i].text = ConfigMng.Instance.GetAttributeTypeName(((ActorPropertyTag)curAskPropList));
            }
        }

        // These reads index entries 0 to 3 directly, so OpcPetPropList must hold at least four
        // entries whenever pets are present.
        int attriName1 = (int)curOpcPetInfo.OpcPetPropList[0].property_id;
        int attriName2 = (int)curOpcPetInfo.OpcPetPropList[1].property_id;
        int attriName3 = (int)curOpcPetInfo.OpcPetPropList[2].property_id;
        int attriName4 = (int)curOpcPetInfo.OpcPetPropList[3].property_id;

        int attriName1Value = (int)curOpcPetInfo.OpcPetPropList[0].property_val;
        int attriName2Value = (int)curOpcPetInfo.OpcPetPropList[1].property_val;
        int attriName3Value = (int)curOpcPetInfo.OpcPetPropList[2].property_val;
        int attriName4Value = (int)curOpcPetInfo.OpcPetPropList[3].property_val;

        int tempPropValue1 = 0;
        int tempPropValue2 = 0;
        int tempPropValue3 = 0;
        int tempPropValue4 = 0;

        petPropDic.Clear();
        // Each owned pet adds its four configured property tags with base + grow * (level - 1), as
        // BeliefWnd totals relics; a tag shared by several pets is stored once, its values summed.
        for (int i = 0; i < curOpcPetInfo.OpcPetList.Count; i++)
		{
            // Pets with no property config are skipped and add nothing to the totals.
            PetsPropertyRef petsPropertyRef = ConfigMng.Instance.GetPetThingsRef((int)curOpcPetInfo.OpcPetList[i].pet_id);
            if (petsPropertyRef !=null)
            {
                tempPropValue1 = petsPropertyRef.basevalOne + petsPropertyRef.growvalOne * (curOpcPetInfo.PetLevel - 1);
                tempPropValue2 = petsPropertyRef.basevalTwo + petsPropertyRef.growvalTwo * (curOpcPetInfo.PetLevel - 1);
                tempPropValue3 = petsPropertyRef.basevalThree + petsPropertyRef.growvalThree * (curOpcPetInfo.PetLevel - 1);
                tempPropValue4 = petsPropertyRef.basevalFour + petsPropertyRef.growvalFour * (curOpcPetInfo.PetLevel - 1);
                if (!petPropDic.ContainsKey(petsPropertyRef.propertyOne))
                {
                    petPropDic.Add(petsPropertyRef.propertyOne, tempPropValue1);
                }
                else 
                {
                    petPropDic[petsPropertyRef.propertyOne] = petPropDic[petsPropertyRef.propertyOne] + tempPropValue1;
                }
                if (!petPropDic.ContainsKey(petsPropertyRef.propertyTwo))
                {
                    petPropDic.Add(petsPropertyRef.propertyTwo, tempPropValue2);
                }
                else
                {
                    petPropDic[petsPropertyRef.propertyTwo] = petPropDic[petsPropertyRef.propertyTwo] + tempPropValue2;
                }
                if (!petPropDic.ContainsKey(petsPropertyRef.propertyThree))
                {
                    petPropDic.Add(petsPropertyRef.propertyThree, tempPropValue3);
                }
                else
                {
                    petPropDic[petsPropertyRef.propertyThree] = petPropDic[petsPropertyRef.propertyThree] + tempPropValue3;
                }
                if (!petPropDic.ContainsKey(petsPropertyRef.propertyFour))
                {
                    petPropDic.Add(petsPropertyRef.propertyFour, tempPropValue4);
                }
                else
                {
                    petPropDic[petsPropertyRef.propertyFour] = petPropDic[petsPropertyRef.propertyFour] + tempPropValue4;
                }
            }
		}
        // Each tag in the totals is matched against the four shown tags in order, and the first
        // match takes the slot. A tag listed twice therefore fills only the earlier slot, and a
        // slot whose tag has no total keeps its previous text and bar.
        foreach (var item in petPropDic.Keys)
        {
            if (attriName1 == (int)item)
            {
                if (valueLab[0] != null)
                {
                    valueLab[0].text = attriName1Value.ToString();
                }
                if (progerssBar[0] != null)
                {
                    // The bar is the shown value over the summed config value for that tag; for
                    // example, a shown value of 27 against a total of 36 gives 0.75.
                    progerssBar[0].value = ((float)attriName1Value / petPropDic[item]);
                }
            }
            else if (attriName2 == (int)item)
            {
                if (valueLab[1] != null)
                {
                    valueLab[1].text = attriName2Value.ToString();
                }
                if (progerssBar[1] != null)
                {
                    progerssBar[1].value = ((float)attriName2Value / petPropDic[item]);
                }
            }
            else if (attriName3 == (int)item)
            {
                if (valueLab[2] != null)
                {
                    valueLab[2].text = attriName3Value.ToString();
                }
                if (progerssBar[2] != null)
                {
                    progerssBar[2].value = ((float)attriName3Value / petPropDic[item]);
                }
            }
            else if (attriName4 == (int)item)
            {
                if (valueLab[3] != null)
                {
                    valueLab[3].text = attriName4Value.ToString();
                }
                if (progerssBar[3] != null)
                {
                    progerssBar[3].value = ((float)attriName4Value / petPropDic[item]);
                }
            }
        }
    }

    /// <summary>
    /// Clones the pet template under _parent and zeroes its local position and scale offsets so the
    /// grid controls placement. It then activates the clone, because a clone copies the template's
    /// active state.
    /// </summary>
    public PetItemSingle CreateNew(Transform _parent)
    {
        PetItemSingle item = GameObject.Instantiate(pet) as PetItemSingle;
        item.transform.parent = _parent;
        item.transform.localPosition = Vector3.zero;
        item.transform.localScale = Vector3.one;
        item.gameObject.SetActive(true);
        return item;
    }
}
