/*
 * Pools PropUpUI rows under the grid. Each fill call asks GetRow for one row per list entry,
 * reusing or creating it. HideFrom then deactivates the leftover rows and asks the grid to lay out
 * again. Rows are never destroyed, so the pool grows to the longest list shown.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 属性提升列表：每个属性一行(由 prefab 复制到 grid 下，多余的行隐藏)。
/// </summary>
public class PropUpUIContainer : MonoBehaviour
{
    public PropUpUI prefab;
    public UIGrid grid;
    protected List<PropUpUI> rows = new List<PropUpUI>();

    /// <summary> _slot 为装备部位(显示与部位无关) </summary>
    public void AddProperty(List<ProperSinger> _list, int _slot)
    {
        for (int i = 0; i < _list.Count; i++)
        {
            GetRow(i).FillInfo(_list[i]);
        }
        HideFrom(_list.Count);
    }

    public void AddPropertyWithString(List<ProperSinger> _list)
    {
        for (int i = 0; i < _list.Count; i++)
        {
            GetRow(i).FillInfoWithString(_list[i]);
        }
        HideFrom(_list.Count);
    }

    protected PropUpUI GetRow(int _index)
    {
        // Creates rows until the index exists: asking for index 3 on an empty pool makes four
        // rows.
        while (rows.Count <= _index)
        {
            PropUpUI row = Instantiate(prefab) as PropUpUI;
            // Without a grid, rows are parented to this object. Position and scale are reset after
            // reparenting so each copy sits at the origin at unit size.
            row.transform.parent = grid != null ? grid.transform : transform;
            row.transform.localPosition = Vector3.zero;
            row.transform.localScale = Vector3.one;
            rows.Add(row);
        }
        rows[_index].gameObject.SetActive(true);
        return rows[_index];
    }

    protected void HideFrom(int _index)
    {
        // Starts at the list length, so an empty list hides every pooled row.
        for (int i = _index; i < rows.Count; i++)
        {
            rows[i].gameObject.SetActive(false);
        }
        if (grid != null)
        {
            // Asks the grid to lay out its children again, since row visibility may have changed.
            grid.repositionNow = true;
        }
    }
}
