/*
 * Drives one inventory slot widget. FillInfo binds an EquipmentInfo, hooks Refresh to its
 * OnPropertyUpdate and picks the tooltip action buttons in SetAction; Refresh then redraws the
 * icon, count, flags, stars and quality frame from that item. A click goes through OnShowTooltip,
 * which opens the equipment tooltip with the chosen actions. Depending on the mode flags
 * (isDevour, isrecycle, isGuildClear, isMarket and the guild donate window), it then adds or
 * removes the item in shared lists held by GameCenter managers and mirrors the choice in the
 * slot's UIToggle. The slot is pooled: OnSpawned parents and resets it, CleanData and
 * CleanData2Disable empty it, and OnDisable unhooks the update event.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
public class ItemUI : PoolObject
{
    public UISpriteEx itemIcon;                     // 物品图标
    public UILabel itemName;                        // 物品名
    /// <summary>
    /// Reused text builders; each is created on first use and cleared before it is filled again.
    /// </summary>
    protected StringBuilder itemNameStr;
    protected StringBuilder itemPrefabNameStr;
    public UILabel itemCount;                       // 物品数量
    protected StringBuilder itemCountSB;

    /// <summary>
    /// When set, an item whose stack count is zero turns on the cantUse overlay in RefreshNumber.
    /// </summary>
    public bool showZeroCount;

    public UISprite qualitybox;                    // 品质框
    public UISprite betterFlag;                     // 装备用的箭头
    public UISprite itemStar;                       // 物品的星级

    public GameObject redPoint;
    public GameObject NotBind;						// 非绑定显示
    public EquipmentInfo equip;

    public int itemID;

    public GameObject cantUse;
    public GameObject lockFlag;
    public GameObject backGround;
    public UISprite chonse;
    public UILabel rankLevLab;

    protected UIToggle curUIToggle;
    protected UIEventListener eventListener;
    protected GameObject tooltipTrigger;
    protected bool showDetails;
    /// <summary>
    /// Gates OnShowTooltip; SetGuildBoxModle also reads it and flips the chonse marker only when
    /// tooltips are off.
    /// </summary>
    protected bool showTooltip = true;

    /// <summary>
    /// Recycle mode: clicks add or remove the item in GameCenter.inventoryMng.recycleDictionary
    /// through SelectRecycle.
    /// </summary>
    public bool isrecycle;

    /// <summary>
    /// Grid index given to the UIExGrid overload of OnSpawned.
    /// </summary>
    public int pos;
    /// <summary>
    /// Sprite shown before any item is bound, captured in Awake so SetEmtpy can restore it.
    /// </summary>
    [HideInInspector]
    public string originIconName = string.Empty;
    /// <summary>
    /// Devour mode: Refresh hooks long press and may auto-select the item, and clicks toggle the
    /// item in GameCenter.petMng.devourList.
    /// </summary>
    [HideInInspector]
    public bool isDevour;
    /// <summary>
    /// Long-press state, set on press, cleared on release and polled in Update; howLongDoOnce is
    /// the hold time in seconds.
    /// </summary>
    bool isPressed;
    float startTime;
    float howLongDoOnce = 1f;
    /// <summary>
    /// Market mode: clicks also raise GameCenter.marketMng.OnSelectMarketEvent.
    /// </summary>
    [HideInInspector]
    public bool isMarket;
    /// <summary>
    /// Guild clear mode: Refresh shows the rank label, and clicks toggle the item's GuildBoxID in
    /// the guild destroy list.
    /// </summary>
    [HideInInspector]
    public bool isGuildClear;
    //设置此item的三个按钮事件
    protected ItemActionType leftAction;					// 左键
    protected ItemActionType middleAction;					// 中键
    protected ItemActionType rightAction;					// 右键
    protected ItemActionType otherAction;					// 第四个按钮
    protected ItemActionType composeAction;					//合成按钮
    /// <summary>
    /// The bound item; null means the slot is empty. While it is bound, its OnPropertyUpdate calls
    /// Refresh.
    /// </summary>
    protected EquipmentInfo equipmentInfo;

    /// <summary>
    /// Raised at the end of every OnShowTooltip, after the mode-specific list updates.
    /// </summary>
    public System.Action<ItemUI> OnSelectEvent = null;
    public System.Action<EquipmentInfo> OnSelectDimensityEvent = null;
    /// <summary>
    /// Whether the chonse marker is on; written by SetGuildBoxModle while the donate window is
    /// open.
    /// </summary>
    private bool guildBoxState = false;
    #region ITEM
    public UIToggle CurUIToggle
    {
        get
        {
            // If the GameObject has no UIToggle this returns null and looks again on the next
            // access.
            if (curUIToggle == null)
            {
                curUIToggle = GetComponent<UIToggle>();
            }
            return curUIToggle;
        }
    }

    public bool ShowTooltip
    {
        get { return showTooltip; }
        set { showTooltip = value; }
    }

    public EquipmentInfo EQInfo
    {
        get
        {
            return equipmentInfo;
        }
    }

    public bool IsEmtpy
    {
        get { return equipmentInfo == null; }
    }

    /// <summary>
    /// Reads the bound item from any GameObject carrying an ItemUI. Logs an error and returns null
    /// if the component is absent; an empty slot also yields null.
    /// </summary>
    public static EquipmentInfo GetEqInfo(GameObject _obj)
    {
        var _ui = _obj.GetComponent<ItemUI>();
        if (_ui == null)
        {
            Debug.LogError("请在控件对象上加上<ItemUI>组件!!");
            return null;
        }
        return _ui.EQInfo;
    }

    void Awake()
    {
        // Only the first value is kept, so a name set before Awake is not overwritten by the
        // current sprite.
        if (itemIcon != null && string.IsNullOrEmpty(originIconName))
        {
            originIconName = itemIcon.spriteName;
        }
    }

    void Start()
    {
        // Reuses an existing listener or adds one, so the click hook always has a target.
        eventListener = GetComponent<UIEventListener>();
        if (eventListener == null)
        {
            eventListener = gameObject.AddComponent<UIEventListener>();//为物体添加某个脚本组件
        }
        // Removing before adding keeps exactly one OnShowTooltip handler, even if one was attached
        // already.
        eventListener.onClick -= OnShowTooltip;
        eventListener.onClick += OnShowTooltip;
    }

    /// <summary>
    /// Chooses the tooltip actions from where the item belongs, the open window and its Family.
    /// Example: a consumable usable in batch with a SynthesisItemID gets Compose as composeAction,
    /// TryToUse left, UseBatch middle and AuctionHore right, plus StoreSell as other if it can be
    /// sold.
    /// </summary>
    protected void SetAction()
    {
        // Needed because the three- and four-argument SetActionBtn overloads leave the remaining
        // fields untouched; the reset turns them to None instead of leaving values from an earlier
        // item.
        ResetItemActionType();
        // Preview items, and any item shown while the strengthening or market window is open, get
        // no actions.
        if (equipmentInfo.BelongTo == EquipmentBelongTo.PREVIEW ||
            GameCenter.uIMng.CurOpenType == GUIType.STRENG ||
            GameCenter.uIMng.CurOpenType == GUIType.MARKETWND)
        {
            SetActionBtn(ItemActionType.None, ItemActionType.None, ItemActionType.None);
            return;
        }
        // 以下是物品分类以及对应操作设置
        ItemActionType other = ItemActionType.None;
        if (equipmentInfo.CanSell)
        {
            other = ItemActionType.StoreSell;
        }
        switch (equipmentInfo.Family)
        {
            case EquipmentFamily.CONSUMABLES:
                #region comsumables
                if (equipmentInfo.CanUseBatch)
                {
                    if (equipmentInfo.SynthesisItemID != 0)
                    {
                        SetActionBtn(ItemActionType.Compose, ItemActionType.TryToUse, ItemActionType.UseBatch, ItemActionType.AuctionHore, other);
                    }
                    else
                    {
                        SetActionBtn(ItemActionType.TryToUse, ItemActionType.UseBatch, ItemActionType.AuctionHore, other);
                    }
                }
                else
                {
                    if (equipmentInfo.SynthesisItemID != 0)
                    {
                        SetActionBtn(ItemActionType.Compose, ItemActionType.TryToUse, ItemActionType.AuctionHore, other);
                    }
                    else
                    {
                        SetActionBtn(ItemActionType.TryToUse, ItemActionType.AuctionHore, other);
                    }
                }
                #endregion comsumables
                break;
            case EquipmentFamily.PET:
            case EquipmentFamily.MOUNT:
            case EquipmentFamily.WING:
            case EquipmentFamily.RING:
                SetActionBtn(ItemActionType.TryToUse, ItemActionType.AuctionHore, other);
                break;
            case EquipmentFamily.MATERIAL:
                #region material
                if (equipmentInfo.SynthesisItemID != 0)
                {
                    // Materials put the sell action in the middle and auction on the right, unlike
                    // most families.
                    SetActionBtn(ItemActionType.Compose, other, ItemActionType.AuctionHore);
                }
                else
                {
                    SetActionBtn(ItemActionType.None, other, ItemActionType.AuctionHore);
                }
                #endregion material
                break;
            case EquipmentFamily.WEAPON:
            case EquipmentFamily.ARMOR:
                #region armor
                // Worn equipment offers take-off and strengthening. Carried equipment offers use
                // only when it fits the main player's Prof.
                if (equipmentInfo.BelongTo == EquipmentBelongTo.EQUIP)
                {
                    SetActionBtn(ItemActionType.TryTakeOff, ItemActionType.StrengEquipment, ItemActionType.AuctionHore);
                }
                else
                {
                    if (InventoryUtility.CheckClass(equipmentInfo, GameCenter.curMainPlayer.Prof))
                    {
                        SetActionBtn(ItemActionType.TryToUse, ItemActionType.AuctionHore, other);
                    }
                    else
                    {
                        SetActionBtn(ItemActionType.None, ItemActionType.AuctionHore, other);
                    }
                }
                #endregion armor
                break;
            case EquipmentFamily.SUMMON:
                SetActionBtn(ItemActionType.TryGoToNpc, ItemActionType.AuctionHore, other);
                break;
            case EquipmentFamily.NORMAL:
                if (equipmentInfo.SynthesisItemID != 0)
                {
                    SetActionBtn(ItemActionType.None, ItemActionType.Compose, other);
                }
                else
                {
                    SetActionBtn(ItemActionType.None, ItemActionType.None, other);
                }
                break;
            case EquipmentFamily.NAMECARD:
                SetActionBtn(ItemActionType.TryToUse, ItemActionType.AuctionHore, other);
                break;
            case EquipmentFamily.GUILDCALLED:
                SetActionBtn(ItemActionType.TryToUse, ItemActionType.AuctionHore, other);
                break;
            case EquipmentFamily.CAMPCALLED:
                SetActionBtn(ItemActionType.TryToUse, ItemActionType.AuctionHore, other);
                break;
            case EquipmentFamily.VIPCARD:
                SetActionBtn(ItemActionType.TryToUse, ItemActionType.AuctionHore, other);
                break;
            case EquipmentFamily.COSMETIC:
                SetActionBtn(ItemActionType.TryToUse, ItemActionType.AuctionHore, ItemActionType.None);
                break;
            case EquipmentFamily.MAGICSTONE:
                SetActionBtn(ItemActionType.MagicStone, ItemActionType.None, ItemActionType.None);
                break;
            case EquipmentFamily.GEM:
                if (equipmentInfo.SynthesisItemID != 0)
                {
                    SetActionBtn(ItemActionType.Inlay, ItemActionType.Compose, ItemActionType.None);
                }
                else
                {
                    SetActionBtn(ItemActionType.Inlay, ItemActionType.None, ItemActionType.None);
                }
                break;
            default:
                SetActionBtn(ItemActionType.None, ItemActionType.None, ItemActionType.None);
                break;
        }
    }

    /// <summary>
    /// Binds an item and redraws the slot. The old item's update event is unhooked and the new
    /// one's hooked, so only the bound item's changes call Refresh. Then the actions are chosen, a
    /// UIInstanceCtrl is ensured on the GameObject, and Refresh runs; with null, Refresh clears the
    /// slot.
    /// </summary>
    public void FillInfo(EquipmentInfo _info)
    {
        // Rebinding the same item refreshes the usability, arrow and bind marks first; the rest of
        // the method still runs.
        if (equipmentInfo == _info)
        {
            RefreshCanUse();
            RefreshBetterOrLow();
            RefreshNotBind();
        }
        if (equipmentInfo != null)
        {
            equipmentInfo.OnPropertyUpdate -= Refresh;
        }
        equipmentInfo = _info;
        if (equipmentInfo != null)
        {
            equipmentInfo.OnPropertyUpdate += Refresh;
        }
        if (equipmentInfo != null)
        {
            SetAction();
            // The control is added when missing, so from here on _ctrl holds a component.
            UIInstanceCtrl _ctrl = gameObject.GetComponent<UIInstanceCtrl>();
            if (_ctrl == null)
            {
                _ctrl = gameObject.AddComponent<UIInstanceCtrl>();
            }
            if (_ctrl != null)
            {
                // One specific EID gets a fixed instanceID. For other items, a nonzero instanceID
                // already on the control is registered through AddToMng.
                if (equipmentInfo.EID == 100001)
                {
                    _ctrl.instanceID = 405;//声望宝箱 弹出 现金礼包vip2面板
                }
                else
                {
                    if (_ctrl.instanceID != 0)
                    {
                        _ctrl.AddToMng();
                    }
                }
            }
            else
            {
                Debug.Log("该物体上不含instanceCtrl!");
            }
        }
        Refresh();
    }

    public void FillInfoForMall(EquipmentInfo _info)
    {
        // Draws the slot normally, then hides the quality frame's GameObject.
        FillInfo(_info);
        if (qualitybox)
        {
            qualitybox.gameObject.SetActive(false);
        }
    }
    //根据数据获得属性和tip
    public void GetItemDetailData(EquipmentInfo _info)
    {
        // Assigns the item directly, then calls FillInfo only while IsGotSeverdata is false; once
        // detail data has arrived, the slot is not redrawn here.
        equipmentInfo = _info;
        if (!equipmentInfo.IsGotSeverdata)
        {
            FillInfo(_info);
        }
    }

    /// <summary>
    /// Builds the count label from two parts: first a red "+LV" for leveled items that are worn or
    /// not the player's own, then three line breaks and a white stack count. The label is shown
    /// only when the builder exists.
    /// </summary>
    protected void RefreshNumber()
    {
        if (itemCount != null)
        {
            if (itemCountSB != null)
            {
                itemCountSB.Remove(0, itemCountSB.Length);
            }
            if (equipmentInfo.LV > 0)
            {
                if (equipmentInfo.BelongTo == EquipmentBelongTo.EQUIP || !equipmentInfo.IsSelf)
                {
                    if (itemCountSB == null)
                    {
                        itemCountSB = new StringBuilder(128);
                    }
                    // NGUI colour markup: [ff0000] makes the text that follows red.
                    itemCountSB.Append("[ff0000]+");
                    itemCountSB.Append(equipmentInfo.LV.ToString());
                }
            }
            // A count appears for stackable items holding at least one, or for any item holding
            // more than one; a single non-stackable item shows none.
            if ((equipmentInfo.StackMaxCount > 1 && equipmentInfo.StackCurCount > 0) || equipmentInfo.StackCurCount > 1)
            {
                if (itemCountSB == null)
                {
                    itemCountSB = new StringBuilder(128);
                }
                // The line breaks push the count below the level text within the same label.
                itemCountSB.Append("\n\n\n[ffffff]");
                // Large stacks are shortened: 250000 is written as 25 followed by
                // SettingsMng.TenThousand.
                if (equipmentInfo.StackCurCount >= 100000)
                {
                    itemCountSB.Append((equipmentInfo.StackCurCount / 10000).ToString());
                    itemCountSB.Append(SettingsMng.TenThousand);
                }
                else
                {
                    itemCountSB.Append(equipmentInfo.StackCurCount.ToString());
                }
            }
            else if (equipmentInfo.StackCurCount == 0 && showZeroCount && cantUse != null)
            {
                // Reached only when no count was written: a zero stack with showZeroCount set
                // turns on the unusable overlay.
                cantUse.SetActive(true);
            }
            if (itemCountSB != null)
            {
                itemCount.gameObject.SetActive(true);
                itemCount.text = itemCountSB.ToString();
            }
            else
            {
                itemCount.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Runs last in Refresh, so it decides the icon material. Materials with a SynthesisItemID use
    /// the Fragment material; everything else gets gray or normal by IsGray.
    /// </summary>
    protected void RefreshFragment()// 碎片
    {
        if (equipmentInfo.SynthesisItemID != 0 && equipmentInfo.Family == EquipmentFamily.MATERIAL)
        {
            itemIcon.CurMaterialType = UISpriteEx.MaterialType.Fragment;
        }
        else
        {
            itemIcon.CurMaterialType = equipmentInfo.IsGray ? UISpriteEx.MaterialType.Gray : UISpriteEx.MaterialType.normal;
        }
    }

    /// <summary>
    /// Shows cantUse when InventoryUtility.CheckUse fails for the main player, and tints the icon
    /// red when CheckLevel fails, white otherwise.
    /// </summary>
    protected void RefreshCanUse()
    {
        if (equipmentInfo != null)
        {
            if (cantUse != null)
            {
                cantUse.SetActive(!InventoryUtility.CheckUse(equipmentInfo, GameCenter.mainPlayerMng.MainPlayerInfo));
            }

            if (itemIcon != null)
            {
                itemIcon.color = InventoryUtility.CheckLevel(equipmentInfo, GameCenter.mainPlayerMng.MainPlayerInfo) ? Color.white : Color.red;
            }
        }
 }

    protected void RefreshNotBind()
    {
        if (NotBind != null)
        {
            if (equipmentInfo != null)
            {
                // The mark is shown exactly when the bound item's IsBind is true.
                NotBind.SetActive(equipmentInfo.IsBind);
            }
            else
            {
                NotBind.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Shows an up or down arrow comparing this item with what the main player wears. Only weapons,
    /// armor and magic stones of the player's class that are not already worn qualify; everything
    /// else hides the arrow.
    /// </summary>
    protected void RefreshBetterOrLow()
    {
        if (betterFlag != null)
        {
            if (equipmentInfo == null || (equipmentInfo.Family != EquipmentFamily.ARMOR && equipmentInfo.Family != EquipmentFamily.WEAPON && equipmentInfo.Family != EquipmentFamily.MAGICSTONE))
            {
                betterFlag.gameObject.SetActive(false);
                return;
            }

            if (InventoryUtility.CheckClass(equipmentInfo, GameCenter.curMainPlayer.Prof) && equipmentInfo.BelongTo != EquipmentBelongTo.EQUIP)
            {
                // Dimensity items compare BaseGS with angelSwordMng.DimensityFighting: 500 against
                // 400 shows the better sprite, 300 shows the lower one, and an equal value hides
                // the arrow again.
                if (equipmentInfo.Slot == EquipSlot.Dimensity)
                {
                    var isBetter = equipmentInfo.BaseGS > GameCenter.angelSwordMng.DimensityFighting;
                    betterFlag.spriteName = isBetter ? SettingsMng.betterItemSpriteName : SettingsMng.lowItemSpriteName;
                    betterFlag.gameObject.SetActive(true);
                    if (equipmentInfo.BaseGS == GameCenter.angelSwordMng.DimensityFighting)
                    {
                        betterFlag.gameObject.SetActive(false);
                    }
                }
                else if (equipmentInfo.Slot != EquipSlot.None && !GameCenter.inventoryMng.EquipDictionary.ContainsKey(equipmentInfo.Slot))
                {
                    // Nothing is worn in this slot, so any fitting item counts as better.
                    betterFlag.spriteName = SettingsMng.betterItemSpriteName;
                    betterFlag.gameObject.SetActive(true);
                }
                else if (equipmentInfo.Slot != EquipSlot.None && GameCenter.inventoryMng.EquipDictionary.ContainsKey(equipmentInfo.Slot))
                {
                    // Against the worn item, IsBetter is tested first, then IsLower; if neither
                    // holds, the arrow is hidden.
                    if (equipmentInfo.IsBetter(GameCenter.inventoryMng.EquipDictionary[equipmentInfo.Slot]))
                    {
                        betterFlag.spriteName = SettingsMng.betterItemSpriteName;
                        betterFlag.gameObject.SetActive(true);
                    }
                    else if (equipmentInfo.IsLower(GameCenter.inventoryMng.EquipDictionary[equipmentInfo.Slot]))
                    {
                        betterFlag.spriteName = SettingsMng.lowItemSpriteName;
                        betterFlag.gameObject.SetActive(true);
                    }
                    else
                    {
                        betterFlag.gameObject.SetActive(false);
     }
                }
            }
            else
            {
                betterFlag.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Redraws every part of the slot from the bound item in a fixed order. It is also the
    /// OnPropertyUpdate handler, so it runs whenever the bound item reports a change.
    /// </summary>
    protected void Refresh()
    {
        // Unity's overloaded equality reports a destroyed component as null, so an update arriving
        // after the slot was destroyed stops here.
        if (this == null)
        {
            return;
        }
        // Re-enables clicks that Forbidden may have turned off.
        if (gameObject.GetComponent<BoxCollider>() != null)
        {
            gameObject.GetComponent<BoxCollider>().enabled = true;
        }
        // Refresh also reactivates the slot, undoing Hide whenever the bound info fires an update.
        gameObject.SetActive(true);
        if (equipmentInfo == null)
        {
            // With no item, CleanData hides the slot's parts while the GameObject stays active.
            CleanData();
            return;
        }
        if (this != null && gameObject != null)
        {
            if (itemPrefabNameStr == null)
            {
                itemPrefabNameStr = new StringBuilder(64);
            }
            itemPrefabNameStr.Remove(0, itemPrefabNameStr.Length);
            // Names the GameObject after the icon, e.g. icon "sword01" gives
            // "UIItemWidget_sword01".
            itemPrefabNameStr.Append("UIItemWidget_");
            itemPrefabNameStr.Append(equipmentInfo.IconName);
            gameObject.name = itemPrefabNameStr.ToString();
        }
        //图标设置
        if (itemIcon != null)
        {
            itemIcon.spriteName = equipmentInfo.IconName;
            itemIcon.gameObject.SetActive(true);
            // RefreshFragment below sets the material again, and its choice is the one that
            // remains.
            itemIcon.CurMaterialType = equipmentInfo.IsGray ? UISpriteEx.MaterialType.Gray : UISpriteEx.MaterialType.normal;
        }
        else
        {
            Debug.LogError("itemIcon 控件为空!");
        }
        //能否使用
        RefreshCanUse();
        //装备用的箭头
        RefreshBetterOrLow();

        // The refreshers below, including RefreshRedPoint and RefreshNumber, read equipmentInfo
        // without their own null check and rely on the early return above.
        RefreshNotBind();
        //红点设置
        RefreshRedPoint();
        //数量设置
        RefreshNumber();
        //碎片设置
        RefreshFragment();

        if (itemStar != null)
        {
            // A star level above zero shows the star sprite tinted by EquipmentInfo.GetStarColor;
            // zero or less hides it.
            if (equipmentInfo.Star > 0)
            {
                itemStar.color = EquipmentInfo.GetStarColor(equipmentInfo.Star);
                itemStar.gameObject.SetActive(true);
            }
            else
            {
                itemStar.color = Color.white;
                itemStar.gameObject.SetActive(false);
            }
        }

        if (qualitybox != null)
        {
            // The frame is drawn only when QualityBox is non-empty, and it is tinted with
            // ItemColor.
            qualitybox.enabled = equipmentInfo.QualityBox != string.Empty;
            qualitybox.color = equipmentInfo.ItemColor;
        }
        #region 吞噬
        if (isDevour)
        {
            if (eventListener == null)
            {
                eventListener = gameObject.AddComponent<UIEventListener>();
            }
            // Unhooking first keeps a single OnLongPressShowToolTip handler, although Refresh runs
            // many times.
            eventListener.onPress -= OnLongPressShowToolTip;
            eventListener.onPress += OnLongPressShowToolTip;
            // AutomaticDevourList may add the item and check the toggle. RefDevourList then adds
            // any item whose toggle is on but that is missing from the list, while the list holds
            // fewer than 20.
            AutomaticDevourList();
            RefDevourList();
        }
        #endregion
        #region bought item
        if (isMarket)
        {
            if (equipmentInfo != null && NotBind != null)
            {
                NotBind.SetActive(equipmentInfo.IsBind);
            }
        }
        #endregion
        #region rank
        if (rankLevLab != null)
        {
            // The rank label is hidden by default and shown with EquipRankLev only in guild clear
            // mode.
            rankLevLab.gameObject.SetActive(false);
        }
        if (isGuildClear && equipmentInfo != null)
        {
            if (rankLevLab != null)
            {
                rankLevLab.gameObject.SetActive(true);
                rankLevLab.text = equipmentInfo.EquipRankLev;
            }
        }
        #endregion
    }
    //清除数据
    public void CleanData()
    {
        // Hides the slot's parts and unchecks its toggle; the GameObject itself stays active.
        equipmentInfo = null;
        if (itemIcon != null)
        {
            itemIcon.gameObject.SetActive(false);
        }
        if (itemName != null)
        {
            itemName.gameObject.SetActive(false);
        }
        if (itemCount != null)
        {
            itemCount.gameObject.SetActive(false);
        }

        if (itemStar != null)
        {
            itemStar.gameObject.SetActive(false);
        }


        if (redPoint != null)
        {
            redPoint.SetActive(false);
        }
        if (lockFlag != null)
        {
            lockFlag.SetActive(false);
        }

        if (betterFlag != null)
        {
            betterFlag.gameObject.SetActive(false);
        }

        if (qualitybox != null)
        {
            qualitybox.color = Color.white;
        }

        if (cantUse != null)
        {
            cantUse.SetActive(false);
        }

        if (NotBind != null)
        {
            NotBind.SetActive(false);
        }
        if (gameObject.GetComponent<UIToggle>() != null)
        {
            gameObject.GetComponent<UIToggle>().value = false;
        }
    }

    public void CleanData2Disable()
    {
        // Unhooks Refresh before dropping the item, then deactivates the GameObject, so the slot
        // vanishes instead of showing as empty.
        if (equipmentInfo != null)
        {
            equipmentInfo.OnPropertyUpdate -= Refresh;
        }
        equipmentInfo = null;
        gameObject.SetActive(false);
    }

    public void ShowName()
    {
        if (itemName != null)
        {
            if (itemNameStr == null)
            {
                itemNameStr = new StringBuilder(64);
            }
            itemNameStr.Remove(0, itemNameStr.Length);
            // ItemStrColor supplies the colour markup placed before the name; a bound item is
            // required.
            itemNameStr.Append(equipmentInfo.ItemStrColor);
            itemNameStr.Append(equipmentInfo.ItemName);
            itemName.text = itemNameStr.ToString();
            itemName.gameObject.SetActive(true);
        }
    }

    public void HideName()
    {
        if (itemName != null)
        {
            itemName.gameObject.SetActive(false);
        }
    }

    public void RecycleForbid(bool _bool)
    {
        if (itemIcon != null)
        {
            // Tints the icon white or red by the main player's level check.
            itemIcon.color = InventoryUtility.CheckLevel(equipmentInfo, GameCenter.mainPlayerMng.MainPlayerInfo) ? Color.white : Color.red;
        }
    }

    /// <summary>
    /// On refresh in devour mode, adds an unlisted item to devourList when petMng.IsSetDevour
    /// accepts its Quality and the list holds fewer than 20, and sets the toggle to match; items
    /// already listed are left alone.
    /// </summary>
    protected void AutomaticDevourList()
    {
        if (isDevour && equipmentInfo != null)
        {
            if (!GameCenter.petMng.devourList.ContainsKey(equipmentInfo.InstanceID))
            {
                if (GameCenter.petMng.IsSetDevour(equipmentInfo.Quality))
                {
                    if (GameCenter.petMng.devourList.Count < 20)
                    {
                        GameCenter.petMng.devourList.Add(equipmentInfo.InstanceID, equipmentInfo);
                        GetComponent<UIToggle>().value = true;
                    }
                    else
                    {
                        GetComponent<UIToggle>().value = false;
                    }
                }
                else
                {
                    GetComponent<UIToggle>().value = false;
                }
            }
        }
    }

    /// <summary>
    /// Devour-mode click: toggles the item's InstanceID in devourList, refusing additions once it
    /// holds 20, keeps the toggle in step and then notifies petMng.OnSelectDevour. Example: with 20
    /// entries, clicking an unlisted item leaves it out and unchecked.
    /// </summary>
    protected void DevourList()
    {
        if (isDevour && equipmentInfo != null)
        {
            if (!GameCenter.petMng.devourList.ContainsKey(equipmentInfo.InstanceID))
            {
                if (GameCenter.petMng.devourList.Count < 20)
                {
                    GameCenter.petMng.devourList.Add(equipmentInfo.InstanceID, equipmentInfo);
                    GetComponent<UIToggle>().value = true;
                }
                else
                {
                    GetComponent<UIToggle>().value = false;
                }
            }
            else
            {
                GameCenter.petMng.devourList.Remove(equipmentInfo.InstanceID);
                GetComponent<UIToggle>().value = false;
            }
            if (GameCenter.petMng.OnSelectDevour != null)
            {
                GameCenter.petMng.OnSelectDevour();
            }
        }
    }

    /// <summary>
    /// 吞噬列表刷新
    /// </summary>
    protected void RefDevourList()
    {
        // Reads equipmentInfo unchecked; Refresh calls this only after its null return.
        if (isDevour)
        {
            if (GetComponent<UIToggle>().value)
            {
                if (!GameCenter.petMng.devourList.ContainsKey(equipmentInfo.InstanceID))
                {
                    if (GameCenter.petMng.devourList.Count < 20)
                    {
                        GameCenter.petMng.devourList.Add(equipmentInfo.InstanceID, equipmentInfo);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Guild-clear click: toggles the item's GuildBoxID, cast to uint, in guildMng.destoryList and
    /// mirrors membership in the toggle.
    /// </summary>
    protected void GuildClearList()
    {
        if (isGuildClear && equipmentInfo != null)
        {
            if (!GameCenter.guildMng.destoryList.Contains((uint)equipmentInfo.GuildBoxID))
            {
                GameCenter.guildMng.destoryList.Add((uint)equipmentInfo.GuildBoxID);
                GetComponent<UIToggle>().value = true;
            }
            else
            {
                GameCenter.guildMng.destoryList.Remove((uint)equipmentInfo.GuildBoxID);
                GetComponent<UIToggle>().value = false;
            }
        }
    }

    /// <summary>
    ///将此Item置空
    /// </summary>
    public void SetEmtpy()
    {
        // Restores the sprite captured in Awake and the white frame; the bound item stays bound.
        if (itemIcon != null)
        {
            itemIcon.spriteName = originIconName;
        }

        if (qualitybox != null)
        {
            qualitybox.color = Color.white;
        }
    }

    /// <summary>
    /// The open strengthening sub-window decides which readiness flag lights the red point; with
    /// none of the listed sub-windows, any of the four flags lights it. Items that are not the
    /// player's own never show it, because that check runs last.
    /// </summary>
    public void RefreshRedPoint()
    {
        if (redPoint != null)
        {
            switch (GameCenter.inventoryMng.CurOpenStrengType)
            {
                case SubGUIType.STRENG:
                    redPoint.SetActive(equipmentInfo.IsSatisfyStreng);
                    break;

                case SubGUIType.STARUP:
                    redPoint.SetActive(equipmentInfo.IsSatisfyStarUp);
                    break;
                case SubGUIType.GemIntoSubWnd:
                    redPoint.SetActive(equipmentInfo.IsCanIntoGem);
                    break;
                case SubGUIType.INLAY:
                    redPoint.SetActive(equipmentInfo.IsInlayCanUpdate);
                    break;
                default:
                    if (equipmentInfo.IsSatisfyStreng || equipmentInfo.IsSatisfyStarUp || equipmentInfo.IsInlayCanUpdate || equipmentInfo.IsCanIntoGem)
                    {
                        redPoint.SetActive(true);
                    }
                    else
                    {
                        redPoint.SetActive(false);
                    }
                    break;
            }
            if (!equipmentInfo.IsSelf)//不是自己的
            {
                redPoint.SetActive(false);
            }
        }
    }

    public void SetInvalid()
    {
        // Replaces the icon with a lock sprite; the next Refresh writes the item's icon back.
        itemIcon.spriteName = "Icon_Lock";
    }

    public void DataUpdate()
    {
        // Rebinds the current item, so actions are chosen again and the slot is redrawn.
        FillInfo(equipmentInfo);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    private void OnDisable()
    {
        // Unhooked on disable so a hidden or pooled slot is not redrawn by item updates; FillInfo
        // hooks it again.
        if (equipmentInfo != null)
        {
            equipmentInfo.OnPropertyUpdate -= Refresh;
        }
    }
    #endregion
    #region shadowsabot
    public void Forbidden(bool _bool)
    {
        // Turning the collider off blocks clicks on the slot; Refresh turns it back on.
        GetComponent<BoxCollider>().enabled = !_bool;
        RecycleForbid(_bool);
    }

    public void SetActionBtn(ItemActionType _left, ItemActionType _middle, ItemActionType _right)
    {
        // The three- and four-argument forms fill only their own fields; SetAction resets all five
        // beforehand so the unset ones are None.
        leftAction = _left;
        middleAction = _middle;
        rightAction = _right;
    }

    public void SetActionBtn(ItemActionType _left, ItemActionType _middle, ItemActionType _right, ItemActionType _other)
    {
        leftAction = _left;
        middleAction = _middle;
        rightAction = _right;
        otherAction = _other;
    }

    public void SetActionBtn(ItemActionType _compose, ItemActionType _left, ItemActionType _middle, ItemActionType _right, ItemActionType _other)
    {
        // The first argument goes to composeAction; the rest fill left, middle, right and other as
        // in the four-argument form.
        leftAction = _left;
        middleAction = _middle;
        rightAction = _right;
        otherAction = _other;
        composeAction = _compose;
    }

    private void ResetItemActionType()
    {
        leftAction = ItemActionType.None;
        middleAction = ItemActionType.None;
        rightAction = ItemActionType.None;
        otherAction = ItemActionType.None;
        composeAction = ItemActionType.None;
    }

    /// <summary>
    /// Click handler wired in Start. Opens the tooltip with the chosen actions and asks the server
    /// for detail data if the item needs it and lacks it. It then records a worn item as
    /// CurSelectEquip and runs the guild, recycle, devour and guild clear handlers, each acting
    /// only in its own mode, before raising the selection events.
    /// </summary>
    public void OnShowTooltip(GameObject obj)// 显示提示
    {
        if (equipmentInfo != null && showTooltip)
        {
            // The tooltip anchors on tooltipTrigger when it is set, otherwise on this slot.
            ToolTipMng.ShowEquipmentTooltip(this, leftAction, middleAction, rightAction, otherAction, composeAction, tooltipTrigger == null ? gameObject : tooltipTrigger);
            if (equipmentInfo.NeedDetailed && equipmentInfo.Slot != EquipSlot.None && !equipmentInfo.IsGotSeverdata)
            {
                GameCenter.inventoryMng.C2S_AskDetail(equipmentInfo.InstanceID);
            }
        }
        if (equipmentInfo != null && equipmentInfo.BelongTo == EquipmentBelongTo.EQUIP)
        {
            GameCenter.inventoryMng.CurSelectEquip = equipmentInfo;
        }
        SetGuildBoxModle();
        // Runs after ShowEquipmentTooltip, so its button changes come after that call.
        SetGuildOptionPanel();
        SelectRecycle();
        DevourList();
        GuildClearList();
        if (OnSelectEvent != null)
        {
            OnSelectEvent(this);
        }
        if (isMarket && GameCenter.marketMng.OnSelectMarketEvent != null)
            GameCenter.marketMng.OnSelectMarketEvent(equipmentInfo);
        if (OnSelectDimensityEvent != null)
        {
            OnSelectDimensityEvent(equipmentInfo);
        }
    }

    public void OnLongPressShowToolTip(GameObject go, bool _state)
    {
        // Records the press time; release clears it and cancels the pending long-press tooltip.
        if (_state)
        {
            isPressed = true;
            startTime = Time.time;
        }
        else
        {
            isPressed = false;
            startTime = 0;
        }
    }

    /// <summary>
    /// After a hold of howLongDoOnce seconds in devour mode, opens a tooltip with no action buttons
    /// and requests detail data if needed. It then ends the press, so one hold opens the tooltip
    /// once. Example: pressed at 3.0, it opens when Time.time reaches 4.0.
    /// </summary>
    void Update()
    {
        if (isPressed && isDevour)
        {
            if (Time.time - startTime >= howLongDoOnce)
            {
                // Restarting the timer means a slot with no item, which keeps isPressed set,
                // retries once per second instead of every frame.
                startTime = Time.time;
                if (equipmentInfo != null)
                {
                    ToolTipMng.ShowEquipmentTooltip(this, ItemActionType.None, ItemActionType.None, ItemActionType.None, ItemActionType.None, ItemActionType.None, tooltipTrigger == null ? gameObject : tooltipTrigger);
                    if (equipmentInfo.NeedDetailed && equipmentInfo.Slot != EquipSlot.None && !equipmentInfo.IsGotSeverdata)
                    {
                        GameCenter.inventoryMng.C2S_AskDetail(equipmentInfo.InstanceID);
                    }
                    isPressed = false;
                }
            }
        }
    }

    public bool GuildBoxState { get { return guildBoxState; } set { guildBoxState = value; } }

    /// <summary>
    /// Acts only while the donate window is open. With tooltips off, a click flips the chonse
    /// marker and stores its state in guildBoxState; otherwise the marker is hidden and the state
    /// cleared.
    /// </summary>
    protected void SetGuildBoxModle()
    {
        if (GameCenter.guildMng.isOpenDonateWnd)
        {
            if (chonse != null && !showTooltip)
            {
                chonse.gameObject.SetActive(!chonse.gameObject.activeSelf);
                guildBoxState = chonse.gameObject.activeSelf;
            }
            else
            {
                if (chonse != null)
                {
                    chonse.gameObject.SetActive(false);
                }
                guildBoxState = false;
            }
        }
    }

    /// <summary>
    /// Recycle-mode click. An unlisted item of Quality 4 or higher is added only after the player
    /// confirms client message 169, and the confirm callback also checks the toggle. Lower
    /// qualities are added at once, and a listed item is removed. OnSelectRecycle is raised after
    /// each case.
    /// </summary>
    protected void SelectRecycle()
    {
        if (isrecycle && equipmentInfo != null)
        {
            if (!GameCenter.inventoryMng.recycleDictionary.ContainsKey(equipmentInfo.InstanceID))
            {
                if (equipmentInfo.Quality >= 4)
                {
                    GameCenter.messageMng.AddClientMsg(169, (param) =>
                    {
                        GameCenter.inventoryMng.recycleDictionary[equipmentInfo.InstanceID] = equipmentInfo;
                        GetComponent<UIToggle>().value = true;

                        if (GameCenter.inventoryMng.OnSelectRecycle != null)
                        {
                            GameCenter.inventoryMng.OnSelectRecycle();
                        }
                    }, (param) =>
                    {
                    });
                }
                else
                {
                    GameCenter.inventoryMng.recycleDictionary[equipmentInfo.InstanceID] = equipmentInfo;
                }
            }
            else
            {
                GameCenter.inventoryMng.recycleDictionary.Remove(equipmentInfo.InstanceID);
            }
            if (GameCenter.inventoryMng.OnSelectRecycle != null)
            {
                GameCenter.inventoryMng.OnSelectRecycle();
            }
        }
    }

    public void OnRecycle()
    {
        if (equipmentInfo == null)
        {
            return;
        }
        // The toggle is checked even outside recycle mode. In recycle mode the item's membership
        // in recycleDictionary is then flipped, without the quality confirmation, and
        // OnSelectRecycle is raised.
        GetComponent<UIToggle>().value = true;
        if (isrecycle)
        {
            if (!GameCenter.inventoryMng.recycleDictionary.ContainsKey(equipmentInfo.InstanceID))
            {
                GameCenter.inventoryMng.recycleDictionary[equipmentInfo.InstanceID] = equipmentInfo;
            }
            else
            {
                GameCenter.inventoryMng.recycleDictionary.Remove(equipmentInfo.InstanceID);
            }
            if (GameCenter.inventoryMng.OnSelectRecycle != null)
            {
                GameCenter.inventoryMng.OnSelectRecycle();
            }
        }
    }
    #endregion
    #region ItemUI
    /// <summary>
    /// Pool entry for grid slots: parents the slot to the grid, resets its transform, stores the
    /// index in pos and registers it at that index. The grid gets GridFilter, so it only counts
    /// active slots.
    /// </summary>
    public void OnSpawned(UIExGrid _parent, int _index, GameObject _tooltipTrigger = null)
    {
        base.OnSpawned();
        Transform parent = _parent.gameObject.transform;
        transform.parent = parent;
        SpawneInit();
        pos = _index;
        _parent.gridFilter = GridFilter;
        _parent.AddSolt(transform, _index);
    }

    /// <summary>
    /// Accepts only non-null GameObjects whose own active flag is set, regardless of their parents'
    /// state.
    /// </summary>
    protected bool GridFilter(GameObject _go)
    {
        if (_go == null)
        {
            return false;
        }
        return _go.activeSelf;
    }

    /// <summary>
    /// Pool entry for free placement; SpawneInit resets local position and scale to zero and one,
    /// and then the tooltip switch is applied.
    /// </summary>
    public void OnSpawned(Transform _parent, Vector3 _localPos, Vector3 _localScale, bool _showToolTip = true)
    {
        base.OnSpawned();
        Transform parent = _parent.gameObject.transform;
        transform.parent = parent;
        SpawneInit();
        ShowTooltip = _showToolTip;
    }

    /// <summary>
    /// Resets the transform and calls ParentHasChanged on the child widgets, so each widget picks
    /// up its new parent.
    /// </summary>
    public void SpawneInit()
    {
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.one;
        List<UIWidget> list = gameObject.GetComponentsInChildrenFast<UIWidget>(false);
        for (int i = 0; i < list.Count; i++)
        {
            UIWidget bw = list[i];
            bw.ParentHasChanged();
        }
    }

    [System.Obsolete("此方法已经过时，使用GameCenter.spawner.SpawnItemUI(...)替代，并且在窗口删除时必须要有GameCenter.spawner.DespawnItemUI(...)与之对应！", false)]
    public static ItemUI CreateNew(Transform _parent, Vector3 _localPos, Vector3 _localScale, bool _showToolTip = true)
    {
        // Returns null without instantiating when the parent or exResources.ItemUIprefab is
        // missing; otherwise it applies the given position and scale directly.
        if (_parent == null)
        {
            return null;
        }
        if (exResources.ItemUIprefab == null)
        {
            Debug.LogError("找不到预制：Item_icon/Item_icon_p11");
            return null;
        }
        GameObject _uiGo = Instantiate(exResources.ItemUIprefab) as GameObject;
        _uiGo.transform.parent = _parent;
        _uiGo.transform.localPosition = _localPos;
        _uiGo.transform.localScale = _localScale;
        ItemUI _itemUI = _uiGo.GetComponent<ItemUI>();
        if (_itemUI == null)
        {
            Debug.LogError("预制上找不到组件：<ItemUI>");
            return null;
        }
        _itemUI.ShowTooltip = _showToolTip;
        return _itemUI;
    }
    #endregion
    /// <summary>
    /// In the donate window, switches the open EquipmentTooltip to show its donate button alone; if
    /// the guild angel view is also open, that button is hidden too, leaving every listed button
    /// off. FindObjectOfType means it acts on the first tooltip found in the scene.
    /// </summary>
    private void SetGuildOptionPanel()
    {
        if (GameCenter.guildMng.isOpenDonateWnd)
        {
            var equipmentTooltip = GameObject.FindObjectOfType<EquipmentTooltip>();
            if (equipmentTooltip != null)
            {
                equipmentTooltip.donate.SetActive(true);
                equipmentTooltip.leftButton.SetActive(false);
                equipmentTooltip.rightButton.SetActive(false);
                equipmentTooltip.middleButton.SetActive(false);
                equipmentTooltip.accessButton.SetActive(false);
                equipmentTooltip.theFivethBtn.SetActive(false);
                equipmentTooltip.takeGuildBox.SetActive(false);
            }
            if (GameCenter.guildMng.isOpenGuildAngel && equipmentTooltip != null)
            {
                equipmentTooltip.donate.SetActive(false);
                equipmentTooltip.leftButton.SetActive(false);
                equipmentTooltip.rightButton.SetActive(false);
                equipmentTooltip.middleButton.SetActive(false);
                equipmentTooltip.accessButton.SetActive(false);
                equipmentTooltip.theFivethBtn.SetActive(false);
                equipmentTooltip.takeGuildBox.SetActive(false);
            }
        }
    }
}
