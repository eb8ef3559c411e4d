/*
 * Runs the pet skill sub-window. It lists the skill books in the backpack, lets the player pick
 * one, previews the book's attribute bonus and sends a request to store it into the chosen pet.
 * Refresh rebuilds the book list from the config table and the inventory, reuses pooled ItemUI
 * entries keyed by list position, and redraws the skill slots from the chosen pet's SkillList.
 * ClickChose records the single selected book and curSkillID, which ClickAbsorb reads before
 * sending. OnEnable subscribes Refresh and Init to pet manager events, and OnDisable removes the
 * same handlers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PetSkillWnd : SubWnd
{
    /// <summary>
    /// 技能列表
    /// </summary>
    public PetSkillRim[] skillIcon;
    /// <summary>
    /// 预设
    /// </summary>
    public ItemUI skillTemp;
    /// <summary>
    /// template 的scrollView
    /// </summary>
    public UIScrollView tempScrollView;
    /// <summary>
    /// 可选择的技能列表
    /// </summary>
    public UIGrid tempParent;
    /// <summary>
    /// 没有任何技能的标签---提示
    /// </summary>
    public GameObject noSkillBook;
    /// <summary>
    /// 预览的技能名称
    /// </summary>
    public UILabel curSkillName;
    /// <summary>
    /// 预览的技能属性
    /// </summary>
    public UILabel curSkillProp;
    /// <summary>
    /// 合成按钮
    /// </summary>
    public GameObject compoundBtn;
    /// <summary>
    /// 存入按钮
    /// </summary>
    public GameObject absorbBtn;
    /// <summary>
    /// 83技能特效
    /// </summary>
    public GameObject effect83;
    /// <summary>
    /// 84技能特效
    /// </summary>
    public GameObject effect84;
    /// <summary>
    /// 技能合成UI
    /// </summary>
    public SkillBookCompose SkillBookCompose;
    /// <summary>
    /// 当前的Info
    /// </summary>
    private PetInfo curInfo;
    /// <summary>
    /// 技能库里面的Data数据
    /// </summary>
    private List<EquipmentInfo> equipmentInfoList = new List<EquipmentInfo>();
    /// <summary>
    /// 当前已选择的道具
    /// </summary>
    private Dictionary<int, EquipmentInfo> selectSkillBookList = new Dictionary<int, EquipmentInfo>();
    /// <summary>
    /// 池子的数据
    /// </summary>
    private Dictionary<int, ItemUI> itemDic = new Dictionary<int, ItemUI>();
    /// <summary>
    /// 当前技能配置表的ID---目的是为了获取数量和品质
    /// </summary>
    private int curSkillID = -1;

    /// <summary>
    /// Wires both buttons once. The window starts with the placeholder name shown and the attribute
    /// preview hidden, the same state that ClickChose restores on deselect.
    /// </summary>
    private void Awake() {
        if (compoundBtn != null) {
            UIEventListener.Get(compoundBtn).onClick = ClickCompound;
        }

        if (absorbBtn != null) {
            UIEventListener.Get(absorbBtn).onClick = ClickAbsorb;
        }

        if (curSkillName != null) {
            curSkillName.gameObject.SetActive(true);
        }

        if (curSkillProp != null) {
            curSkillProp.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Refresh and Init are both bound to OnChosePet, so picking another pet also hides the effects
    /// and clears curSkillID. Both also run here at once, so the window is filled on every enable
    /// without waiting for an event.
    /// </summary>
    private void OnEnable() {
        GameCenter.petMng.OnChosePet += Refresh;
        GameCenter.petMng.OnReturnUse += Refresh;
        GameCenter.petMng.OnComposeSkillBookEvent += Refresh;
        GameCenter.petMng.OnChosePet += Init;
        Init();
        Refresh();
    }

    /// <summary>
    /// With curSkillID at -1, ClickAbsorb acts as if no book is selected until ClickChose sets the
    /// id again.
    /// </summary>
    private void Init() {
        if (effect83 != null) {
            effect83.SetActive(false);
        }

        if (effect84 != null) {
            effect84.SetActive(false);
        }

        curSkillID = -1;
    }

    /// <summary>
    /// Removes exactly the four handlers added in OnEnable, so repeated enable and disable cycles
    /// do not stack subscriptions.
    /// </summary>
    private void OnDisable() {
        GameCenter.petMng.OnChosePet -= Refresh;
        GameCenter.petMng.OnReturnUse -= Refresh;
        GameCenter.petMng.OnComposeSkillBookEvent -= Refresh;
        GameCenter.petMng.OnChosePet -= Init;
    }

    /// <summary>
    /// Hands pooled entries back to the spawner. Keys run from 0 to Count-1 because Refresh adds
    /// them by list position.
    /// </summary>
    private void OnDestroy() {
        for (int i = 0; i < itemDic.Count; i++) {
            if (itemDic[i] != null) {
                GameCenter.spawner.DespawnItemUI(itemDic[i]);
            }
        }
    }

    /// <summary>
    /// Rebuilds the book list and the pet's skill slots from the current inventory and the chosen
    /// pet.
    /// </summary>
    private void Refresh() {
        //刷新技能列表
        for (int i = 0; i < itemDic.Count; i++) {
            itemDic[i].gameObject.SetActive(false);
            itemDic[i].GetComponent<UIToggle>().Set(false);
            itemDic[i].GetComponent<UIToggle>().value = false;
        }

        equipmentInfoList.Clear();
        noSkillBook.SetActive(false);
        if (tempParent != null) {
            tempParent.gameObject.SetActive(true);
        }
        // Config rows are fetched by one-based id 1..Count, and each row adds every backpack item
        // with the same item id. The list is therefore grouped in config order, for example two
        // copies of row 1's book followed by one of row 3's.
        for (int i = 0; i < ConfigMng.Instance.GetPetSkillTabel().Count; i++) {
            skillBookRef Refdata = ConfigMng.Instance.GetPetSkillRef(i + 1);
            foreach (int instanceID in GameCenter.inventoryMng.BackPackDictionary.Keys) {
                if (Refdata.itemId == GameCenter.inventoryMng.BackPackDictionary[instanceID].EID) {
                    equipmentInfoList.Add(GameCenter.inventoryMng.BackPackDictionary[instanceID]);
                }
            }
        }
        // Entry i shows book i. A new entry is spawned only when the pool is shorter than the
        // list; otherwise the existing entry is refilled.
        for (int i = 0; i < equipmentInfoList.Count; i++) {

            if (!itemDic.ContainsKey(i)) {
                ItemUI info = GameCenter.spawner.SpawnItemUI(tempParent.transform, Vector3.zero, Vector3.one, true);
                info.FillInfo(equipmentInfoList[i]);
                info.equip = equipmentInfoList[i];
                info.ShowTooltip = false;
                itemDic.Add(i, info);
            }
            else {
                itemDic[i].FillInfo(equipmentInfoList[i]);
                itemDic[i].equip = equipmentInfoList[i];
                itemDic[i].ShowTooltip = false;
            }
            // Removing the handler before adding it keeps exactly one ClickChose subscription on
            // reused entries, which are refilled on every Refresh.
            itemDic[i].OnSelectDimensityEvent -= ClickChose;
            itemDic[i].OnSelectDimensityEvent += ClickChose;
            itemDic[i].ShowName();
            itemDic[i].gameObject.SetActive(true);

        }

        // An empty list swaps the grid for the no-book hint.
        if (equipmentInfoList.Count <= 0) {
            tempParent.gameObject.SetActive(false);
            noSkillBook.SetActive(true);
        }

        if (tempParent != null) {
            tempParent.Reposition();
        }
        if (tempScrollView != null) {
            tempScrollView.ResetPosition();
        }

        //刷新当前宠物技能数量
        curInfo = GameCenter.petMng.CurChosePet;
        if (curInfo != null) {

            // Hides the store button when the chosen pet's id is above getPetId. ClickAbsorb
            // applies the same comparison before it sends.
            if (curInfo.PetId > GameCenter.petMng.getPetId) {
                absorbBtn.SetActive(false);
            }
            else {
                absorbBtn.SetActive(true);
            }
            //当前技能置灰
            for (int i = 0; i < skillIcon.Length; i++) {
                // First every slot is drawn as locked in white. The index passed is i+1, so
                // SetActive can find the next slot to unlock and show its rate.
                skillIcon[i].SetActive(Color.white, false, i + 1, curInfo.SkillList.Count);
            }
            // Each learned skill with a nonzero book then fills slot id-1. The slot is tinted with
            // the book's quality color and given its icon, name and attribute text; the zero-based
            // index passed here is ignored for filled slots.
            for (int i = 0; i < curInfo.SkillList.Count; i++) {
                if (skillIcon[curInfo.SkillList[i].id - 1] != null && curInfo.SkillList[i].book != 0) {
                    skillIcon[curInfo.SkillList[i].id - 1].SetActive(IndexToColor((int)curInfo.SkillList[i].book), true, i, curInfo.SkillList.Count);
                    string skillName;
                    string skillProp;
                    skillIcon[curInfo.SkillList[i].id - 1].petSkillIcon.spriteName = GetBookforID((int)curInfo.SkillList[i].book, out skillName, out skillProp);
                    skillIcon[curInfo.SkillList[i].id - 1].skillName.text = skillName;
                    skillIcon[curInfo.SkillList[i].id - 1].skillProp.text = skillProp;
                }
            }
        }
    }

    //技能获取后的特效处理
    private void PlayGetSkillEffect(GameObject gg, Transform parent) {
        // Moves the effect onto the given transform, shows it, and starts HideEffect to turn it
        // off again.
        gg.transform.position = parent.position;
        if (gg != null) {
            gg.SetActive(true);
        }
        StartCoroutine(HideEffect(gg));
    }

    /// <summary>
    /// 显示特效1秒后隐藏
    /// </summary>
    /// <returns></returns>
    private IEnumerator HideEffect(GameObject arg) {
        // Waits on the shared one-second delay object. The null check covers an effect destroyed
        // during the wait.
        yield return SettingsMng.wait_1_Seconds;
        if (arg != null) {
            arg.SetActive(false);
        }
    }


    /// <summary>
    /// 品质框
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    private Color IndexToColor(int index) {
        // Builds a preview EquipmentInfo from the book's item id only to read its quality color.
        // Unknown book ids give white.
        skillBookRef temp = ConfigMng.Instance.GetPetSkillRef(index);
        if (temp != null) {
            EquipmentInfo equipinfo = new EquipmentInfo(temp.itemId, EquipmentBelongTo.PREVIEW);
            if (equipinfo != null) {
                return equipinfo.ItemColor;
            }
        }
        return Color.white;
    }

    /// <summary>
    /// 技能书Icon
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    private string GetBookforID(int id, out string skillName, out string skillProp) {
        // Book ids outside 1..table count return an empty icon name and leave both out strings
        // empty.
        string iconName = string.Empty;
        skillName = string.Empty;
        skillProp = string.Empty;
        skillBookRef tempRef = null;
        EquipmentInfo tempInfo = null;
        if (id >= 1 && id <= ConfigMng.Instance.GetPetSkillTabel().Count) {
            tempRef = ConfigMng.Instance.GetPetSkillRef(id);
            tempInfo = new EquipmentInfo(tempRef.itemId, EquipmentBelongTo.PREVIEW);
            if (tempRef != null && tempInfo != null) {
                iconName = tempInfo.IconName;
                skillName = tempInfo.ItemName;
                for (int i = 0; i < ConfigMng.Instance.GetPetSkillRef(id).skillPropList.Count; i++) {
                    skillProp = "[b]" + ConfigMng.Instance.GetAttributeTypeName((ActorPropertyTag)ConfigMng.Instance.GetPetSkillRef(id).skillPropList[i].skillId) + " + " + ConfigMng.Instance.GetPetSkillRef(id).skillPropList[i].skillNum;
                }
            }
        }
        return iconName;
    }

    /// <summary>
    /// Works as a single-select toggle. A new book replaces any earlier selection and sets
    /// curSkillID from the config row whose item id matches. Clicking the selected book again
    /// clears it and restores the placeholder; a null info only resets the preview and curSkillID.
    /// </summary>
    private void ClickChose(EquipmentInfo info) {
        if (info != null) {
            if (!selectSkillBookList.ContainsKey(info.InstanceID)) {
                selectSkillBookList.Clear();
                selectSkillBookList.Add(info.InstanceID, info);
                //显示要存入的技能属性
                skillBookRef temp = ConfigMng.Instance.GetPetSkillItemIdRef(info.EID);
                if (temp != null) {
                    curSkillID = temp.id;
                    if (curSkillName != null) {
                        curSkillName.gameObject.SetActive(false);
                    }

                    if (curSkillProp != null) {
                        curSkillProp.gameObject.SetActive(true);
                        for (int i = 0; i < temp.skillPropList.Count; i++) {
                            curSkillProp.text = "[b]" + ConfigMng.Instance.GetAttributeTypeName((ActorPropertyTag)temp.skillPropList[i].skillId) + " + " + temp.skillPropList[i].skillNum;
                        }
                    }

                }
            }
            else {
                selectSkillBookList.Remove(info.InstanceID);
                if (curSkillName != null) {
                    curSkillName.gameObject.SetActive(true);
                }

                if (curSkillProp != null) {
                    curSkillProp.gameObject.SetActive(false);
                }

                curSkillID = -1;
            }
        }
        else {
            //显示预览为"????"

            if (curSkillName != null) {
                curSkillName.gameObject.SetActive(true);
            }

            if (curSkillProp != null) {
                curSkillProp.gameObject.SetActive(false);
            }

            curSkillID = -1;
        }
    }

    /// <summary>
    /// 打开合成技能书页面
    /// </summary>
    /// <param name="go"></param>
    private void ClickCompound(GameObject go) {
        if (SkillBookCompose != null) {
            SkillBookCompose.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Sends a store request for the selected book into the chosen pet. When all six slots are
    /// filled, the request is dropped only if every learned book has a higher gs than the new one.
    /// For example, a new book with gs 2 against six books with gs 3 counts isAllow to 6 and
    /// returns, while any slot at gs 2 or lower lets it through.
    /// </summary>
    private void ClickAbsorb(GameObject go) {
        int isAllow = 0;
        if (curSkillID != -1 && curInfo != null) {
            if (curInfo.SkillList.Count == 6) {
                int g = 0;
                skillBookRef temp = ConfigMng.Instance.GetPetSkillRef(curSkillID);
                if (temp != null) {
                    g = temp.gs;
                }
                for (int i = 0; i < 6; i++) {
                    // A slot whose book has no config row does not add to isAllow, so a single
                    // such slot lets the request through.
                    skillBookRef tempData = ConfigMng.Instance.GetPetSkillRef((int)curInfo.SkillList[i].book);
                    if (tempData != null) {
                        if (g < tempData.gs) {
                            isAllow += 1;
                        }
                    }
                }

                if (isAllow == 6) {
                    return;
                }
            }

            // Same pet id check as the store button in Refresh. A higher id returns without any
            // message.
            if (curInfo.PetId <= GameCenter.petMng.getPetId) {
                if (selectSkillBookList.Count > 0) {
                    GameCenter.petMng.C2S_UseBooK(curInfo, curSkillID);
                    // After sending, the selection, the preview labels and every toggle are reset,
                    // so the next store needs a fresh pick.
                    selectSkillBookList.Clear();
                    if (curSkillName != null) {
                        curSkillName.gameObject.SetActive(true);
                    }

                    if (curSkillProp != null) {
                        curSkillProp.gameObject.SetActive(false);
                    }

                    for (int i = 0; i < itemDic.Count; i++) {
                        itemDic[i].GetComponent<UIToggle>().Set(false);
                        itemDic[i].GetComponent<UIToggle>().value = false;
                    }
                }
            }
            else {
                return;
            }

        }
        else {
            //没有选择要存入的技能书---提示
            if (curSkillID == -1) {
                // Client message 485 is shown only when curSkillID is unset. A null curInfo with a
                // book selected does nothing.
                GameCenter.messageMng.AddClientMsg(485);
            }
        }
    }
}
