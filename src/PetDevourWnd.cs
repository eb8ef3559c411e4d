/*
 * Drives the pet devour panel. Refresh reads the chosen pet's level and experience from the pet
 * manager and config rows, then draws stage progress, stat previews, stars and the diamond cost.
 * Opening the equipment panel copies the manager's CanDevourDic candidates into equipmentInfoList,
 * and Update then shows them one ItemUI at a time, every delayTime seconds, reusing pooled views
 * keyed by index. Quality toggles and item selection feed the manager's devourEquipSetList and
 * devourList, RefExp totals the selected experience, and the devour button sends that list to the
 * server. HandEvent binds manager events to Refresh, RefDevourEquip, DisplayEquip and RefExp.
 */
using UnityEngine;
using System.Collections.Generic;

public class PetDevourWnd : SubWnd {
    public GameObject pickupSysBtn;//点击接种系统
    public PetFoundationWnd PetFoundationWnd;
    /// <summary>
    /// Set on each open so the first Refresh after opening records the star count without playing
    /// the star effect.
    /// </summary>
    private bool firstInto = true; //是否是第一次进入
    public UILabel nameLab;
    public UILabel levLab;
    public UILabel orderNumber;
    public UILabel expLab;
    public PetExpSliderUI[] slider = new PetExpSliderUI[5];
    public UIToggle[] setQuality = new UIToggle[4];
    public PetDevourUI[] petDevourUI;
    public GameObject devourEquip;//点击显示装备栏
    public GameObject devourObj;
    public UIGrid grid;
    public GameObject noEquipObj;
    public UILabel canTransExp;
    public GameObject devourBtn;
    public GameObject closeDevourObj;
    public UIFxAutoActive devourFx;
    /// <summary>
    /// Rebuilt in place by OnclickSetQuality and handed to the manager as its devourEquipSetList,
    /// so both refer to the same list.
    /// </summary>
    protected List<bool> qualityList = new List<bool>();
    public GameObject diamondUpLevBtn;
    public UILabel diamondLab;
    public GameObject[] starObj = new GameObject[10];
    public GameObject starFx;
    public GameObject starParent;
    /// <summary>
    /// Pooled item views keyed by display index. Update adds keys in order from 0, so they always
    /// run 0..Count-1, which the index loops in HideDevourObj and OnDestroy rely on.
    /// </summary>
    Dictionary<int, ItemUI> itemsItemUI = new Dictionary<int, ItemUI>();
    List<EquipmentInfo> equipmentInfoList = new List<EquipmentInfo>();
    PetInfo curInfo;
    /// <summary>
    /// isStart and curNum drive the staged fill in Update: curNum is the 1-based index of the next
    /// entry to show, and startTime is when the last entry was shown.
    /// </summary>
    bool isStart = false;
    protected int curNum = 1;
    float startTime = 0;
    public float delayTime = 0;
    /// <summary>
    /// Config row for the current level, cached by Refresh and read by OnClickDiamondUpLev for the
    /// diamond cost.
    /// </summary>
    private PetsdexpRef petExp;

    /// <summary>
    /// Star count seen by the previous Refresh, compared against the new one to spot a newly gained
    /// star.
    /// </summary>
    private int oldLevParagraph = 0;//记录之前的级别

    private void Awake() {
        if (pickupSysBtn != null) {
            UIEventListener.Get(pickupSysBtn).onClick = x => {
                if (PetFoundationWnd != null) {
                    PetFoundationWnd.gameObject.SetActive(true);
                }
            };
        }
        if (devourEquip != null) {
            UIEventListener.Get(devourEquip).onClick = OnClickDisplay;
        }
        if (devourBtn != null) {
            UIEventListener.Get(devourBtn).onClick = OnClickDevour;
        }
        if (closeDevourObj != null) {
            UIEventListener.Get(closeDevourObj).onClick = HideDevourObj;
        }
        if (diamondUpLevBtn != null) {
            UIEventListener.Get(diamondUpLevBtn).onClick = OnClickDiamondUpLev;
        }
        for (int i = 0; i < setQuality.Length; ++i) {
            if (setQuality[i] != null) {
                UIEventListener.Get(setQuality[i].gameObject).onClick = this.OnclickSetQuality;
            }
        }
        // Restores the quality toggles from the manager's saved settings, which OnclickSetQuality
        // writes.
        for (int i = 0; i < GameCenter.petMng.devourEquipSetList.Count; i++) {
            setQuality[i].value = GameCenter.petMng.devourEquipSetList[i];
        }
    }

    #region 主操作
    protected override void OnOpen() {
        base.OnOpen();
        // Reset before Refresh so reopening never plays the star effect. The parameterless
        // HideDevourObj leaves isOpenDeviur as it was, so Refresh can reopen the equipment panel.
        firstInto = true;
        HideDevourObj();
        Refresh();
    }
    protected override void OnClose() {
        base.OnClose();
    }
    #endregion
    #region 功能实现

    protected override void HandEvent(bool _bind) {
        base.HandEvent(_bind);
        // Unbinding must remove every handler added here, or a closed window keeps refreshing on
        // manager events. OnGetPetEvent refreshes both the pet data and the candidate list.
        if (_bind) {
            GameCenter.petMng.OnGetPetEvent += Refresh;
            GameCenter.petMng.OnGetPetEvent += RefDevourEquip;  //添加删除装备的刷新
            GameCenter.petMng.OnEquipmentEvent += DisplayEquip;
            GameCenter.petMng.OnChosePet += Refresh;
            GameCenter.petMng.OnSelectDevour += RefExp;
        } else {
            GameCenter.petMng.OnGetPetEvent -= Refresh;
            GameCenter.petMng.OnGetPetEvent -= RefDevourEquip;
            GameCenter.petMng.OnEquipmentEvent -= DisplayEquip;
            GameCenter.petMng.OnChosePet -= Refresh;
            GameCenter.petMng.OnSelectDevour -= RefExp;
        }
    }

    void OnClickDisplay(GameObject go) {
        if (curInfo != null) {
            // Runs only for a chosen pet. RefDevourEquip then rebuilds equipmentInfoList from
            // CanDevourDic and restarts the staged fill in Update.
            GameCenter.petMng.SetCanDevourEquip();
            RefDevourEquip();
            if (devourObj != null) {
                devourObj.SetActive(true);
            }
        }
    }

    void OnClickDevour(GameObject go) {
        if (curInfo != null) {
            // Only active or in-use pets can devour, matching the devourEquip button that Refresh
            // hides otherwise. With an empty devourList, client message 1061 is shown instead of a
            // request.
            if (curInfo.IsActive || curInfo.IsUsing) {
                if (GameCenter.petMng.devourList.Count > 0) {
                    GameCenter.petMng.C2S_Devour(curInfo.PetId, GameCenter.petMng.devourList);
                    // The GameObject overload also clears isOpenDeviur, so a Refresh triggered by
                    // the server reply does not reopen the equipment panel.
                    HideDevourObj(gameObject);
                    PlayEffect();
                    
                } else {
                    GameCenter.messageMng.AddClientMsg(1061);
                }
            }
        }
    }

    /// <summary>
    /// 播放升级时出现的特效
    /// </summary>
    void PlayEffect() {
        if (devourFx != null) {
            devourFx.ReShowFx();
        }
    }

    void HideDevourObj(GameObject go) {
        GameCenter.petMng.isOpenDeviur = false;
        HideDevourObj();
    }

    void HideDevourObj() {
        // Item views are only hidden, not despawned, so RefDevourEquip and Update can reuse them
        // by index.
        for (int i = 0; i < itemsItemUI.Count; i++) {
            itemsItemUI[i].gameObject.SetActive(false);
        }
        if (devourObj != null) {
            devourObj.SetActive(false);
        }
    }

    /// <summary>
    /// 质量选择，符合质量的装备将会被吞噬
    /// </summary>
    void OnclickSetQuality(GameObject go) {
        // The current selection is dropped because the quality filter changed. A null toggle
        // counts as unselected, so the list always has one entry per toggle slot.
        GameCenter.petMng.devourList.Clear();
        qualityList.Clear();
        for (int i = 0; i < setQuality.Length; ++i) {
            if (setQuality[i] != null && setQuality[i].value) {
                qualityList.Add(true);
            } else {
                qualityList.Add(false);
            }
        }
        GameCenter.petMng.devourEquipSetList = qualityList;
        RefDevourEquip();
    }

    /// <summary>
    /// 点击钻石升级
    /// </summary>
    /// <param name="go">Go.</param>
    void OnClickDiamondUpLev(GameObject go) {
        // Level 500 is the cap for diamond upgrades. The cost from the cached current-level row is
        // compared with normal plus bound diamonds. If there are enough, a confirmation dialog
        // sends C2S_DiamondUp; otherwise message 137 offers a jump to the recharge window.
        if (GameCenter.petMng.PetLev < 500 && petExp != null) {
            if (petExp.uplvDiamond <= GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount + GameCenter.mainPlayerMng.MainPlayerInfo.BindDiamondCount) {
                GameCenter.messageMng.OpenDiamondTipUI(petExp.uplvDiamond, () => {
                    GameCenter.petMng.C2S_DiamondUp();
                });
            } else {
                GameCenter.messageMng.AddClientMsg(137, a => GameCenter.uIMng.SwitchToUI(GUIType.NEWRECHARGEWND, SubGUIType.RECHARGE), a => { });
            }
        }
    }
    #endregion
    /// <summary>
    /// 刷新数据
    /// </summary>
    void Refresh() {
        curInfo = GameCenter.petMng.CurChosePet;
        if (curInfo != null) {
            if (nameLab != null) {
                nameLab.text = curInfo.Name;
            }
            if (levLab != null) {
                levLab.text = GameCenter.petMng.PetLev.ToString();
            }
            if (orderNumber != null) {
                orderNumber.text = GameCenter.petMng.getPetId.ToString();
            }
            // Levels are grouped into stages of five. PetLev is the 1-based position inside the
            // stage and curPetLevStage the 0-based stage. Level 12 gives position 2 in stage 2
            // (levels 11 to 15). Level 10 gives position 5 in stage 1, not position 0 in stage 2.
            int lev = 0;
            lev = GameCenter.petMng.PetLev;
            int PetLev = lev % 5 == 0 ? 5 : lev % 5;
            int curPetLevStage = lev % 5 == 0 ? lev / 5 - 1 : lev / 5;
            // Experience of all completed stages, rows 1 to stage*5; for level 12 that is rows 1
            // to 10.
            uint totalExp = 0;
            for (int i = 0; i < curPetLevStage * 5; i++) {
                PetsdexpRef petExp = ConfigMng.Instance.GetPetExpRef(i + 1);
                if (petExp != null) {
                    totalExp += (uint)petExp.petsExp;
                }
            }
            // Experience needed for the whole current stage; for level 12 that is rows 11 to 15.
            uint totalStageExp = 0;
            for (int i = curPetLevStage * 5; i < curPetLevStage * 5 + 5; i++) {
                PetsdexpRef petExp = ConfigMng.Instance.GetPetExpRef(i + 1);
                if (petExp != null) {
                    totalStageExp += (uint)petExp.petsExp;
                }
            }
            uint StageExp = GameCenter.petMng.PetExp - totalExp;
            if (expLab != null) {
                expLab.text = StageExp + "/" + totalStageExp;
            }
            // Experience within the current level: total experience minus rows 1 to PetLev-1. This
            // is then divided by the current row's petsExp to fill the slider at the current
            // position.
            uint currentExp = 0;
            for (int i = 0; i < GameCenter.petMng.PetLev - 1; i++) {
                PetsdexpRef petExp = ConfigMng.Instance.GetPetExpRef(i + 1);
                if (petExp != null) {
                    currentExp += (uint)petExp.petsExp;
                }
            }
            currentExp = GameCenter.petMng.PetExp - currentExp;
            petExp = ConfigMng.Instance.GetPetExpRef(GameCenter.petMng.PetLev);
            if (petExp != null) {
                // Each of the five sliders gets its 1-based slot. For level 12, slot 1 is full,
                // slot 2 shows the fraction and slots 3 to 5 are empty.
                for (int i = 0; i < slider.Length; i++) {
                    if (slider[i] != null) {
                    slider[i].SetSlider(i + 1, PetLev, (float)currentExp / petExp.petsExp);
                    }
                }
                // The four stat rows show the current value against the next level's value.
                // Without a next-level row, the next value is passed as 0.
                PetsdexpRef nextPetExp = ConfigMng.Instance.GetPetExpRef(GameCenter.petMng.PetLev + 1);
                if (nextPetExp != null) {
                    if (petDevourUI[0] != null) {
                        petDevourUI[0].SetData(petExp.propertyOne, petExp.valueOne, nextPetExp.valueOne);
                    }
                    if (petDevourUI[1] != null) {
                        petDevourUI[1].SetData(petExp.propertyTwo, petExp.valueTwo, nextPetExp.valueTwo);
                    }
                    if (petDevourUI[2] != null) {
                        petDevourUI[2].SetData(petExp.propertyThree, petExp.valueThree, nextPetExp.valueThree);
                    }
                    if (petDevourUI[3] != null) {
                        petDevourUI[3].SetData(petExp.propertyFour, petExp.valueFour, nextPetExp.valueFour);
                    }
                } else {
                    if (petDevourUI[0] != null) {
                        petDevourUI[0].SetData(petExp.propertyOne, petExp.valueOne, 0);
                    }
                    if (petDevourUI[1] != null) {
                        petDevourUI[1].SetData(petExp.propertyTwo, petExp.valueTwo, 0);
                    }
                    if (petDevourUI[2] != null) {
                        petDevourUI[2].SetData(petExp.propertyThree, petExp.valueThree, 0);
                    }
                    if (petDevourUI[3] != null) {
                        petDevourUI[3].SetData(petExp.propertyFour, petExp.valueFour, 0);
                    }
                }
                if (diamondLab != null) {
                    diamondLab.text = petExp.uplvDiamond.ToString();
                }
            }

            for (int i = 0; i < starObj.Length; ++i) {
                if (starObj[i] != null) {
                    starObj[i].SetActive(false);
                }
            }
           
            // Each pet id covers ten stages, so the earlier ids' stages are subtracted. With
            // getPetId 2 and level 62, the stage is 12 and the star count is 12 - 10 = 2.
            int nextStar = curPetLevStage - (GameCenter.petMng.getPetId - 1) * 10;//下一阶星星
            // The star effect plays only when the count rose since the last Refresh and this is
            // not the first Refresh after opening.
            if (!firstInto && oldLevParagraph < nextStar)
            {
                int starIndex = nextStar;
                PlayEffect(starIndex);
            }
            firstInto = false;

            oldLevParagraph = nextStar;
            // Lights stars 0..nextStar-1 after all of them were hidden above.
            for (int i = 0; i < curPetLevStage - (GameCenter.petMng.getPetId - 1) * 10; ++i) {
                if (starObj[i] != null) {
                    starObj[i].SetActive(true);
                }
            }

            if (curInfo.IsActive || curInfo.IsUsing) {
                if (devourEquip != null) {
                    devourEquip.SetActive(true);
                }
            } else {
                if (devourEquip != null) {
                    devourEquip.SetActive(false);
                }
            }
            // When the manager's isOpenDeviur flag is set, the equipment panel is reopened with
            // fresh candidates.
            if (GameCenter.petMng.isOpenDeviur) {
                OnClickDisplay(gameObject);
            }
        }
    }

    /// <summary>
    /// 刷新装备显示
    /// </summary>
    void DisplayEquip() {
        // Equipment changes only rebuild the list while the panel is visible; OnClickDisplay
        // rebuilds it when the panel is opened.
        if (devourObj != null && devourObj.activeSelf) {
            RefDevourEquip();
        }
    }

    void RefDevourEquip() {
        // Existing views are hidden and the list is copied from CanDevourDic in key enumeration
        // order, so removed equipment disappears before the staged fill reshows the rest.
        equipmentInfoList.Clear();  //清空在继续添加已经删除
        for (int i = 0; i < itemsItemUI.Count; i++) {
            itemsItemUI[i].gameObject.SetActive(false);
        }
        foreach (int i in GameCenter.petMng.CanDevourDic.Keys) {
            equipmentInfoList.Add(GameCenter.petMng.CanDevourDic[i]);
        }
        if (equipmentInfoList.Count > 0) {
            if (noEquipObj != null) {
                noEquipObj.SetActive(false);
            }
            if (grid != null) {
                grid.gameObject.SetActive(true);
            }
        } else {
            if (noEquipObj != null) {
                noEquipObj.SetActive(true);
            }
            if (grid != null) {
                grid.gameObject.SetActive(false);
            }
        }
        // Restarts Update's fill from the first entry even when the list is empty. In that case
        // Update runs once, shows nothing, stops and recalculates the experience.
        isStart = true;
        curNum = 1;
    }

    void Update() {
        // Shows at most one entry per delayTime seconds. With three entries, the first tick shows
        // index 0 and the third shows index 2; curNum then becomes 4 and the fill stops.
        if (isStart && Time.time - startTime > delayTime) {
            startTime = Time.time;
            EquipmentInfo equipItem = null;
            if (0 < equipmentInfoList.Count && (curNum - 1) < equipmentInfoList.Count) {
                equipItem = equipmentInfoList[curNum - 1];
            }

            if (equipItem != null) {
                // A new index spawns an ItemUI under the grid; a known index reuses the pooled
                // view and refills it with the entry at that index.
                if (!itemsItemUI.ContainsKey(curNum - 1)) {
                    ItemUI itemUI = GameCenter.spawner.SpawnItemUI(grid.transform, Vector3.zero, Vector3.one, true);
                    // UIToggle group 0 leaves the item outside any radio group, so several items
                    // can be selected at once.
                    itemUI.GetComponent<UIToggle>().group = 0;
                    itemUI.isDevour = true;
                    itemUI.FillInfo(equipmentInfoList[curNum - 1]);
                    itemUI.ShowTooltip = false;
                    itemsItemUI.Add(curNum - 1, itemUI);
                } else {
                    itemsItemUI[curNum - 1].GetComponent<UIToggle>().group = 0;
                    itemsItemUI[curNum - 1].isDevour = true;
                    itemsItemUI[curNum - 1].FillInfo(equipmentInfoList[curNum - 1]);
                    itemsItemUI[curNum - 1].ShowTooltip = false;
                }
                itemsItemUI[curNum - 1].gameObject.SetActive(true);
                itemsItemUI[curNum - 1].HideName();
            }

            if (grid != null) {
                grid.Reposition();
            }
            curNum++;
            if (curNum > equipmentInfoList.Count) {
                isStart = false;
            }
            // Recalculated on every step so the total tracks selections made while the list is
            // still filling.
            RefExp();//主动计算下可转换的经验
        }
    }

    void OnDestroy() {
        // Returns pooled views to the spawner; the 0..Count-1 loop relies on the contiguous keys.
        for (int i = 0; i < itemsItemUI.Count; i++) {
            if (itemsItemUI[i] != null) {
                GameCenter.spawner.DespawnItemUI(itemsItemUI[i]);
            }
        }
    }

    /// <summary>
    /// 计算可转换的经验
    /// </summary>
    void RefExp() {
        int exp = 0;
        // Each selected entry adds its PetExp once per item in its stack. With VIP active at level
        // 4 or above, the total is multiplied by 1.5 and truncated: a stack of 3 at 10 plus one at
        // 25 gives 55, then 82.
        foreach (EquipmentInfo equipmentInfo in GameCenter.petMng.devourList.Values) {
            for (int i = 0; i < equipmentInfo.StackCurCount; i++) {
                exp += equipmentInfo.PetExp;
            }

        }

        if (GameCenter.mainPlayerMng.MainPlayerInfo.VipIsActive && GameCenter.mainPlayerMng.MainPlayerInfo.VipLev >= 4) {
            exp = (int)(exp * 1.5);
        }
        if (canTransExp != null) {
            canTransExp.text = exp.ToString();
        }
    }

    /// <summary>
    /// 播放升星特效
    /// </summary>
    /// <param name="_nextStar">下一阶星星.</param>
    void PlayEffect(int _nextStar) {
        // The template is moved to the star's slot at x = 2 + 35 * (n - 1), so star 3 sits at 72,
        // and then cloned. Setting a Unity parent keeps world position, so the clone's local
        // position and scale are copied back from the template.
        starFx.transform.localPosition = new Vector3(2 + 35 * (_nextStar - 1), starFx.transform.localPosition.y, starFx.transform.localPosition.z);
        GameObject effect = (GameObject)GameObject.Instantiate(starFx);
        effect.transform.parent = starParent.transform;
        effect.transform.localPosition = starFx.transform.localPosition;
        effect.transform.localScale = starFx.transform.localScale;
        effect.SetActive(true);
    }

}
