/*
 * Shows the backpack grid as a sub-window, letting the player filter items, sort or expand the
 * bag, and move between the normal bag and the recycle mode used alongside the compound window.
 * OnOpen fills the ItemUIContainer and picks its mode from whether a RecycleWnd exists. HandEvent
 * then keeps the grid in sync through six inventoryMng events covering backpack updates, recycle
 * clearing, selection, quick recycle, mode changes and synthesis. Button clicks either send
 * requests through inventoryMng or reopen windows through uIMng.
 */
using UnityEngine;

/// <summary> 背包主界面 </summary>
public class BackPackWnd : SubWnd
{
    public ItemUIContainer itemUIContainer;                            //容器-ui
    public UIToggle toggleAll;                                          //筛选-全部
    public UIToggle toggleEquip;                                        //筛选-装备
    public UIToggle toggleConsumables;                                  //筛选-消耗品
    public UIToggle metirial;                                           //筛选-材料
    public UIToggle toggleOther;                                        //筛选-其他
    public UIButton ArrangeButton;                                      //按钮-整理
    public UIButton ExpandButton;                                       //按钮-扩充
    public GameObject ExpandButtonRedPoint;                                 //红点-扩充

    public GameObject EffectObj;

    public UIButton devourBtn;
    public UIButton compound;
    public UIButton compoundExit;

    private void Awake()
    {
        if (ArrangeButton != null)
        {
            UIEventListener.Get(ArrangeButton.gameObject).onClick = OnClickArrangeBtn;
        }

        if (ExpandButton != null)
        {
            UIEventListener.Get(ExpandButton.gameObject).onClick = OnClickExpandBtn;
        }

        if (toggleAll != null)
        {
            UIEventListener.Get(toggleAll.gameObject).onClick = OnCheckChange;
        }

        if (toggleEquip != null)
        {
            UIEventListener.Get(toggleEquip.gameObject).onClick = OnCheckChange;
        }

        if(metirial != null)
        {
            UIEventListener.Get(metirial.gameObject).onClick = OnCheckChange;
        }

        if(toggleOther != null)
        {
            UIEventListener.Get(toggleOther.gameObject).onClick = OnCheckChange;
        }

        if (toggleConsumables != null)
        {
            UIEventListener.Get(toggleConsumables.gameObject).onClick = OnCheckChange;
        }

        if(compound!=null)
        {
            UIEventListener.Get(compound.gameObject).onClick = OnCompoundClick;
        }

        if(compoundExit!=null)
        {
            UIEventListener.Get(compoundExit.gameObject).onClick = OnCompoundExitClick;
        }

        if (devourBtn != null)
        {
            UIEventListener.Get(devourBtn.gameObject).onClick = TurnToPetWnd;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        RefreshItems();

        // No RecycleWnd means the plain bag, in normal mode with sort and expand shown. Otherwise
        // the container takes inventoryMng's current mode, and the exit button is shown in place
        // of compound, sort and expand.
        if (GameCenter.uIMng.GetGui<RecycleWnd>() == null)
        {
            itemUIContainer.ToBagMode(BagFunType.Normal);
            ArrangeButton.gameObject.SetActive(true);
            ExpandButton.gameObject.SetActive(true);
        }
        else
        {
            itemUIContainer.ToBagMode(GameCenter.inventoryMng.CurBagFunType);
            compound.gameObject.SetActive(false);
            compoundExit.gameObject.SetActive(true);
            ArrangeButton.gameObject.SetActive(false);
            ExpandButton.gameObject.SetActive(false);
        }

        if (devourBtn != null)
        {
            // The devour shortcut appears only when the pet function is open and the compound
            // window is not the current one.
            devourBtn.gameObject.SetActive(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Pet) && !(GameCenter.uIMng.CurOpenType == GUIType.COMPOUND));
        }
        GameCenter.inventoryMng.C2S_AskItemGroupUse();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);

        if (_bind)
        {
            GameCenter.inventoryMng.OnBackpackUpdate += RefreshItems;
            GameCenter.inventoryMng.CleanRecycle += CleanRecycle;//清空回收
            GameCenter.inventoryMng.OnSelectRecycle += Inspect;
            GameCenter.inventoryMng.OnQuickRecycle += QuikRecycle;
            GameCenter.inventoryMng.BagTypeChange += SwitchBagFun;
            GameCenter.inventoryMng.OnSynthesisEvent += ShowCheckRecycle;
        }
        else
        {
            GameCenter.inventoryMng.OnBackpackUpdate -= RefreshItems;
            GameCenter.inventoryMng.CleanRecycle -= CleanRecycle;//清空回收
            GameCenter.inventoryMng.OnSelectRecycle -= Inspect;
            GameCenter.inventoryMng.OnQuickRecycle -= QuikRecycle;
            GameCenter.inventoryMng.BagTypeChange -= SwitchBagFun;
            GameCenter.inventoryMng.OnSynthesisEvent -= ShowCheckRecycle;
        }
    }
    protected void RefreshItems()
    {
        if (itemUIContainer != null)
        {
            // Grid capacity is the initial size plus one AddBagNum step per bag level. For
            // example, Baglv 2, AddBagNum 5 and InitBagNum 30 give 40 slots.
            itemUIContainer.MaxGridCount = GameCenter.inventoryMng.Baglv * GameCenter.inventoryMng.AddBagNum + GameCenter.inventoryMng.InitBagNum;
            itemUIContainer.RefreshItems(GameCenter.inventoryMng.BackPackDictionary);
        }

        if (ExpandButtonRedPoint != null)
        {
            ExpandButtonRedPoint.SetActive(GameCenter.inventoryMng.CanExpansion);
        }
    }
    protected void QuikRecycle()
    {
        itemUIContainer.SetRecycle();
    }

    protected void SwitchBagFun()
    {
        itemUIContainer.ToBagMode(GameCenter.inventoryMng.CurBagFunType);
    }

    public  void ShowCheckRecycle()
    {
        // UIMng.isOpen acts as a one-shot flag: the recycle layout is applied once and the flag is
        // cleared, so later synthesis events leave the buttons alone until something sets it
        // again.
        if (UIMng.isOpen)
        {
            compound.gameObject.SetActive(false);
            compoundExit.gameObject.SetActive(true);
            ArrangeButton.gameObject.SetActive(false);
            ExpandButton.gameObject.SetActive(false);
            UIMng.isOpen = false;
        }
    }

    void OnClickCloseBtn(GameObject obj)
    {
        GameCenter.uIMng.ReleaseGUI(GUIType.BACKPACK);
        GameCenter.uIMng.ReleaseGUI(GUIType.COMPOUND);
    }

    void OnClickArrangeBtn(GameObject obj)
    {
        GameCenter.inventoryMng.C2S_ArrangeBag();
    }

    void OnClickExpandBtn(GameObject obj)
    {
        GameCenter.inventoryMng.C2S_ExpandBag();
    }

    void OnCheckChange(GameObject obj)
    {
        if (itemUIContainer == null) return;
        
        // Toggles are checked in a fixed order and the first one that is on wins. When equip,
        // consumables and material are all off, including when toggleAll or toggleOther is chosen,
        // the filter is ALL.
        if (toggleEquip.value)
        {
            itemUIContainer.CurFilterType = ItemUIContainer.FilterType.Equip;
        }
        else if (toggleConsumables.value)
        {
            itemUIContainer.CurFilterType = ItemUIContainer.FilterType.Consumables;
        }
        else if(metirial.value)
        {
            itemUIContainer.CurFilterType = ItemUIContainer.FilterType.Material;
        }
        else
        {
            itemUIContainer.CurFilterType = ItemUIContainer.FilterType.ALL;
        }
    }
    void CleanRecycle()
    {
        // Only the recycle mode has a selection to clear. After clearing, the grid is no longer
        // forbidden, so items can be picked again.
        if (itemUIContainer.CurBagType == BagFunType.Recycle)
        {
            itemUIContainer.CleanRecycle();
            itemUIContainer.SetForbidden(false);
        }
    }

    void Inspect()
    {
        if (itemUIContainer.CurBagType == BagFunType.Recycle)
        {
            // Once 10 or more items are selected for recycling the grid is forbidden, and it opens
            // again as soon as the count drops below 10.
            itemUIContainer.SetForbidden(GameCenter.inventoryMng.recycleDictionary.Count >= 10);
        }
    }

    void OnCompoundClick(GameObject _obj)
    {
        // Releases the backpack first and then opens the compound window; OnCompoundExitClick
        // reverses this.
        GameCenter.uIMng.ReleaseGUI(GUIType.BACKPACK);
        GameCenter.uIMng.SwitchToUI(GUIType.COMPOUND, GUIType.NONE);
    }

    void OnCompoundExitClick(GameObject go)
    {
        // Leaving compound hides that window, releases and reopens the backpack through uIMng,
        // then puts the grid back into normal mode.
        GameCenter.uIMng.HideGUI(GUIType.COMPOUND);
        GameCenter.uIMng.ReleaseGUI(GUIType.BACKPACK);
        GameCenter.uIMng.SwitchToUI(GUIType.BACKPACK, GUIType.NONE);
        itemUIContainer.ToBagMode(BagFunType.Normal);
    }

    private void TurnToPetWnd(GameObject obj)
    {
        // isOpenDeviur is set before the switch so it is already true when the pet window opens on
        // its PETDEVOUR tab.
        GameCenter.petMng.isOpenDeviur = true;
        GameCenter.uIMng.SwitchToUI(GUIType.PET, SubGUIType.PETDEVOUR, GUIType.NONE);
    }
}
