/*
 * Drives the main pet window. On open it asks for the pet list, then lists all pets as PetItemUI
 * entries sorted by PetComparer and shows the chosen pet's buffs, buttons, fighting value and a
 * preview model. A tab change sets petWndType, switches the sub-window and rebuilds the list. Each
 * entry's click callback, RefreshPetDetails, stores curInfo and CurChosePet and raises OnChosePet,
 * which PetSkillWnd listens to. Update renders the preview again after a selection once two
 * seconds have passed since its last render.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PetWnd : GUIBase
{
    /// <summary>
    /// 主要标签页
    /// </summary>
    public UIToggle[] toggles;
    /// <summary>
    /// 战斗力的显示
    /// </summary>
    public UILabel fightShow;
    /// <summary>
    /// 经验加成显示
    /// </summary>
    public UILabel expPlus;
    /// <summary>
    /// 杀区加成 
    /// </summary>
    public UILabel areaplus;
    /// <summary>
    /// Set by ClickActivePet. The next Refresh clicks entry 0 once the current pet reports active
    /// or in use, then clears it.
    /// </summary>
    private bool activePet;
    /// <summary>
    /// When true, Refresh clicks the current pet's entry once and clears the flag.
    /// </summary>
    private bool cancelActivePet;
    public UILabel petNumLab;
    /// <summary>
    /// 激活宠物
    /// </summary>
    public UIButton activeBtn;
    /// <summary>
    /// 收回宠物
    /// </summary>
    public GameObject cancelBtn;
    /// <summary>
    /// close btn
    /// </summary>
    public UIButton closeBtn;
    /// <summary>
    /// 未收集项
    /// </summary>
    public GameObject notGetObj;

    public PetItemUI petItemUI;

    public UIGrid panel;

    public UITexture modelTexture;

    /// <summary>
    /// 5级提升特效
    /// </summary>
    public UIFxAutoActive upLevelFx;
    /// <summary>
    /// 宠物技能界面---在进阶的时候要隐藏掉
    /// </summary>
    public GameObject petSkillLab;
    /// <summary>
    /// 宠物属性面板
    /// </summary>
    public UILabel[] petAbilityLab = new UILabel[2];

    /// <summary>
    /// Entries keyed by position in the sorted list. Each Refresh rebinds entry i to the i-th pet,
    /// so the pet behind an entry can change between refreshes.
    /// </summary>
    private Dictionary<int, PetItemUI> allItems = new Dictionary<int, PetItemUI>();

    protected List<PetInfo> infoList = new List<PetInfo>();
    /// <summary>
    /// Set from the clicked entry's listener parameter in RefreshPetDetails.
    /// </summary>
    protected PetInfo curInfo;
    /// <summary>
    /// 上一次等级
    /// </summary>
    private int oldLev = 1;
    /// <summary>
    /// Set on each selection and cleared once Update has rendered the preview again.
    /// </summary>
    private bool isRefreshPrev = true;
    /// <summary>
    /// Starts above 2.0, so the first pending render happens on the next frame instead of after a
    /// two-second wait.
    /// </summary>
    private float timer = 2.1f;
    /// <summary>
    /// Passed to every entry in Refresh. ChangePetSonWnd sets it before refreshing, so the entries
    /// match the open tab.
    /// </summary>
    protected PetWndType petWndType;

    /// <summary>
    /// Every toggle click runs ClickToggele, which opens the tab whose toggle is on. The default
    /// sub-window is the devour one.
    /// </summary>
    void Awake() {
        mutualExclusion = true;
        if (closeBtn != null) {
            UIEventListener.Get(closeBtn.gameObject).onClick = TryClose;
        }
        for (int i = 0; i < toggles.Length; i++) {
            UIEventListener.Get(toggles[i].gameObject).onClick = ClickToggele;
        }
        InitSubGUIType = SubGUIType.PETDEVOUR;
    }

    /// <summary>
    /// Only requests the list here. The entries are drawn by Refresh, which runs on OnGetPetEvent
    /// and on each tab change.
    /// </summary>
    protected override void OnOpen() {
        base.OnOpen();
        GameCenter.petMng.C2S_AskPetList();
        petAbilityLab[0].gameObject.SetActive(true);
        petAbilityLab[1].gameObject.SetActive(true);
        if (petSkillLab != null) {
            petSkillLab.SetActive(false);
        }
    }

    /// <summary>
    /// Clears the pet manager's devour flags so they do not carry over past this window.
    /// </summary>
    protected override void OnClose() {
        base.OnClose();
        GameCenter.petMng.IsManualDevour = false;
        GameCenter.petMng.isOpenDeviur = false;
        Utils.TryUnloadAssets();
    }


    /// <summary>
    /// The OnGetPetEvent binding follows the base class's bind and unbind calls, so Refresh runs
    /// only while events are bound.
    /// </summary>
    protected override void HandEvent(bool _bind) {
        base.HandEvent(_bind);
        if (_bind) {
            GameCenter.petMng.OnGetPetEvent += Refresh;
        }
        else {
            GameCenter.petMng.OnGetPetEvent -= Refresh;
        }
    }


    /// <summary>
    /// Opens the tab for the requested sub-window type. The toggle is set only when enough toggles
    /// exist, but ChangePetSonWnd runs either way.
    /// </summary>
    protected override void InitSubWndState() {
        base.InitSubWndState();
        switch (curSubGUIType) {
            case SubGUIType.PETDEVOUR:
                //袭击
                if (toggles.Length >= 2) {
                    if (toggles[0].gameObject != null) {
                        toggles[0].value = true;
                    }
                }
                ChangePetSonWnd(0);
                break;
            case SubGUIType.PETSKill:
                //技能
                if (toggles.Length >= 3) {
                    if (toggles[1].gameObject != null) {
                        toggles[1].value = true;
                    }
                }
                ChangePetSonWnd(1);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Rebuilds the grid from every pet in PetDic, sorted with in-use pets first, then active pets,
    /// then by Prof. New positions get a new entry and existing ones are rebound; cnt counts the
    /// pets that are active or in use.
    /// </summary>
    private void Refresh() {
        infoList.Clear();
        int index = 0;
        int cnt = 0;
        foreach (PetInfo info in GameCenter.petMng.PetDic.Values) {
            infoList.Add(info);
        }
        infoList.Sort(PetComparer.Instance);

        for (int i = 0; i < infoList.Count; i++) {
            if (!allItems.ContainsKey(i)) {
                PetItemUI item = CreateNew(panel.transform, index);
                item.SetData(infoList[i], petWndType, RefreshPetDetails);
                allItems[i] = item;

            }
            else {
                allItems[i].SetData(infoList[i], petWndType, RefreshPetDetails);
            }
            if (infoList[i].IsActive || infoList[i].IsUsing) {
                cnt++;
            }

            index++;
        }
        if (panel != null) {
            panel.Reposition();
        }

        bool isHad = false;
        for (int i = 0; i < infoList.Count; i++) {
            // This is a reference comparison, so only the same PetInfo instance counts as still
            // present; an equal-valued copy does not.
            if ((object)infoList[i] == (object)curInfo) {
                isHad = true;
                if (cancelActivePet) {
                    cancelActivePet = false;
                    allItems[i].SendMessage("OnClick", allItems[i].petObj, SendMessageOptions.DontRequireReceiver);
                }
                break;
            }
        }
        // When the shown pet is no longer listed, entry 0 is clicked so the detail panel shows a
        // listed pet.
        if (isHad == false) {
            allItems[0].SendMessage("OnClick", allItems[0].petObj, SendMessageOptions.DontRequireReceiver);
        }

        // After ClickActivePet, entry 0 is clicked once the current pet reports active or in use,
        // and the flag is then cleared.
        if (curInfo.IsActive || curInfo.IsUsing) {
            if (activePet) {
                allItems[0].SendMessage("OnClick", allItems[0].petObj, SendMessageOptions.DontRequireReceiver);
                activePet = false;
            }
        }

        if (GameCenter.petMng.OnBackCallImpro != null) {
            GameCenter.petMng.OnBackCallImpro(curInfo);
        }
        // The level-up effect plays only when PetLev rises above the last level seen, which starts
        // at 1.
        if (oldLev < GameCenter.petMng.PetLev) {
            if (upLevelFx != null) {
                upLevelFx.ReShowFx(null);
            }
            oldLev = GameCenter.petMng.PetLev;
        }

    }

    /// <summary>
    /// 刷新详细属性
    /// </summary>
    /// <param name="go"></param>
    private void RefreshPetDetails(GameObject go) {
        // Reads the PetInfo stored as the entry's listener parameter and makes it the manager's
        // chosen pet. OnChosePet is raised before this window's labels are filled, so subscribers
        // such as PetSkillWnd redraw for the same pet.
        curInfo = UIEventListener.Get(go).parameter as PetInfo;

        isRefreshPrev = true;
        if (curInfo != null) {
            GameCenter.petMng.CurChosePet = curInfo;
        }
        if (GameCenter.petMng.OnChosePet != null) {
            GameCenter.petMng.OnChosePet();
        }

        // Buff descriptions map onto petAbilityLab by position.
        for (int i = 0; i < curInfo.BuffDesList.Count; i++) {
            petAbilityLab[i].text = curInfo.BuffDesList[i];
        }
        // The not-owned marker shows when the pet is neither active nor in use. The activate
        // button shows only when it is active but not in use, and the recall button only when it
        // is in use.
        notGetObj.SetActive(!curInfo.IsActive && !curInfo.IsUsing);
        activeBtn.gameObject.SetActive(curInfo.IsActive && !curInfo.IsUsing);
        cancelBtn.gameObject.SetActive(curInfo.IsUsing);

        if (GameCenter.petMng.OnBackCallImpro != null) {
            GameCenter.petMng.OnBackCallImpro(curInfo);
        }
        // Renders the model now. Because isRefreshPrev was set above, Update renders it again once
        // its timer reaches two seconds.
        GameCenter.previewManager.TryPreviewSingelMonster(curInfo.PetRefData.previewsMonsterId, modelTexture, PreviewConfigType.Task, "idle2");
        UIEventListener.Get(activeBtn.gameObject).onClick = ClickActivePet;
        fightShow.text = GameCenter.petMng.Fighting.ToString();
        expPlus.text = ConfigMng.Instance.GetPetRef(curInfo.Prof).buffOneDes;
        areaplus.text = ConfigMng.Instance.GetPetRef(curInfo.Prof).buffTwoDes;
    }

    void Update() {
        //用timer  的计时器 自动刷新显示
        timer += Time.deltaTime;
        // The timer keeps growing while nothing is pending, so a selection made long after the
        // last render is drawn on the next frame.
        if ((timer >= 2.0f) && isRefreshPrev) {
            timer = 0f;
            GameCenter.previewManager.TryPreviewSingelMonster(curInfo.PetRefData.previewsMonsterId, modelTexture, PreviewConfigType.Task, "idle2");
            isRefreshPrev = false;
        }
    }

    /// <summary>
    /// 激活宠物
    /// </summary>
    /// <param name="go"></param>
    private void ClickActivePet(GameObject go) {
        // Sends the activation with the pet's Prof and sets activePet, so the following Refresh
        // selects entry 0. The buttons are flipped at once, without waiting for the reply.
        GameCenter.petMng.C2S_ActivePetList(12, curInfo.Prof);
        activePet = true;
        activeBtn.gameObject.SetActive(false);
        cancelBtn.SetActive(true);
    }

    private void ClickCancelPet(GameObject go) {
    }

    /// <summary>
    /// 关闭宠物总面板
    /// </summary>
    /// <param name="go"></param>
    private void ClickClose(GameObject go) {
        GameCenter.uIMng.SwitchToUI(GUIType.NONE, GUIType.NONE);
        GameCenter.uIMng.HideGUI(GUIType.PET);
    }

    protected PetItemUI CreateNew(Transform _panel, int _index) {
        // Creates a copy of the petItemUI template under the grid, with zero position and unit
        // scale.
        PetItemUI go = GameObject.Instantiate(petItemUI);
        if (go == null) {
            Debug.LogError("petItemUI   xxxxx:");
        }
        go.transform.parent = _panel;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        go.gameObject.SetActive(true);

        return go;
    }

    void ClickToggele(GameObject gg) {
        // Opens the tab of each toggle whose value is on.
        for (int i = 0; i < toggles.Length; i++) {
            if (toggles[i].value == true) {
                ChangePetSonWnd(i);
            }
        }
    }

    void ChangePetSonWnd(int index) {
        // Both buff labels and the skill label are hidden first, and the chosen tab then turns its
        // own back on. Devour shows the buff labels, skill shows the skill label, and collect
        // shows neither and does not call Refresh.
        petAbilityLab[0].gameObject.SetActive(false);
        petAbilityLab[1].gameObject.SetActive(false);
        if (petSkillLab != null) {
            petSkillLab.SetActive(false);
        }
        switch (index) {
            case 0:
                //1. 切换subUI
                SwitchToSubWnd(SubGUIType.PETDEVOUR);
                //2. 说明文字
                if (GameCenter.petMng.OnBackCallImpro != null) {
                    GameCenter.petMng.OnBackCallImpro(curInfo);
                }
                petWndType = PetWndType.Devour;
                Refresh();
                petAbilityLab[0].gameObject.SetActive(true);
                petAbilityLab[1].gameObject.SetActive(true);
                break;
            case 1:
                SwitchToSubWnd(SubGUIType.PETSKill);
                if (GameCenter.petMng.OnBackCallImpro != null) {
                    GameCenter.petMng.OnBackCallImpro(curInfo);
                }
                petWndType = PetWndType.Skill;
                Refresh();
                if (petSkillLab != null) {
                    petSkillLab.SetActive(true);
                }
                break;
            case 2:
                SwitchToSubWnd(SubGUIType.PETCOLLECT);
                if (GameCenter.petMng.OnBackCallImpro != null) {
                    GameCenter.petMng.OnBackCallImpro(curInfo);
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Orders pets in-use first, then active, then by ascending Prof. For example, an in-use pet
    /// with Prof 5 sorts before an active one with Prof 1, and a null on either side compares as
    /// equal.
    /// </summary>
    public class PetComparer : IComparer<PetInfo>
    {
        private PetComparer() { }
        private static PetComparer instance;
        /// <summary>
        /// Creates the single instance on first use and shares it across every sort.
        /// </summary>
        public static PetComparer Instance {
            get {
                if (instance == null) {
                    instance = new PetComparer();
                }
                return instance;
            }
        }

        public int Compare(PetInfo _x, PetInfo _y) {
            if (_x == null || _y == null) {
                return 0;
            }
            int result = _y.IsUsing.CompareTo(_x.IsUsing);
            if (result != 0) {
                return result;
            }
            result = _y.IsActive.CompareTo(_x.IsActive);
            if (result != 0) {
                return result;
            }

            result = _x.Prof.CompareTo(_y.Prof);
            if (result != 0) {
                return result;
            }
            return result;
        }
    }
}
