/*
 * Keeps at most one item tooltip. Each show first closes the current tooltip, then instantiates
 * the tooltip prefab under the trigger's UIRoot. It stores the item and up to four button actions
 * in static fields and binds every button so a click closes the tooltip, then acts on the stored
 * item. On the warehouse page only the left button stays, rebound to store or take out. Donate and
 * guild-box take-out buttons are bound here too, with donate hidden until another caller shows it.
 */
using UnityEngine;

/// <summary>
/// 物品提示框：点物品时在它所在的界面上弹出，带操作按钮(左、中、右、第四个；没有第四个时合成占它的位置)；
/// 同时只有一个，切界面或退出时全部关闭
/// </summary>
public static class ToolTipMng
{
    const string EQUIPMENT_TOOLTIP = "Tooltip/Equipment_tooltip";

    /// <summary>
    /// Set only while a tooltip exists, and CloseAllTooltip resets it and curInfo to null.
    /// </summary>
    static EquipmentTooltip curTooltip;
    static EquipmentInfo curInfo;
    /// <summary>
    /// Slots match the left, middle, right and fourth buttons by index.
    /// </summary>
    static readonly ItemActionType[] curActions = new ItemActionType[4];

    public static void ShowEquipmentTooltip(EquipmentInfo _info, ItemActionType _left, ItemActionType _middle, ItemActionType _right, GameObject _trigger)
    {
        ShowEquipmentTooltip(_info, _left, _middle, _right, ItemActionType.None, ItemActionType.None, _trigger);
    }

    public static void ShowEquipmentTooltip(ItemUI _item, ItemActionType _left, ItemActionType _middle, ItemActionType _right, ItemActionType _other, ItemActionType _compose, GameObject _trigger)
    {
        if (_item != null) ShowEquipmentTooltip(_item.EQInfo, _left, _middle, _right, _other, _compose, _trigger);
    }

    static void ShowEquipmentTooltip(EquipmentInfo _info, ItemActionType _left, ItemActionType _middle, ItemActionType _right, ItemActionType _other, ItemActionType _compose, GameObject _trigger)
    {
        // Closing runs first, so a call with a null item or trigger still removes the old tooltip.
        CloseAllTooltip();
        if (_info == null || _trigger == null) return;
        GameObject prefab = exResources.GetResource(ResourceType.GUI, EQUIPMENT_TOOLTIP) as GameObject;
        if (prefab == null) return;
        UIRoot root = NGUITools.FindInParents<UIRoot>(_trigger);
        GameObject go = Object.Instantiate(prefab) as GameObject;
        // Without a UIRoot above the trigger, the trigger's own parent is used.
        go.transform.parent = root != null ? root.transform : _trigger.transform.parent;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        curTooltip = go.GetComponent<EquipmentTooltip>();
        if (curTooltip == null)
        {
            // A prefab lacking EquipmentTooltip is discarded, leaving no tooltip open.
            Object.Destroy(go);
            return;
        }
        curInfo = _info;
        curActions[0] = _left;
        curActions[1] = _middle;
        curActions[2] = _right;
        // The fourth slot takes _other when it is set, and _compose otherwise.
        curActions[3] = _other != ItemActionType.None ? _other : _compose;
        // 仓库页上只留左键：背包物品存入仓库，仓库物品取出
        bool warehouse = GameCenter.inventoryMng.isWarehouseWnd;
        GameObject[] buttons = { curTooltip.leftButton, curTooltip.middleButton, curTooltip.rightButton, curTooltip.theFivethBtn };
        for (int i = 0; i < buttons.Length; i++)
        {
            if (buttons[i] == null) continue;
            // On the warehouse page only index 0 (left) is shown; elsewhere a button shows only
            // when its action is not None.
            buttons[i].SetActive(warehouse ? i == 0 : curActions[i] != ItemActionType.None);
            // The loop index is copied so each click handler keeps its own slot rather than the
            // final value of i.
            int index = i;
            // The action is read from curActions when the button is clicked, not when it is bound.
            UIEventListener.Get(buttons[i]).onClick = x => OnClick(info => OnClickAction(curActions[index], info));
        }
        // This runs after the loop so it replaces the left button's normal handler.
        if (warehouse && curTooltip.leftButton != null) UIEventListener.Get(curTooltip.leftButton).onClick = x => OnClick(OnClickWarehouse);
        // 捐献键由 ItemUI.SetGuildOptionPanel 在公会仓库的捐献页打开
        if (curTooltip.donate != null)
        {
            curTooltip.donate.SetActive(false);
            UIEventListener.Get(curTooltip.donate).onClick = x => OnClick(info => GameCenter.guildMng.C2S_AskGiveEquipe((ulong)info.InstanceID));
        }
        // 公会仓库里的物品可以取出
        if (curTooltip.takeGuildBox != null)
        {
            // Shown only for items with a guild box ID.
            curTooltip.takeGuildBox.SetActive(_info.GuildBoxID != 0);
            UIEventListener.Get(curTooltip.takeGuildBox).onClick = x => OnClick(info => GameCenter.guildMng.C2S_AskTakeEquipe(info.GuildBoxID));
        }
    }

    /// <summary>
    /// 关闭提示框
    /// </summary>
    public static void CloseAllTooltip()
    {
        // 先隐藏：销毁要到帧末，ItemUI 随后找的是新开的提示框
        if (curTooltip != null)
        {
            curTooltip.gameObject.SetActive(false);
            Object.Destroy(curTooltip.gameObject);
        }
        curTooltip = null;
        curInfo = null;
    }

    /// <summary>
    /// 点按钮：关闭提示框，再对它的物品做操作
    /// </summary>
    static void OnClick(System.Action<EquipmentInfo> _act)
    {
        // The item is saved before CloseAllTooltip nulls curInfo, so the action still receives it.
        EquipmentInfo info = curInfo;
        CloseAllTooltip();
        if (info != null) _act(info);
    }

    /// <summary>
    /// 按钮操作：使用、出售、卸下、魔能石发给服务器；强化、镶嵌、上架、合成打开对应界面；寻路只关闭提示框
    /// </summary>
    static void OnClickAction(ItemActionType _action, EquipmentInfo info)
    {
        switch (_action)
        {
            case ItemActionType.TryToUse:
                // Bag expansion cards are handled first, and other items fall back to the normal
                // use path when that call returns false.
                if (!GameCenter.inventoryMng.UseBagCardAddBag(info)) InventoryUtility.TryToUse(info);
                break;
            case ItemActionType.UseBatch: InventoryUtility.TryUseBatch(info); break;
            case ItemActionType.StoreSell: GameCenter.inventoryMng.C2S_SellItem(info); break;
            case ItemActionType.TryTakeOff: GameCenter.inventoryMng.C2S_TakeOff(info.InstanceID); break;
            // 强化的装备由 ItemUI 记在 inventoryMng.CurSelectEquip
            case ItemActionType.StrengEquipment: GameCenter.uIMng.SwitchToUI(GUIType.STRENG, SubGUIType.STRENG); break;
            case ItemActionType.Inlay: GameCenter.uIMng.SwitchToUI(GUIType.STRENG, SubGUIType.GemIntoSubWnd); break;
            case ItemActionType.AuctionHore:
                GameCenter.uIMng.SwitchToUI(GUIType.MARKETWND, SubGUIType.MARKET);
                if (GameCenter.marketMng.OnSelectMarketEvent != null) GameCenter.marketMng.OnSelectMarketEvent(info);
                break;
            case ItemActionType.Compose:
                GameCenter.uIMng.SwitchToUI(GUIType.COMPOUND, SubGUIType.SYNTHESIS);
                if (GameCenter.inventoryMng.OnSelectItem != null) GameCenter.inventoryMng.OnSelectItem(info);
                break;
            case ItemActionType.MagicStone: GameCenter.angelSwordMng.C2S_ReqReplaceDimensity(info.EID, info.InstanceID); break;
        }
    }

    /// <summary>
    /// 仓库页：仓库里的物品取出，背包里的存入
    /// </summary>
    static void OnClickWarehouse(EquipmentInfo info)
    {
        // An item found in the warehouse dictionary is taken out, and anything else is stored.
        if (GameCenter.inventoryMng.WarehouseDictionary.ContainsKey(info.InstanceID)) GameCenter.inventoryMng.C2S_WarehouseTakeout(info.InstanceID);
        else GameCenter.inventoryMng.C2S_WarehouseTakeIn(info.InstanceID);
    }
}
