/*
 * Lets the player pick a dimensity item from the backpack and equip it, and upgrade the dimensity
 * level at an item and gold cost, beside a preview of the current weapon model. Opening resets the
 * cost flags, draws the model and refreshes, and while the window is open, dimensity level updates
 * and any main player property change refresh it again. Refresh lays out the ten slots on a ring
 * with the equipped one in the centre, then fills the detail panel for selectId. A slot click goes
 * through SelectItem, which records the ids the equip button sends, and the upgrade button reads
 * the item and gold flags left by the last detail refresh.
 */
using UnityEngine;
using System;

public class NewDimensity : SubWnd {

    /// <summary>
    /// Item id whose details are shown; Refresh resets it to the equipped id.
    /// </summary>
    private int selectId;
    /// <summary>
    /// Item id sent by the equip button, set only in SelectItem; while it is 0 the equip button
    /// shows message 1012 instead.
    /// </summary>
    private int selectSendId;
    private int instanceId;
    private int passiveSkillId;
    private PassiveSkillRef passiveSkill;

    public UITexture model;
    public GameObject effectObj;
    public GameObject hasDimensity;
    public GameObject noneObj;
    public GameObject equipBtn;
    public UIFxAutoActive dimensityFx;
    public GameObject hasEquip;
    public UILabel dimensityLev;
    public UILabel propName;
    public UILabel dimensityName;
    public UILabel oddsLab;
    public UILabel passSkillLab;
    public GameObject fullLev;
    public UIExGrid itemUIFather;
    protected ItemUI itemUI;
    public UILabel resouceNum;
    public GameObject upGeadeBtn;
    public GameObject closeDimensity;
    public GameObject close;
    /// <summary>
    /// Written by RefreshDimensityProp and read by OnClickUpgrade, as is itemEnough.
    /// </summary>
    protected bool goldEnough;
    protected int itemMaterialId;
    protected bool itemEnough;
    /// <summary>
    /// Ten slots indexed by the item's MarketNum minus 103.
    /// </summary>
    public DimensityUI[] DimensityUI = new DimensityUI[10];
    public Action OnCloseDimensityEvent;


    //=========================================================
    // Method.
    //=========================================================
    void Awake() {
        
        if (closeDimensity != null) {
            UIEventListener.Get(closeDimensity.gameObject).onClick = CloseDimensity;
        }
        if (close != null) {
            UIEventListener.Get(close.gameObject).onClick = Close;
        }
        if (equipBtn != null) {
            UIEventListener.Get(equipBtn).onClick = OnClickSet;
        }
        if (upGeadeBtn != null) {
            UIEventListener.Get(upGeadeBtn).onClick = OnClickUpgrade;
        }

    }

    protected override void OnOpen() {
        base.OnOpen();
        goldEnough = false;
        itemEnough = false;
        RefModel();
        Refresh();
        // Removing before adding avoids a second subscription when the window opens again; OnClose
        // removes both handlers.
        GameCenter.angelSwordMng.OnDimensityLevUpdate -= Refresh;
        GameCenter.angelSwordMng.OnDimensityLevUpdate += Refresh;
        GameCenter.curMainPlayer.actorInfo.OnPropertyUpdate -= RefreshPropertyDate;
        GameCenter.curMainPlayer.actorInfo.OnPropertyUpdate += RefreshPropertyDate;
    }



    protected override void OnClose() {
        base.OnClose();
        GameCenter.angelSwordMng.OnDimensityLevUpdate -= Refresh;
        GameCenter.curMainPlayer.actorInfo.OnPropertyUpdate -= RefreshPropertyDate;
    }

    /// <summary>
    /// Returns the cost item display to the spawner it came from.
    /// </summary>
    void OnDestroy() {
        if (itemUI != null) {
            GameCenter.spawner.DespawnItemUI(itemUI);
        }
    }

    void CloseDimensity(GameObject obj) {
        CloseUI();
        if(OnCloseDimensityEvent != null) {
            OnCloseDimensityEvent();
        }
    }

    /// <summary>
    /// Unlike CloseDimensity, this closes all UI by switching to none, then raises the same event.
    /// </summary>
    void Close(GameObject obj) {
        GameCenter.uIMng.SwitchToUI(GUIType.NONE);
        if(OnCloseDimensityEvent != null) {
            OnCloseDimensityEvent();
        }
    }

    void OnClickSet(GameObject obj) {
        // The replace request carries the item id and instance id from the last clicked slot; the
        // effect replays at once, before any reply.
        if(selectSendId != 0) {
            GameCenter.angelSwordMng.C2S_ReqReplaceDimensity(selectSendId, instanceId);
            if(dimensityFx != null) {
                dimensityFx.ReShowFx();
            }
        } else {
            GameCenter.messageMng.AddClientMsg(1012);
        }       
    }

    void OnClickUpgrade(GameObject obj) {
        // Checks run in the order level cap, material, gold. The gold message names equipment
        // reference 1, and the material message names the material item.
        if (GameCenter.angelSwordMng.DimensityMaxLev > GameCenter.angelSwordMng.DimensityLev) {
            if (itemEnough) {
                if (goldEnough) {
                    GameCenter.angelSwordMng.C2S_ReqUpDimensity();
                } else {
                    EquipmentRef item = ConfigMng.Instance.GetEquipmentRef(1);
                    if (item != null) {
                        GameCenter.messageMng.AddClientMsg(1011, item.name);
                    }
                }
            } else {
                EquipmentRef item = ConfigMng.Instance.GetEquipmentRef(itemMaterialId);
                if (item != null) {
                    GameCenter.messageMng.AddClientMsg(1011, item.name);
                }
            }
        } else {
            GameCenter.messageMng.AddClientMsg(1063);
        }
    }

    /// <summary>
    /// The arguments are ignored; any property change redraws the whole window.
    /// </summary>
    void RefreshPropertyDate(ActorPropertyTag tag, int value, bool _fromAbility) {
        Refresh();
    }

    void Refresh() {
        RefreshDimensityList();
        if(dimensityLev != null) {
            dimensityLev.text = GameCenter.angelSwordMng.DimensityLev.ToString();
        }
        selectId = GameCenter.angelSwordMng.DimensityId;
        RefreshDimensityProp();
    }

    void RefreshDimensityList() {
        // Every slot is first cleared with null, so slots for items no longer in the backpack show
        // empty.
        for (int i = 0; i < DimensityUI.Length; i++) {
            if (DimensityUI[i] != null) {
                DimensityUI[i].SetDimensity(null, SelectItem);
            }
        }
        foreach (int key in GameCenter.inventoryMng.BackPackDictionary.Keys) {
            if (GameCenter.inventoryMng.BackPackDictionary[key].Slot == EquipSlot.Dimensity) {
                EquipmentInfo info = GameCenter.inventoryMng.BackPackDictionary[key];
                // The slot index is MarketNum minus 103; e.g. 105 fills slot 2.
                if (DimensityUI[info.MarketNum - 103] != null) {
                    DimensityUI[info.MarketNum - 103].SetDimensity(info, SelectItem);
                }
            }
        }
        // The ten positions lie on a ring of radius about 240, 36 degrees apart, running clockwise
        // from the top; slot 1 at (141, 194) is about 239.8 from the centre.
        if (DimensityUI[0] != null) {
            DimensityUI[0].transform.localPosition = new Vector3(0, 240, 0);
        }
        if (DimensityUI[1] != null) {
            DimensityUI[1].transform.localPosition = new Vector3(141, 194, 0);
        }
        if (DimensityUI[2] != null) {
            DimensityUI[2].transform.localPosition = new Vector3(228, 74, 0);
        }
        if (DimensityUI[3] != null) {
            DimensityUI[3].transform.localPosition = new Vector3(228, -74, 0);
        }
        if (DimensityUI[4] != null) {
            DimensityUI[4].transform.localPosition = new Vector3(141, -194, 0);
        }
        if (DimensityUI[5] != null) {
            DimensityUI[5].transform.localPosition = new Vector3(0, -240, 0);
        }
        if (DimensityUI[6] != null) {
            DimensityUI[6].transform.localPosition = new Vector3(-141, -194, 0);
        }
        if (DimensityUI[7] != null) {
            DimensityUI[7].transform.localPosition = new Vector3(-228, -74, 0);
        }
        if (DimensityUI[8] != null) {
            DimensityUI[8].transform.localPosition = new Vector3(-228, 74, 0);
        }
        if (DimensityUI[9] != null) {
            DimensityUI[9].transform.localPosition = new Vector3(-141, 194, 0);
        }
        // The equipped item is drawn in its own slot, and that slot is then moved to the centre of
        // the ring.
        if(GameCenter.angelSwordMng.DimensityId != 0) {
            EquipmentInfo info = new EquipmentInfo(GameCenter.angelSwordMng.DimensityId, EquipmentBelongTo.PREVIEW);
            if(info != null) {
                DimensityUI[info.MarketNum - 103].SetDimensity(info, SelectItem);
                DimensityUI[info.MarketNum - 103].transform.localPosition = new Vector3(0, 0, 0);
            }
        }
        if (effectObj != null) {
            effectObj.SetActive(GameCenter.angelSwordMng.DimensityId != 0);
        }
    }

    /// <summary>
    /// A null info shows the empty state and leaves the selected ids unchanged.
    /// </summary>
    void SelectItem(EquipmentInfo info) {       
        if(info != null) {
            selectId = info.EID;
            selectSendId = info.EID;
            instanceId = info.InstanceID;                     
            if (equipBtn != null) {
                // The equip button shows only for an item other than the equipped one, and the
                // equipped marker only for the equipped one.
                equipBtn.SetActive(selectId != GameCenter.angelSwordMng.DimensityId);
            }
            if (hasEquip != null) {
                hasEquip.SetActive(selectId == GameCenter.angelSwordMng.DimensityId);
            }
            RefreshDimensityProp();
            if (hasDimensity != null) {
                hasDimensity.SetActive(true);
            }
            if (noneObj != null) {
                noneObj.SetActive(false);
            }
        } else {
            if (hasDimensity != null) {
                hasDimensity.SetActive(false);
            }
            if (noneObj != null) {
                noneObj.SetActive(true);
            }
        }
    }

    void RefreshDimensityProp() {
        // With selectId 0 nothing here is updated, and the cost flags keep their last values.
        if(selectId != 0) {
            EquipmentInfo info = new EquipmentInfo(selectId, EquipmentBelongTo.PREVIEW);
            if (info != null) {
                passiveSkillId = info.PassiveSkillId;
                if (dimensityName != null) {
                    dimensityName.text = info.ItemName;
                }
                passiveSkill = ConfigMng.Instance.GetPassiveSkillRef(passiveSkillId);
                if (passiveSkill != null) {
                    if (GameCenter.mainPlayerMng.MainPlayerInfo.PropertyValueDic.ContainsKey((ActorPropertyTag)passiveSkill.exProbabilityProp) && oddsLab != null) {
                        // The shown chance is exProbability times the player's value for the
                        // referenced property, e.g. 2 × 5 shows 10%. It is skipped when the player
                        // has no such property.
                        oddsLab.text = passiveSkill.exProbability * GameCenter.mainPlayerMng.MainPlayerInfo.PropertyValueDic[(ActorPropertyTag)passiveSkill.exProbabilityProp] + "%";
                    }                    
                    if (passSkillLab != null) {
                        passSkillLab.text = passiveSkill.des;
                    }
                }                
            }            
            // The reference is looked up by the current dimensity level, not by the selected item,
            // so the rate and cost follow the level.
            DimensityRef df = ConfigMng.Instance.GetDimensityRef(GameCenter.angelSwordMng.DimensityLev);
            if (df != null) {
                if (info != null && propName != null) {
                    // Shows the first attribute scaled by the level's rate; e.g. value 50 at rate
                    // 2 shows +100.
                    propName.text = ConfigMng.Instance.GetAttributeTypeName(info.AttributePairList[0].tag) + " +" + info.AttributePairList[0].value * df.rate;
                }
                if (GameCenter.angelSwordMng.DimensityLev < GameCenter.angelSwordMng.DimensityMaxLev) {
                    if (fullLev != null) {
                        fullLev.SetActive(false);
                    }
                    if (resouceNum != null) {
                        resouceNum.gameObject.SetActive(true);
                    }
                    // Only the first entry of itemList is used as the upgrade material; the item
                    // display is spawned once and refilled on later refreshes.
                    EquipmentInfo upgreadeInfo = new EquipmentInfo(df.itemList[0].itemId, EquipmentBelongTo.PREVIEW);
                    if (upgreadeInfo != null) {
                        if (itemUI == null) {
                            itemUI = GameCenter.spawner.SpawnItemUI(itemUIFather, 1, null);
                        }
                        itemUI.FillInfo(upgreadeInfo);
                    }
                    itemMaterialId = df.itemList[0].itemId;
                    int num = GameCenter.inventoryMng.GetNumberByType(itemMaterialId);
                    // NGUI colour tags paint the owned count green when it covers the need and red
                    // otherwise; e.g. owning 3 of 5 shows a red 3/5 and sets itemEnough to false.
                    if (num >= df.itemList[0].itemNum) {
                        itemEnough = true;
                        if (resouceNum != null) {
                            resouceNum.text = "[B3EE3A]" + num + "[-]" + "/" + df.itemList[0].itemNum;
                        }
                    } else {
                        itemEnough = false;
                        if (resouceNum != null) {
                            resouceNum.text = "[DC5839FF]" + num + "[-]" + "/" + df.itemList[0].itemNum;
                        }
                    }
                    // Gold is compared with the level's consume value.
                    if (GameCenter.mainPlayerMng.MainPlayerInfo.GoldCount >= df.consume) {
                        goldEnough = true;
                    } else {
                        goldEnough = false;
                    }
   
                } else {
                    // At the cap the flags are left as they were; OnClickUpgrade checks the cap
                    // before reading them.
                    if (fullLev != null) {
                        fullLev.SetActive(true);
                    }
                    if (resouceNum != null) {
                        resouceNum.gameObject.SetActive(false);
                    }
                }
            }
            
        }
    }

    void RefModel() {
        EquipmentInfo info = new EquipmentInfo(GameCenter.angelSwordMng.WeaponId, EquipmentBelongTo.PREVIEW);
        if (info != null && model != null) {
            model.gameObject.SetActive(false);
            GameCenter.previewManager.TryPreviewSingleEquipment(info, model);
            model.gameObject.SetActive(true);
        }
    }
}
