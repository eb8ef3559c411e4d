/*
 * Helper for placing a prefab instance under a UI parent.
 */
using UnityEngine;

/// <summary> 界面工具 </summary>
public static class UIUtil
{
    /// <summary> 在 _parent 下实例化 _prefab，重置本地坐标、缩放并使用父物体的层 </summary>
    public static GameObject CreateGameObject(GameObject _parent, GameObject _prefab)
    {
        GameObject go = Object.Instantiate(_prefab) as GameObject;
        // With a null parent, the instance is returned at the scene root without the resets below.
        if (go != null && _parent != null)
        {
            go.transform.parent = _parent.transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localRotation = Quaternion.identity;
            go.transform.localScale = Vector3.one;
            // Only the root's layer changes; the children keep theirs.
            go.layer = _parent.layer;
        }
        return go;
    }
}
