/*
 * Feeds growth items to the chosen pet. InitFoundation runs on the manager's OnBackCallImpro event
 * and again on every backpack update for the last pet it stored. It rebuilds the item list from
 * config, fills the item grid and stock counts, and greys out and disables each feed button when
 * the pet is neither active nor in use or the item is out of stock. Pressing one of the three
 * buttons starts a long press whose event sends C2S_UsingMetiers with the pet's Prof and the
 * matching item id; releasing stops it. Buff descriptions come from the pet config row for the
 * same Prof.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public class PetGrowWnd : SubWnd {
    protected PetInfo curInfo;
    public UILabel fightShow;
    public UILabel expPlus;
    public UILabel areaplus;

    public UILabel PropLabel1;
    public UILabel PropValue1;
    public UISlider PropSlider1;

    public UILabel PropLabel2;
    public UILabel PropValue2;
    public UISlider PropSlider2;

    public UILabel PropLabel3;
    public UILabel PropValue3;
    public UISlider PropSlider3;

    public UILabel PropLabel4;
    public UILabel PropValue4;
    public UISlider PropSlider4;

    public GameObject exOne;
    public GameObject exTwo;
    public GameObject exThree;
    /// <summary>
    /// One long-press helper per feed button, index-matched to exOne, exTwo and exThree.
    /// </summary>
    public ButtonLongPress[] longPresses = new ButtonLongPress[3];

    public ItemUIContainer parentGird;
    protected StringBuilder nowValue = new StringBuilder(128);
    protected List<PetGorwItemRef> growItemRefs = new List<PetGorwItemRef>();
    public UILabel metiresNumOne;
    public UILabel metiresNumTwo;
    public UILabel metiresNumThree;
    public GameObject hollGrowUpObj;
    public GameObject maxTip;

    /// <summary>
    /// Unbinding must remove both handlers added here. Backpack updates do nothing until
    /// InitFoundation has stored a pet.
    /// </summary>
    protected override void HandEvent(bool _bind) {
        base.HandEvent(_bind);
        if (_bind) {
            GameCenter.petMng.OnBackCallImpro += InitFoundation;
            GameCenter.inventoryMng.OnBackpackUpdate += RefreshByItem;
        } else {
            GameCenter.petMng.OnBackCallImpro -= InitFoundation;
            GameCenter.inventoryMng.OnBackpackUpdate -= RefreshByItem;
        }
    }

    /// <summary>
    /// onPress reports press-down as true and release as false, which the three handlers use to
    /// start and stop feeding.
    /// </summary>
    private void Awake() {
        if (exOne != null) {
            UIEventListener.Get(exOne).onPress = OnclickUsingOne;
        }
        if (exTwo != null) {
            UIEventListener.Get(exTwo).onPress = OnclickUsingTwo;
        }
        if (exThree != null) {
            UIEventListener.Get(exThree).onPress = OnClickUsingthree;
        }
    }

    void RefreshByItem() {
        if (curInfo != null) {
            InitFoundation(curInfo);
        }
    }

    /// <summary>
    /// The closure reads curInfo and growItemRefs when it fires, so it uses whatever the latest
    /// InitFoundation stored; growItemRefs needs at least one row. The other two handlers do the
    /// same for indices 1 and 2.
    /// </summary>
    void OnclickUsingOne(GameObject go, bool _state) {
        if (_state) {
            if (longPresses[0] != null) {
                longPresses[0].OnPressEvent = () => {
                    GameCenter.petMng.C2S_UsingMetiers(curInfo.Prof, growItemRefs[0].id);
                };
                longPresses[0].OnLongPressBtn();
            }
        } else {
            longPresses[0].StopPress();
        }
    }

    void OnclickUsingTwo(GameObject go, bool _state) {
        if (_state) {
            if (longPresses[1] != null) {
                longPresses[1].OnPressEvent = () => {
                    GameCenter.petMng.C2S_UsingMetiers(curInfo.Prof, growItemRefs[1].id);
                };
                longPresses[1].OnLongPressBtn();
            }
        } else {
            longPresses[1].StopPress();
        }
    }

    void OnClickUsingthree(GameObject go, bool _state) {
        if (_state) {
            if (longPresses[2] != null) {
                longPresses[2].OnPressEvent = () => {
                    GameCenter.petMng.C2S_UsingMetiers(curInfo.Prof, growItemRefs[2].id);
                };
                longPresses[2].OnLongPressBtn();
            }
        } else {
            longPresses[2].StopPress();
        }
    }

    /// <summary>
    /// curInfo is stored before the checks, so RefreshByItem can retry even when an early return
    /// skips the UI.
    /// </summary>
    public void InitFoundation(PetInfo _info) {
        curInfo = _info;
        var ins = ConfigMng.Instance;
        if (ins == null) {
            Debug.LogError("静态数据类有问题，找张三");
            return;
        }
        if (exOne.GetComponentInChildren<UISpriteEx>() == null || exTwo.GetComponentInChildren<UISpriteEx>() == null || exThree.GetComponentInChildren<UISpriteEx>() == null) {
            Debug.LogError("宠物喂养按钮为空，找李四");
            return;
        }
        // Buttons are first set by pet state. The stock checks below can only grey them further,
        // so an active pet with no stock of an item still gets that button disabled.
        if (_info.IsActive || _info.IsUsing) {
            exOne.GetComponentInChildren<UISpriteEx>().CurMaterialType = UISpriteEx.MaterialType.normal;
            exTwo.GetComponentInChildren<UISpriteEx>().CurMaterialType = UISpriteEx.MaterialType.normal;
            exThree.GetComponentInChildren<UISpriteEx>().CurMaterialType = UISpriteEx.MaterialType.normal;
            exOne.GetComponentInChildren<BoxCollider>().enabled = true;
            exTwo.GetComponentInChildren<BoxCollider>().enabled = true;
            exThree.GetComponentInChildren<BoxCollider>().enabled = true;
        } else {
            exOne.GetComponentInChildren<UISpriteEx>().CurMaterialType = UISpriteEx.MaterialType.Gray;
            exTwo.GetComponentInChildren<UISpriteEx>().CurMaterialType = UISpriteEx.MaterialType.Gray;
            exThree.GetComponentInChildren<UISpriteEx>().CurMaterialType = UISpriteEx.MaterialType.Gray;
            exOne.GetComponentInChildren<BoxCollider>().enabled = false;
            exTwo.GetComponentInChildren<BoxCollider>().enabled = false;
            exThree.GetComponentInChildren<BoxCollider>().enabled = false;
        }
        // The guard checks the pet things table and its row for this Prof, while the list takes
        // every row of GetPetMetrisRefTable without filtering by Prof.
        if (ins.GetPetThingsRefTable() != null && ins.GetPetThingsRef(_info.Prof) != null) {
            // Rebuilt from the table on every call, so the order of growItemRefs matches the grid
            // and exOne, exTwo and exThree map to growItemRefs[0], [1] and [2].
            growItemRefs.Clear();
            FDictionary _petMetrisRefTable = ConfigMng.Instance.GetPetMetrisRefTable();
            foreach (PetGorwItemRef itemRef in _petMetrisRefTable.Values) {
                growItemRefs.Add(itemRef);
            }
            List<EquipmentInfo> items = new List<EquipmentInfo>();
            for (int i = 0; i < growItemRefs.Count; i++) {
                // Preview EquipmentInfo objects are built from each row's itemId only to show the
                // items in the grid.
                EquipmentInfo info = new EquipmentInfo(growItemRefs[i].itemId, EquipmentBelongTo.PREVIEW);
                items.Add(info);
            }
            parentGird.MaxGridCount = items.Count;
            parentGird.RefreshItems(items);
            if (growItemRefs.Count >= 1) {

                // Inventory count for the item. Below 1, the button is greyed and its collider
                // disabled so it stops taking presses.
                int numberOne = GameCenter.inventoryMng.GetNumberByID(growItemRefs[0].itemId);
                metiresNumOne.text = numberOne.ToString();



                if (numberOne < 1) {
                    exOne.GetComponentInChildren<UISpriteEx>().CurMaterialType = UISpriteEx.MaterialType.Gray;
                    exOne.GetComponentInChildren<BoxCollider>().enabled = false;
                }
            }
            if (growItemRefs.Count >= 2) {
                int numberTwo = GameCenter.inventoryMng.GetNumberByID(growItemRefs[1].itemId);
                metiresNumTwo.text = numberTwo.ToString();
                if (numberTwo < 1) {
                    exTwo.GetComponentInChildren<UISpriteEx>().CurMaterialType = UISpriteEx.MaterialType.Gray;
                    exTwo.GetComponentInChildren<BoxCollider>().enabled = false;
                }
            }
            if (growItemRefs.Count >= 3) {
                int numberThree = GameCenter.inventoryMng.GetNumberByID(growItemRefs[2].itemId);
                metiresNumThree.text = numberThree.ToString();
                if (numberThree < 1) {
                    exThree.GetComponentInChildren<UISpriteEx>().CurMaterialType = UISpriteEx.MaterialType.Gray;
                    exThree.GetComponentInChildren<BoxCollider>().enabled = false;
                }
            }
        } else {
            Debug.LogError("配表有问题找王五");
        }

        // curInfo equals _info here. A missing pet row leaves both buff labels unchanged.
        if (ins.GetPetRef(curInfo.Prof) != null) {
            expPlus.text = ins.GetPetRef(curInfo.Prof).buffOneDes;
            areaplus.text = ins.GetPetRef(curInfo.Prof).buffTwoDes;
        } else {
            Debug.LogError("配表有问题找王五");
        }
    }
}
