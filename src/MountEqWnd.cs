/*
 * Shows the current mount's equipment slots, the selected slot's property values now and at the
 * next level, the upgrade material count, and a preview of the mount model. RefreshEq creates or
 * refreshes one MountEqItem per entry in the mount's equipment dictionary, reruns on the manager's
 * equipment update, and then sends a click to a slot, whose callback is SelectItem. SelectItem
 * stores the chosen config for UpgradeEq and calls RefreshBase, which fills the material icon and
 * caches the owned count that UpgradeEq checks before sending the upgrade request.
 */
using UnityEngine;
using System.Collections.Generic;

public class MountEqWnd : SubWnd {
    public UILabel eqNameLab;
    public GameObject upObj;
    public GameObject maxLevObj;

    public UIExGrid itemUIFather;
    public UILabel materialLab;
    public UIButton upGradeBtn; 
    
    public UIExGrid uiFather;
    public PropUpUIContainer propUIFather;
    public UILabel nameLab;
    public UITexture modelTexture;


    protected ItemUI itemUIForMaterial;
    protected MountInfo curMountInfo;
    protected MountequipRef equipRef;
    /// <summary>
    /// Owned count of the selected slot's upgrade material, cached by RefreshBase and compared by
    /// UpgradeEq.
    /// </summary>
    protected int itemNum = 0;

    protected Dictionary<int, MountEqItem> allItems = new Dictionary<int, MountEqItem>();
    /// <summary>
    /// Last selected slot index, reselected after each later refresh so the panel keeps showing the
    /// same slot.
    /// </summary>
    protected int index;
    /// <summary>
    /// Makes the first refresh after opening select slot 0 instead of the stored index.
    /// </summary>
    protected bool firstOpen = true;
    /// <summary>
    /// Logs each missing inspector reference, then binds the upgrade button once for the window's
    /// lifetime.
    /// </summary>
    private void Awake() {
        if (uiFather == null) {
            Debug.LogError("uiFather 预制引用为空");
        }
        if (modelTexture == null) {
            Debug.LogError("modelTexture 预制引用为空");
        }
        if (upObj == null) {
            Debug.LogError("upObj 预制引用为空");
        }
        if (maxLevObj == null) {
            Debug.LogError("maxLevObj 预制引用为空");
        }
        if (itemUIFather == null) {
            Debug.LogError("itemUIFather 预制引用为空");
        }
        if (materialLab == null) {
            Debug.LogError("materialLab 预制引用为空");
        }
        if (upGradeBtn == null) {
            Debug.LogError("upGradeBtn 预制引用为空");
        }
        if (propUIFather == null) {
            Debug.LogError("propUIFather 预制引用为空");
        }
        if (upGradeBtn != null) {
            UIEventListener.Get(upGradeBtn.gameObject).onClick = UpgradeEq;
        }


    }

    protected override void OnOpen() {
        base.OnOpen();
        curMountInfo = GameCenter.mountMng.CurMountInfo;

        firstOpen = true;
        RefreshEq();
        RefPageModel();
    }

    protected override void HandEvent(bool _bind) {
        base.HandEvent(_bind);
        if (_bind) {
            GameCenter.mountMng.OnMountEquipUpdate += RefreshEq;
        } else {
            GameCenter.mountMng.OnMountEquipUpdate -= RefreshEq;
        }
    }

    void OnDisable() {
        GameCenter.mountMng.OnMountEquipUpdate -= RefreshEq;
    }

    private void RefreshEq() {
        if (uiFather != null) {
            if (curMountInfo != null) {
                // Slots are keyed 0 to Count - 1 and read from EqDic by casting the index to
                // MountEqPosition, so the dictionary must hold those positions.
                for (int i = 0; i < curMountInfo.EqDic.Count; i++) {
                    if (!allItems.ContainsKey(i)) {
                        MountEqItem newItem = MountEqItem.CreateNew(uiFather.transform);
                        newItem.SetData(curMountInfo, i, curMountInfo.EqDic[(MountEqPosition)i], SelectItem);
                        allItems[i] = newItem;
                    } else {
                        allItems[i].SetData(curMountInfo, i, curMountInfo.EqDic[(MountEqPosition)i], SelectItem);
                    }
                }
            }     
            uiFather.Reposition();
            // The OnClick message goes to the slot's object, the same message its click listener
            // from MountEqItem.SetData handles.
            if (firstOpen) {
                firstOpen = false;
                if (allItems.Count > 0) {
                    allItems[0].SendMessage("OnClick", allItems[0]);
                }
            } else {
                if (allItems.ContainsKey(index)) {
                    allItems[index].SendMessage("OnClick", allItems[index]);
                }
            }
        }
    }

    private void SelectItem(int _index, ItemUI _item, MountequipRef _equipRef) {
        index = _index;
        bool showPlus = true;
        EquipmentInfo info = _item.EQInfo;
        // An empty slot or a slot without a gear config clears equipRef, so the upgrade button
        // does nothing for it.
        if (info == null || _equipRef == null) { equipRef = null; return; }
        List<ProperSinger> lst = new List<ProperSinger>();
        equipRef = _equipRef;
        MountequipRef mPorp = null;
        // Top-level gear shows the max-level panel and leaves the next-level column empty;
        // otherwise the next level's config is looked up for that column.
        if (_equipRef != null && _equipRef.nextEquipment == 0) {
            showPlus = false;
            if (upObj != null) {
                upObj.SetActive(false);
            }
            if (maxLevObj != null) {
                maxLevObj.SetActive(true);
            }
        } else {
            if (upObj != null) {
                upObj.SetActive(true);
            }
            if (maxLevObj != null) {
                maxLevObj.SetActive(false);
            }
            // _equipRef is known to be non-null here, since null references return above.
            mPorp = ConfigMng.Instance.GetMountEqRef(_equipRef.nextEquipment);
            if (mPorp == null) {
                Debug.LogError("找不到id为：" + _equipRef.nextEquipment + "的坐骑装备配置，坐骑装备表，策划：李四");
            }
        }


        // Each row pairs the current value with the next level's value at the same list position,
        // both as percentages, e.g. 5 now and 8 next show "5%" and "8%".
        for (int i = 0; i < _equipRef.mountequipPropList.Count; i++) {
            ProperSinger singer = new ProperSinger();
            singer.tag = _equipRef.mountequipPropList[i].tag;
            singer.valueOne = _equipRef.mountequipPropList[i].value + "%";
            singer.valueTwo = showPlus ? mPorp.mountequipPropList[i].value + "%" : string.Empty;
            lst.Add(singer);
        }
        if (propUIFather != null) {
            propUIFather.AddPropertyWithString(lst);
        }
        RefreshBase(_equipRef);

    }

    /// <summary>
    /// Fills the material icon, reusing the spawned ItemUI, and writes the name plus owned/required
    /// count, coloring the owned part by whether it reaches eqRef.number.
    /// </summary>
    private void RefreshBase(MountequipRef eqRef) {
        if (itemUIFather != null && eqRef != null) {
            EquipmentInfo info = new EquipmentInfo(eqRef.upGradeMaterial, EquipmentBelongTo.PREVIEW);
            if (info != null) {
                if (itemUIForMaterial == null) {
                    itemUIForMaterial = GameCenter.spawner.SpawnItemUI(itemUIFather);
                    itemUIForMaterial.FillInfo(info);
                } else {
                    itemUIForMaterial.FillInfo(info);
                }
                itemNum = GameCenter.inventoryMng.GetNumberByType(eqRef.upGradeMaterial);
                string colorNum = itemNum >= eqRef.number ? "[13ef13]" : "[ef3313]";
                if (materialLab != null) {
                    materialLab.text = "[b]" + info.ItemName + colorNum + itemNum + "[-][13ef13]/" + eqRef.number;
                }
            }
        }
    }

    /// <summary>
    /// With no selected config nothing happens; with too little material a client message is shown;
    /// otherwise the upgrade request is sent with the selected config id.
    /// </summary>
    private void UpgradeEq(GameObject go) {
        if (equipRef != null) {
            if (itemNum < equipRef.number) {
                GameCenter.messageMng.AddClientMsg(110);
            } else {
                GameCenter.mountMng.C2S_UpgradeEQ(equipRef.id);
            }
        }
    }

    /// <summary>
    /// Previews the mount with its change item id while a change is active (CurChangeID not 0),
    /// otherwise with its own item id.
    /// </summary>
    private void RefPageModel() {
        if (curMountInfo != null) {
            if (nameLab != null) {
                nameLab.text = "[b]" + curMountInfo.Name;
            }
            if (curMountInfo.CurChangeID != 0) {
                MountInfo mountInfo = new MountInfo(curMountInfo.Level, curMountInfo.changeMountItemID, curMountInfo.EqDic, GameCenter.mainPlayerMng.MainPlayerInfo);
                if (modelTexture != null) {
                    GameCenter.previewManager.TryPreviewMount(mountInfo, modelTexture, ActorAnimFSM.EventType.Idle);
                }
            } else {
                MountInfo mountInfo = new MountInfo(curMountInfo.Level, curMountInfo.ItemID, curMountInfo.EqDic, GameCenter.mainPlayerMng.MainPlayerInfo);
                if (modelTexture != null) {
                    GameCenter.previewManager.TryPreviewMount(mountInfo, modelTexture, ActorAnimFSM.EventType.Idle);
                }
            }
        }

    }

    /// <summary>
    /// Returns the material icon to the spawner it came from.
    /// </summary>
    void OnDestroy() {
        if (itemUIForMaterial != null) {
            GameCenter.spawner.DespawnItemUI(itemUIForMaterial);
        }
    }
}
