/*
 * Wrappers around Unity's child-component lookups that accept a null object, plus a recursive
 * layer setter for a whole hierarchy.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 引擎接口的扩展
/// </summary>
public static class UnityEngineExtends
{
    /// <summary>
    /// 取物体及其子物体上的全部 T 组件(_includeInactive 为真时含未激活的)
    /// </summary>
    public static List<T> GetComponentsInChildrenFast<T>(this GameObject _obj, bool _includeInactive = false) where T : Component
    {
        // A new list on each call, empty when the object is null.
        List<T> list = new List<T>();
        if (_obj != null)
        {
            list.AddRange(_obj.GetComponentsInChildren<T>(_includeInactive));
        }
        return list;
    }

    /// <summary>
    /// 取物体及其子物体上的第一个 T 组件(_includeInactive 为真时含未激活的)
    /// </summary>
    public static T GetComponentInChildrenFast<T>(this GameObject _obj, bool _includeInactive = false) where T : Component
    {
        // Returns null for a null object instead of calling into it.
        return _obj == null ? null : _obj.GetComponentInChildren<T>(_includeInactive);
    }

    /// <summary>
    /// 把物体及其全部子物体设到层 _layer
    /// </summary>
    public static void SetMaskLayer(this GameObject _obj, int _layer)
    {
        if (_obj == null) return;
        _obj.layer = _layer;
        foreach (Transform child in _obj.transform)
        {
            // Recurses depth first, so every descendant, active or not, gets the layer.
            child.gameObject.SetMaskLayer(_layer);
        }
    }
}
