/*
 * Recycles a fixed set of child items in a scrolling list. SortBasedOnScrollMovement fills the
 * child list and lays the items out evenly, and WrapContent, run every frame, moves items that
 * drift too far from the panel center to the other end.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 循环列表：子物体按 itemSize 等距排列，滚动时把移出面板一侧过远的子物体挪到另一侧。
/// </summary>
public class UIBetterWrapContent : MonoBehaviour
{
    public int itemSize = 100;
    public bool horizontal = true;
    protected List<Transform> children = new List<Transform>();
    protected UIPanel panel;

    /// <summary> 按当前滚动方向上的位置排序子物体，再等距排列 </summary>
    public void SortBasedOnScrollMovement()
    {
        children.Clear();
        for (int i = 0; i < transform.childCount; i++)
        {
            children.Add(transform.GetChild(i));
        }
        if (horizontal)
        {
            children.Sort((a, b) => a.localPosition.x.CompareTo(b.localPosition.x));
        }
        else
        {
            // Vertical lists sort by descending y, so the top item comes first, is placed at 0,
            // and the rest go downward.
            children.Sort((a, b) => b.localPosition.y.CompareTo(a.localPosition.y));
        }
        for (int i = 0; i < children.Count; i++)
        {
            children[i].localPosition = horizontal ? new Vector3(i * itemSize, 0f, 0f) : new Vector3(0f, -i * itemSize, 0f);
        }
    }

    /// <summary> 把离面板中心超过半个列表长度的子物体移到另一端 </summary>
    public void WrapContent()
    {
        if (panel == null)
        {
            panel = NGUITools.FindInParents<UIPanel>(transform);
        }
        // Nothing wraps until SortBasedOnScrollMovement has filled the child list.
        if (panel == null || children.Count == 0)
        {
            return;
        }
        float extents = itemSize * children.Count * 0.5f;
        Vector4 clip = panel.finalClipRegion;
        // The panel's clip center, expressed in this object's local space along the scroll axis.
        float center = horizontal ? clip.x - transform.localPosition.x : clip.y - transform.localPosition.y;
        for (int i = 0; i < children.Count; i++)
        {
            Vector3 pos = children[i].localPosition;
            float distance = (horizontal ? pos.x : pos.y) - center;
            // With itemSize 100 and 6 children, extents is 300: a child 350 behind the center
            // moves 600 forward, ending 250 ahead of it.
            float move = distance < -extents ? extents * 2f : (distance > extents ? -extents * 2f : 0f);
            if (move != 0f)
            {
                if (horizontal) pos.x += move; else pos.y += move;
                children[i].localPosition = pos;
            }
        }
    }

    void Update()
    {
        WrapContent();
    }
}
