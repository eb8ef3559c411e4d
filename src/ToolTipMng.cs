using UnityEngine;

/// <summary>
/// 物品提示框：点物品时在它所在的界面上弹出，带操作按钮(左、中、右、第四个；没有第四个时合成占它的位置)；
/// 同时只有一个，切界面或退出时全部关闭
/// </summary>
public static class ToolTipMng
{
    const string EQUIPMENT_TOOLTIP = "Tooltip/Equipment_tooltip";

    static EquipmentTooltip curTooltip;
    static EquipmentInfo curInfo;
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
        CloseAllTooltip();
        if (_info == null || _trigger == null) return;
        GameObject prefab = exResources.GetResource(ResourceType.GUI, EQUIPMENT_TOOLTIP) as GameObject;
        if (prefab == null) return;
        UIRoot root = NGUITools.FindInParents<UIRoot>(_trigger);
        GameObject go = Object.Instantiate(prefab) as GameObject;
        go.transform.parent = root != null ? root.transform : _trigger.transform.parent;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        curTooltip = go.GetComponent<EquipmentTooltip>();
        if (curTooltip == null)
        {
            Object.Destroy(go);
            return;
        }
        curInfo = _info;
        curActions[0] = _left;
        curActions[1] = _middle;
        curActions[2] = _right;
        curActions[3] = _other != ItemActionType.None ? _other : _compose;
        GameObject[] buttons = { curTooltip.leftButton, curTooltip.middleButton, curTooltip.rightButton, curTooltip.theFivethBtn };
        for (int i = 0; i < buttons.Length; i++)
        {
            if (buttons[i] == null) continue;
            buttons[i].SetActive(curActions[i] != ItemActionType.None);
            int index = i;
            UIEventListener.Get(buttons[i]).onClick = x => OnClickAction(curActions[index]);
        }
        if (curTooltip.donate != null) curTooltip.donate.SetActive(false);
        if (curTooltip.takeGuildBox != null) curTooltip.takeGuildBox.SetActive(false);
    }

    /// <summary>
    /// 关闭提示框
    /// </summary>
    public static void CloseAllTooltip()
    {
        if (curTooltip != null) Object.Destroy(curTooltip.gameObject);
        curTooltip = null;
        curInfo = null;
    }

    /// <summary>
    /// 按钮操作：使用、卸下发给背包；其余只关闭提示框
    /// </summary>
    static void OnClickAction(ItemActionType _action)
    {
        EquipmentInfo info = curInfo;
        CloseAllTooltip();
        if (info == null) return;
        switch (_action)
        {
            case ItemActionType.TryToUse: InventoryUtility.TryToUse(info); break;
            case ItemActionType.TryTakeOff: GameCenter.inventoryMng.C2S_TakeOff(info.InstanceID); break;
        }
    }
}
