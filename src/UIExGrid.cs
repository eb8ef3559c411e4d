/*
 * Grid whose children are ordered by registered slot number before the NGUI layout runs: AddSolt
 * records the slot, and Reposition sorts the siblings and then calls the base layout.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 按槽位排列的格子：AddSolt 登记子物体的槽位序号，子物体按序号排列；
/// gridFilter 不通过的子物体排到最后(不占前面的位置)。
/// </summary>
public class UIExGrid : UIGrid
{
    public System.Func<GameObject, bool> gridFilter;
    protected SortedDictionary<int, Transform> slots = new SortedDictionary<int, Transform>();

    public void AddSolt(Transform _item, int _index)
    {
        // A second item for the same slot replaces the first; repositionNow asks the grid to lay
        // out again.
        slots[_index] = _item;
        repositionNow = true;
    }

    public override void Reposition()
    {
        SortSlots();
        base.Reposition();
    }

    protected void SortSlots()
    {
        List<Transform> rest = new List<Transform>();
        int order = 0;
        foreach (Transform item in slots.Values)
        {
            // Destroyed items and items moved under another parent are skipped.
            if (item == null || item.parent != transform)
            {
                continue;
            }
            if (gridFilter == null || gridFilter(item.gameObject))
            {
                item.SetSiblingIndex(order++);
            }
            else
            {
                rest.Add(item);
            }
        }
        for (int i = 0; i < rest.Count; i++)
        {
            rest[i].SetAsLastSibling();
        }
    }
}
