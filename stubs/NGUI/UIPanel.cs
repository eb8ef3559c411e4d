// Stand-in for the NGUI toolkit: panels and layout (UIDrawCall, UIPanel, UIRoot, UIScrollView, SpringPanel,
// UICenterOnChild, UIGrid, UITable). Panels keep their clip values; grids and tables place their active children.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIDrawCall
{
    public enum Clipping { None, SoftClip, ConstrainButDontClip }
}

public class UIPanel : UIRect
{
    public delegate void OnClippingMoved(UIPanel panel);

    [NonSerialized] public OnClippingMoved onClipMove;
    public UIDrawCall.Clipping clipping = UIDrawCall.Clipping.None;
    [SerializeField] float mAlpha = 1;
    [SerializeField] Vector2 mClipOffset;
    [SerializeField] Vector4 mClipRange = new Vector4(0, 0, 300, 200);

    public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }

    // How far the clip area has been scrolled from clipRange.
    public Vector2 clipOffset
    {
        get { return mClipOffset; }
        set { if (value == mClipOffset) return; mClipOffset = value; if (onClipMove != null) onClipMove(this); }
    }

    // The clip area: centre (x, y) and size (z, w).
    public Vector4 clipRange { get { return mClipRange; } set { mClipRange = value; } }
    public Vector4 baseClipRegion { get { return mClipRange; } set { mClipRange = value; } }

    public bool hasClipping { get { return clipping == UIDrawCall.Clipping.SoftClip; } }

    // The visible area in the panel's space, centre and size; the screen when it does not clip.
    public Vector4 finalClipRegion
    {
        get
        {
            if (clipping == UIDrawCall.Clipping.None) return new Vector4(0, 0, Screen.width, Screen.height);
            return new Vector4(mClipRange.x + mClipOffset.x, mClipRange.y + mClipOffset.y, mClipRange.z, mClipRange.w);
        }
    }

    public Vector2 GetViewSize()
    {
        Vector4 r = finalClipRegion;
        return new Vector2(r.z, r.w);
    }

    // How far an area (min, max) must move to lie inside the visible area, or to cover it when larger.
    public Vector3 CalculateConstrainOffset(Vector2 min, Vector2 max)
    {
        Vector4 r = finalClipRegion;
        return new Vector3(Constrain(min.x, max.x, r.x - r.z / 2, r.x + r.z / 2), Constrain(min.y, max.y, r.y - r.w / 2, r.y + r.w / 2), 0);
    }

    static float Constrain(float min, float max, float areaMin, float areaMax)
    {
        bool larger = max - min > areaMax - areaMin;
        if (larger ? min > areaMin : min < areaMin) return areaMin - min;
        if (larger ? max < areaMax : max > areaMax) return areaMax - max;
        return 0;
    }

    // Scrolls: the panel moves one way and its clip area the other, so the content stays in place.
    internal void Scroll(Vector2 delta)
    {
        transform.localPosition -= (Vector3)delta;
        clipOffset += delta;
    }
}

public class UIRoot : MonoBehaviour
{
    public int manualHeight = 720;
}

public class UIScrollView : MonoBehaviour
{
    public enum Movement { Horizontal, Vertical, Unrestricted }
    public delegate void OnDragNotification();

    public Movement movement = Movement.Unrestricted;
    [NonSerialized] public OnDragNotification onDragFinished;

    public UIPanel panel { get { return GetComponent<UIPanel>(); } }

    // The widgets under the view, in the panel's space.
    public Bounds bounds { get { return NGUIMath.CalculateRelativeWidgetBounds(transform); } }

    public bool shouldMoveVertically
    {
        get { return movement != Movement.Horizontal && panel != null && bounds.size.y > panel.GetViewSize().y; }
    }

    public void ResetPosition() { SetDragAmount(0, 0, false); }

    // Scrolls so that the view shows the content at (x, y): 0 is the left or top end, 1 the right or bottom end.
    public void SetDragAmount(float x, float y, bool updateScrollbars)
    {
        UIPanel p = panel;
        if (p == null) return;
        Bounds b = bounds;
        Vector4 r = p.finalClipRegion;
        float cx = b.min.x + (b.size.x - r.z) * x + r.z / 2, cy = b.max.y - (b.size.y - r.w) * y - r.w / 2;
        Vector2 d = new Vector2(movement == Movement.Vertical ? 0 : cx - r.x, movement == Movement.Horizontal ? 0 : cy - r.y);
        if (d != Vector2.zero) p.Scroll(d);
    }
}

// Moves a panel to target over the frames, scrolling its clip area with it.
public class SpringPanel : MonoBehaviour
{
    public Vector3 target = Vector3.zero;
    public float strength = 10;

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null) sp = go.AddComponent<SpringPanel>();
        sp.target = pos;
        sp.strength = strength;
        sp.enabled = true;
        return sp;
    }

    void Update()
    {
        Vector3 now = transform.localPosition;
        Vector3 next = Vector3.Lerp(now, target, strength * Time.deltaTime);
        if ((next - target).magnitude < 0.01f) { next = target; enabled = false; }
        UIPanel p = GetComponent<UIPanel>();
        if (p != null) p.Scroll(now - next);
        else transform.localPosition = next;
    }
}

public class UICenterOnChild : MonoBehaviour
{
    // The active child nearest to the centre of the panel's visible area.
    public GameObject centeredObject
    {
        get
        {
            UIPanel p = NGUITools.FindInParents<UIPanel>(gameObject);
            Vector4 r = p == null ? Vector4.zero : p.finalClipRegion;
            Vector3 c = p == null ? transform.position : p.transform.TransformPoint(new Vector3(r.x, r.y, 0));
            GameObject best = null;
            float dist = float.MaxValue;
            foreach (Transform t in transform)
            {
                float d = (t.position - c).sqrMagnitude;
                if (t.gameObject.activeSelf && d < dist) { dist = d; best = t.gameObject; }
            }
            return best;
        }
    }
}

// Places its active children in rows of maxPerLine (0: one row) cells, left to right and top down.
public class UIGrid : MonoBehaviour
{
    public enum Arrangement { Horizontal, Vertical }

    public Arrangement arrangement = Arrangement.Horizontal;
    public float cellWidth = 200, cellHeight = 200;
    public int maxPerLine;
    public bool repositionNow;
    [NonSerialized] public Comparison<Transform> onCustomSort;

    public List<Transform> GetChildList()
    {
        List<Transform> list = new List<Transform>();
        foreach (Transform t in transform) if (t.gameObject.activeSelf) list.Add(t);
        if (onCustomSort != null) list = list.OrderBy(t => t, Comparer<Transform>.Create(onCustomSort)).ToList();
        return list;
    }

    public void AddChild(Transform t)
    {
        t.parent = transform;
        Reposition();
    }

    public virtual void Reposition()
    {
        repositionNow = false;
        List<Transform> list = GetChildList();
        for (int i = 0; i < list.Count; i++)
        {
            int a = maxPerLine > 0 ? i % maxPerLine : i, b = maxPerLine > 0 ? i / maxPerLine : 0;
            if (arrangement == Arrangement.Vertical) { int s = a; a = b; b = s; }
            list[i].localPosition = new Vector3(a * cellWidth, -b * cellHeight, list[i].localPosition.z);
        }
    }

    void Start() { Reposition(); }
    void Update() { if (repositionNow) Reposition(); }
}

// Places its active children in a table of columns (0: one row), each cell as large as the widgets of the child.
public class UITable : MonoBehaviour
{
    public int columns;
    public Vector2 padding = Vector2.zero;
    public bool repositionNow;

    public void Reposition()
    {
        repositionNow = false;
        List<Transform> list = new List<Transform>();
        foreach (Transform t in transform) if (t.gameObject.activeSelf) list.Add(t);
        int cols = columns > 0 ? columns : Math.Max(list.Count, 1);
        Bounds[] b = list.Select(t => NGUIMath.CalculateRelativeWidgetBounds(t)).ToArray();
        float[] w = new float[cols], h = new float[(list.Count + cols - 1) / cols];
        for (int i = 0; i < list.Count; i++)
        {
            w[i % cols] = Math.Max(w[i % cols], b[i].size.x + padding.x * 2);
            h[i / cols] = Math.Max(h[i / cols], b[i].size.y + padding.y * 2);
        }
        for (int i = 0; i < list.Count; i++)
        {
            float x = w.Take(i % cols).Sum() + padding.x - b[i].min.x, y = -h.Take(i / cols).Sum() - padding.y - b[i].max.y;
            list[i].localPosition = new Vector3(x, y, list[i].localPosition.z);
        }
    }

    void Start() { Reposition(); }
    void Update() { if (repositionNow) Reposition(); }
}
