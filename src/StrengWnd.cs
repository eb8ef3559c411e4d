/*
 * Drives the equipment forging window, which has five tabs: star-up, strengthen, recast, inlay and
 * gem. It keeps the visible sub-window in step with the checked toggle and the selected equipment.
 * HandEvent(true) subscribes to inventory selection and red-point updates, shows only the tabs
 * whose forging function is open, and checks the remembered selection. It then runs SetCurEquip.
 * HandEvent(false) unsubscribes and clears the shared selection and CurOpenStrengType. Tab clicks
 * and selection changes both resolve the sub-window with the same toggle priority: star-up, then
 * strengthen, recast, inlay and gem.
 */
using UnityEngine;

/// <summary>
/// 装备强化界面
/// </summary>
public class StrengWnd : GUIBase {
    //////////////////////////////////////实例///////////////////////////////////////
    public UIToggle InstarToggle;
    public UIToggle StrengthToggle;
    public UIToggle RecastToggle;
    public UIToggle InlayToggle;
    public UIToggle GemToggle;
    public GameObject NoneEquipment;
    public StarUp InstarObj;
    public Strenge StrengthObj;
    public Recast RecastObj;
    public Inlay InlayObj;
    public GameObject redPointStreng;
    public GameObject redPointStar;
    public GameObject redPointInlay;
    public GameObject redPointGemInto;
    public GameObject redPointRecast;
    public GameObject closeBtn;
    public UIButton tkBtn;
    public GameObject tkGo;
    /// <summary>
    /// Indexed per tab by OnClickTkBtn: 0 strengthen, 1 star-up, 2 gem, 3 inlay, 4 recast.
    /// </summary>
    public UILabel[] desLabel;

    /////////////////////////////////////定义////////////////////////////////////////
    protected EquipmentInfo curInfo;
    /// <summary>
    /// All five toggles share OnCheckChange, which decides from the toggle values rather than from
    /// which object was clicked. The close button goes through TryClose.
    /// </summary>
    private void Awake() {
        if (InstarToggle != null)
            UIEventListener.Get(InstarToggle.gameObject).onClick = OnCheckChange;
        if(StrengthToggle!=null)
         UIEventListener.Get(StrengthToggle.gameObject).onClick = OnCheckChange;
        if(RecastToggle!=null)
        UIEventListener.Get(RecastToggle.gameObject).onClick = OnCheckChange;
        if(InlayToggle!=null)
        UIEventListener.Get(InlayToggle.gameObject).onClick = OnCheckChange;
        if(GemToggle!=null)
        UIEventListener.Get(GemToggle.gameObject).onClick = OnCheckChange;
        if (tkBtn != null)
        {
            UIEventListener.Get(tkBtn.gameObject).onClick = OnClickTkBtn;
        }
        if (closeBtn != null)
            UIEventListener.Get(closeBtn).onClick = TryClose;
        layer = GUIZLayer.TOPWINDOW;
        mutualExclusion = true;
    }

    protected override void HandEvent(bool _bind) {
        base.HandEvent(_bind);
        if (_bind) {
            GameCenter.inventoryMng.OnSelectEquip += SetCurEquip;
            GameCenter.mainPlayerMng.UpdateRedPointFun += RefreshRedPoint;
            // Called here so tab visibility is correct even when no equipment is selected, because
            // SetCurEquip only calls it for a non-null item.
            SetSysOpenFun();
            curInfo = GameCenter.inventoryMng.CurSelectEquip;
            if (curInfo != null) {
                // If the remembered item is no longer among the equipped items, the best equipment
                // is written back to inventoryMng too, so sub-windows reading CurSelectEquip see
                // the same item as this window.
                if (!GameCenter.inventoryMng.EquipDictionary.ContainsValue(curInfo)) {
                    GameCenter.inventoryMng.CurSelectEquip = GameCenter.inventoryMng.GetGreatestEquip();
                    curInfo = GameCenter.inventoryMng.GetGreatestEquip();
                }
            }
            // Runs even when curInfo is null, which shows the empty-equipment panel instead of a
            // sub-window.
            SetCurEquip(curInfo);
        } else {
            GameCenter.inventoryMng.OnSelectEquip -= SetCurEquip;
            GameCenter.mainPlayerMng.UpdateRedPointFun -= RefreshRedPoint;
            // Clearing the shared selection and open type makes the next open resolve its item
            // again from scratch.
            GameCenter.inventoryMng.CurSelectEquip = null;
            GameCenter.inventoryMng.CurOpenStrengType = SubGUIType.NONE;
            Utils.TryUnloadAssets();
        }
    }

    /// <summary>
    /// Checks the toggle that matches the sub-window chosen by the base class, so the tab bar
    /// agrees with what is shown. NONE or any other type leaves the toggles untouched.
    /// </summary>
    protected override void InitSubWndState() {
        base.InitSubWndState();
        switch (curSubGUIType) {
            case SubGUIType.STRENG:
                if (StrengthToggle.gameObject != null) 
                    StrengthToggle.value = true;
                break;
            case SubGUIType.STARUP:
                if (InstarToggle.gameObject != null)
                    InstarToggle.value = true;
                break;
            case SubGUIType.RECAST:
                if (RecastToggle.gameObject != null)
                    RecastToggle.value = true;
                break;
            case SubGUIType.INLAY:
                if (InlayToggle.gameObject != null)
                    InlayToggle.value = true;
                break;
            case SubGUIType.GemIntoSubWnd:
                if (GemToggle.gameObject != null)
                    GemToggle.value = true;
                break;
        }
    }

    /// <summary>
    /// Handler for OnSelectEquip and the first refresh on bind. With a null item, it switches to
    /// NONE only when NoneEquipment is assigned; otherwise it just returns. With an item, it
    /// switches only when the first checked toggle differs from curSubGUIType, so picking another
    /// item keeps the open sub-window and lets it refresh through its own subscription.
    /// </summary>
    private void SetCurEquip(EquipmentInfo _info) {
        curInfo = _info;
        if (curInfo == null) {
            if (NoneEquipment != null) {
                NoneEquipment.SetActive(true);
                SwitchToSubWnd(SubGUIType.NONE);
            }
            return;
        }
        if (NoneEquipment != null) {
            NoneEquipment.SetActive(false);
        }
        SetSysOpenFun();
        if (InstarToggle.value) {
            if (curSubGUIType != SubGUIType.STARUP)
                SwitchToSubWnd(SubGUIType.STARUP);
        } else if (StrengthToggle.value) {
            if (curSubGUIType != SubGUIType.STRENG)
                SwitchToSubWnd(SubGUIType.STRENG);
        } else if (RecastToggle.value) {
            if (curSubGUIType != SubGUIType.RECAST)
                SwitchToSubWnd(SubGUIType.RECAST);
        } else if (InlayToggle.value) {
            if (curSubGUIType != SubGUIType.INLAY)
                SwitchToSubWnd(SubGUIType.INLAY);
        } else if (GemToggle.value) {
            if (curSubGUIType != SubGUIType.GemIntoSubWnd)
                SwitchToSubWnd(SubGUIType.GemIntoSubWnd);
        }
        RefreshCommon();
    }

    /// <summary>
    /// Reads CurSelectEquip rather than the handler argument. Red points are refreshed only while
    /// something is selected.
    /// </summary>
    private void RefreshCommon() {
        curInfo = GameCenter.inventoryMng.CurSelectEquip;
        if (curInfo == null)
            return;
        RefreshRedPoint();
    }

    /// <summary>
    /// Each tab's dot mirrors mainPlayerMng.HaveRedPoint for its FunctionTipTag. This method is
    /// also bound to UpdateRedPointFun while the window is open.
    /// </summary>
    private void RefreshRedPoint() {
        if (redPointStreng != null)
            redPointStreng.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Strenge));
        if (redPointStar != null)
            redPointStar.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.StarUp));
        if (redPointInlay != null)
            redPointInlay.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Inlay));
        if (redPointGemInto != null)
            redPointGemInto.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.GemInto));
        if (redPointRecast != null)
            redPointRecast.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.EquRecast));
    }

    /// <summary>
    /// Does nothing until the four sub-window references (InstarObj, StrengthObj, RecastObj,
    /// InlayObj) are assigned. Unlike SetCurEquip, it records curSubGUIType itself before calling
    /// SwitchToSubWnd.
    /// </summary>
    private void OnCheckChange(GameObject obj) {
        if (InstarObj == null || StrengthObj == null || RecastObj == null || InlayObj == null)
            return;
        // With no equipment, every tab click lands on the empty panel.
        if (curInfo == null) {
            if (NoneEquipment != null)
                NoneEquipment.SetActive(true);
            SwitchToSubWnd(SubGUIType.NONE);
            return;
        }
        if (NoneEquipment != null)
            NoneEquipment.SetActive(false);

        if (InstarToggle.value) {
            if (curSubGUIType != SubGUIType.STARUP) {
                curSubGUIType = SubGUIType.STARUP;
                SwitchToSubWnd(SubGUIType.STARUP);
            }
        } else if (StrengthToggle.value) {
            if (curSubGUIType != SubGUIType.STRENG) {
                curSubGUIType = SubGUIType.STRENG;
                SwitchToSubWnd(SubGUIType.STRENG);
            }
        } else if (RecastToggle.value) {
            if (curSubGUIType != SubGUIType.RECAST) {
                curSubGUIType = SubGUIType.RECAST;
                SwitchToSubWnd(SubGUIType.RECAST);
            }
        } else if (InlayToggle.value) {
            if (curSubGUIType != SubGUIType.INLAY) {
                curSubGUIType = SubGUIType.INLAY;
                SwitchToSubWnd(SubGUIType.INLAY);
            }
        } else if (GemToggle.value) {
            if (curSubGUIType != SubGUIType.GemIntoSubWnd) {
                curSubGUIType = SubGUIType.GemIntoSubWnd;
                SwitchToSubWnd(SubGUIType.GemIntoSubWnd);
            }
        } 
    }

    void OnClickCloseBtn(GameObject obj) {
        GameCenter.uIMng.SwitchToUI(GUIType.NONE, GUIType.NONE);
    }

    /// <summary>
    /// Tab-to-function mapping: strengthen is STRENGTH, star-up is HIGHLEVEL, recast is RECAST,
    /// inlay is INLAY and gem is GEMINTO, all under FunctionType.Forging.
    /// </summary>
    protected void SetSysOpenFun() {
        if (StrengthToggle != null) {
            StrengthToggle.gameObject.SetActive(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Forging, (int)ForgingType.STRENGTH));
        }
        if (InstarToggle != null) {
            InstarToggle.gameObject.SetActive(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Forging, (int)ForgingType.HIGHLEVEL));
        }
        if (RecastToggle != null) {
            RecastToggle.gameObject.SetActive(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Forging, (int)ForgingType.RECAST));
        }
        if (InlayToggle != null) {
            InlayToggle.gameObject.SetActive(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Forging, (int)ForgingType.INLAY));
        }
        if (GemToggle != null) {
            GemToggle.gameObject.SetActive(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Forging, (int)ForgingType.GEMINTO));
        }
    }
    /// <summary>
    /// Resolves a system-open config ID to its FunctionType, with FunctionType.None when no config
    /// exists. Only Forging triggers the same five visibility checks as SetSysOpenFun. For example,
    /// an ID whose sysId maps to Forging re-evaluates all five tabs, and any other ID does nothing.
    /// </summary>
    protected void SysOpenFunction(int ID) {
        SysOpenRef self = ConfigMng.Instance.GetSysOpenRef(ID);
        FunctionType param = FunctionType.None;
        if (self != null) {
            param = (FunctionType)ConfigMng.Instance.GetSysOpenRef(ID).sysId;
        }
        switch (param) {
            case FunctionType.Forging:
                if (StrengthToggle != null) {
                    StrengthToggle.gameObject.SetActive(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Forging, (int)ForgingType.STRENGTH));
                }
                if (InstarToggle != null) {
                    InstarToggle.gameObject.SetActive(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Forging, (int)ForgingType.HIGHLEVEL));
                }
                if (RecastToggle != null) {
                    RecastToggle.gameObject.SetActive(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Forging, (int)ForgingType.RECAST));
                }
                if (InlayToggle != null) {
                    InlayToggle.gameObject.SetActive(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Forging, (int)ForgingType.INLAY));
                }
                if (GemToggle != null) {
                    GemToggle.gameObject.SetActive(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Forging, (int)ForgingType.GEMINTO));
                }
                break;
        }
    }

    /// <summary>
    /// Flips the tip panel, hides every description, then shows the one for the first checked
    /// toggle. The order here is strengthen, star-up, gem, inlay, recast, which differs from the
    /// sub-window priority. For example, with the gem tab checked, only desLabel[2] is shown.
    /// </summary>
    private void OnClickTkBtn(GameObject _go)
    {
        if (tkGo != null)
        {
            tkGo.SetActive(!tkGo.activeSelf);
        }
        for (int i = 0; i < desLabel.Length; i++)
        {
            if (desLabel[i] != null)
            {
                desLabel[i].gameObject.SetActive(false);
            }
        }
        if (StrengthToggle != null && StrengthToggle.value)
        {
            if (desLabel.Length > 0)
            {
                desLabel[0].gameObject.SetActive(true);
            }
        }
        else if (InstarToggle != null && InstarToggle.value)
        {
            if (desLabel.Length > 1)
            {
                desLabel[1].gameObject.SetActive(true);
            }
        }
        else if (GemToggle != null && GemToggle.value)
        {
            if (desLabel.Length > 2)
            {
                desLabel[2].gameObject.SetActive(true);
            }
        }
        else if (InlayToggle != null && InlayToggle.value)
        {
            if (desLabel.Length > 3)
            {
                desLabel[3].gameObject.SetActive(true);
            }
        }
        else if (RecastToggle != null && RecastToggle.value)
        {
            if (desLabel.Length > 4)
            {
                desLabel[4].gameObject.SetActive(true);
            }
        }
    }
}
