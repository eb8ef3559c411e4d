// Stand-in for the NGUI toolkit: the helpers NGUITools, NGUIMath and NGUIDebug.
using UnityEngine;

public static class NGUITools
{
    public static float soundVolume = 1;

    // Gives the object a box collider so the UI camera can hit it.
    public static void AddWidgetCollider(GameObject go)
    {
        if (go == null) return;
        BoxCollider box = go.GetComponent<BoxCollider>();
        if (box == null) box = go.AddComponent<BoxCollider>();
        UIWidget w = go.GetComponent<UIWidget>();
        if (w == null) return;
        Vector2 p = w.pivotOffset;
        box.center = new Vector3((0.5f - p.x) * w.width, (0.5f - p.y) * w.height, 0);
        box.size = new Vector3(w.width, w.height, 0);
    }

    // The component of type T on the object or the nearest of its parents.
    public static T FindInParents<T>(GameObject go) where T : Component
    {
        return go == null ? null : FindInParents<T>(go.transform);
    }

    public static T FindInParents<T>(Transform t) where T : Component
    {
        for (; t != null; t = t.parent)
        {
            T c = t.GetComponent<T>();
            if (c != null) return c;
        }
        return null;
    }

    // Destroys the object; a GameObject leaves its parent at once.
    public static void Destroy(Object obj)
    {
        if (obj == null) return;
        GameObject go = obj as GameObject;
        if (go != null) go.transform.parent = null;
        Object.Destroy(obj);
    }

    public static void DestroyChildren(Transform t)
    {
        while (t.childCount > 0) Destroy(t.GetChild(0).gameObject);
    }
}

public static class NGUIMath
{
    // The box around the active widgets under t (t included), in t's own space.
    public static Bounds CalculateRelativeWidgetBounds(Transform t)
    {
        bool any = false;
        Bounds b = new Bounds(Vector3.zero, Vector3.zero);
        foreach (UIWidget w in t.GetComponentsInChildren<UIWidget>())
        {
            if (!w.enabled) continue;
            Vector2 p = w.pivotOffset;
            for (int i = 0; i < 4; i++)
            {
                Vector3 c = new Vector3(((i & 1) - p.x) * w.width, ((i >> 1) - p.y) * w.height, 0);
                c = t.InverseTransformPoint(w.transform.TransformPoint(c));
                if (any) b.Encapsulate(c); else b = new Bounds(c, Vector3.zero);
                any = true;
            }
        }
        return b;
    }
}

public static class NGUIDebug
{
    public static void Log(params object[] objs) { Debug.Log(string.Join(", ", objs)); }
}
