/*
 * Keeps a list of items and shows those passing the current filter in pooled ItemUI cells from
 * GameCenter.spawner, growing or shrinking the cell set on each Show. Every RefreshItems overload
 * ends in the list form, which copies the items and redraws; changing CurFilterType also redraws.
 * In recycle mode, SetRecycle, CleanRecycle and SetForbidden work on the inventory manager's
 * shared recycle dictionary and the cells' toggles, and OnDestroy returns every cell to the pool.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 物品格子容器(背包、仓库、奖励列表)：格子数取 MaxGridCount 与物品数的较大者，空格显示为空；
/// 背包按 CurFilterType 筛选。回收模式下点击物品即选入回收列表。
/// </summary>
public class ItemUIContainer : MonoBehaviour
{
    public enum FilterType
    {
        ALL,
        Equip,
        Consumables,
        Material,
    }

    public UIExGrid grid;
    public GameObject tooltipTrigger;
    public int MaxGridCount;
    /// <summary> 格子序号 → 格子 </summary>
    public Dictionary<int, ItemUI> girdDic = new Dictionary<int, ItemUI>();
    protected List<EquipmentInfo> curInfos = new List<EquipmentInfo>();
    protected FilterType curFilterType = FilterType.ALL;
    protected BagFunType curBagType = BagFunType.Normal;
    protected ItemUI selectItemUI;

    public FilterType CurFilterType
    {
        get { return curFilterType; }
        set
        {
            curFilterType = value;
            // Setting the filter redraws at once, even when the value is unchanged.
            Show();
        }
    }

    public BagFunType CurBagType
    {
        get { return curBagType; }
    }

    /// <summary> 最后点击的格子 </summary>
    public ItemUI SelectItemUI
    {
        get { return selectItemUI; }
    }

    /// <summary> 背包、仓库：按物品位置排列 </summary>
    public void RefreshItems(Dictionary<int, EquipmentInfo> _dic)
    {
        List<EquipmentInfo> list = new List<EquipmentInfo>(_dic.Values);
        // Sorting by Postion puts cells in inventory slot order, whatever order the dictionary
        // returns.
        list.Sort((a, b) => a.Postion.CompareTo(b.Postion));
        RefreshItems(list);
    }

    public void RefreshItems(List<EquipmentInfo> _list)
    {
        // Copying lets the caller change its list later without affecting what is shown.
        curInfos = new List<EquipmentInfo>(_list);
        Show();
    }

    /// <summary> _maxPerLine 每行格子数，_count 格子数 </summary>
    public void RefreshItems(List<EquipmentInfo> _list, int _maxPerLine, int _count)
    {
        if (Grid != null)
        {
            Grid.maxPerLine = _maxPerLine;
        }
        // MaxGridCount acts as the minimum cell count; more matching items still get more cells.
        MaxGridCount = _count;
        RefreshItems(_list);
    }

    /// <summary> 奖励列表(物品id与数量)，按预览物品显示 </summary>
    public void RefreshItems(List<ItemValue> _list, int _maxPerLine, int _count)
    {
        // Each entry becomes a preview EquipmentInfo built from its eid and count.
        RefreshItems(_list.ConvertAll(x => new EquipmentInfo(x.eid, x.count, EquipmentBelongTo.PREVIEW)), _maxPerLine, _count);
    }

    protected UIExGrid Grid
    {
        get
        {
            if (grid == null)
            {
                grid = GetComponent<UIExGrid>();
            }
            return grid;
        }
    }

    protected bool Match(EquipmentInfo _info)
    {
        switch (curFilterType)
        {
            case FilterType.Equip: return _info.IsEquipment;
            case FilterType.Consumables: return _info.Family == EquipmentFamily.CONSUMABLES || _info.Family == EquipmentFamily.POTION;
            case FilterType.Material: return _info.Family == EquipmentFamily.MATERIAL;
        }
        return true;
    }

    protected void Show()
    {
        List<EquipmentInfo> list = curInfos.FindAll(Match);
        // e.g. MaxGridCount 20 with 25 matches gives 25 cells; with 10 matches it gives 20 cells,
        // the last 10 with no item.
        int count = Mathf.Max(MaxGridCount, list.Count);
        for (int i = 0; i < count; i++)
        {
            ItemUI item;
            // A missing or destroyed cell is spawned again at this index.
            if (!girdDic.TryGetValue(i, out item) || item == null)
            {
                item = GameCenter.spawner.SpawnItemUI(Grid, i, tooltipTrigger);
                item.OnSelectEvent = OnSelectItem;
                girdDic[i] = item;
            }
            item.isrecycle = curBagType == BagFunType.Recycle;
            // Cells past the last match receive null.
            item.FillInfo(i < list.Count ? list[i] : null);
        }
        // Cells left over from a larger earlier count go back to the pool; the loop stops at the
        // first missing key.
        for (int i = count; girdDic.ContainsKey(i); i++)
        {
            GameCenter.spawner.DespawnItemUI(girdDic[i]);
            girdDic.Remove(i);
        }
        if (Grid != null)
        {
            // Asks the grid to lay out its children again after cells were added, removed or
            // refilled.
            Grid.repositionNow = true;
        }
    }

    protected void OnSelectItem(ItemUI _item)
    {
        selectItemUI = _item;
    }

    /// <summary> 切换背包模式；离开回收模式时取消选中并解除禁用 </summary>
    public void ToBagMode(BagFunType _type)
    {
        curBagType = _type;
        foreach (ItemUI item in girdDic.Values)
        {
            item.isrecycle = _type == BagFunType.Recycle;
        }
        if (_type != BagFunType.Recycle)
        {
            // CleanRecycle only clears toggles; it does not empty the manager's recycle
            // dictionary.
            CleanRecycle();
            SetForbidden(false);
        }
    }

    /// <summary> 一键选择：把可回收、品质 4 以下(4 以上要确认)的物品选入回收列表，最多 10 个 </summary>
    public void SetRecycle()
    {
        Dictionary<int, EquipmentInfo> recycle = GameCenter.inventoryMng.recycleDictionary;
        foreach (ItemUI item in girdDic.Values)
        {
            EquipmentInfo info = item.EQInfo;
            // The cap counts entries already in the dictionary, so with 8 selected only 2 more are
            // added.
            if (recycle.Count >= 10)
            {
                break;
            }
            // Items already in the dictionary are skipped, so repeated calls add nothing twice.
            if (info != null && info.RecycleType == GoodsRecycleType.YES && info.Quality < 4 && !recycle.ContainsKey(info.InstanceID))
            {
                recycle[info.InstanceID] = info;
                if (item.CurUIToggle != null)
                {
                    item.CurUIToggle.value = true;
                }
            }
        }
        // Listeners are told once after the loop, even when nothing was added.
        if (GameCenter.inventoryMng.OnSelectRecycle != null)
        {
            GameCenter.inventoryMng.OnSelectRecycle();
        }
    }

    /// <summary> 取消全部格子的选中 </summary>
    public void CleanRecycle()
    {
        foreach (ItemUI item in girdDic.Values)
        {
            if (item.CurUIToggle != null)
            {
                item.CurUIToggle.value = false;
            }
        }
    }

    /// <summary> 禁止选择回收列表以外的物品 </summary>
    public void SetForbidden(bool _forbid)
    {
        foreach (ItemUI item in girdDic.Values)
        {
            if (item.EQInfo != null)
            {
                // An item stays usable when forbidding is off or when it is already in the recycle
                // dictionary.
                item.Forbidden(_forbid && !GameCenter.inventoryMng.recycleDictionary.ContainsKey(item.EQInfo.InstanceID));
            }
        }
    }

    void OnDestroy()
    {
        if (GameCenter.spawner == null)
        {
            return;
        }
        foreach (ItemUI item in girdDic.Values)
        {
            GameCenter.spawner.DespawnItemUI(item);
        }
        girdDic.Clear();
    }
}
