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
        List<T> list = new List<T>();
        if (_obj != null)
        {
            list.AddRange(_obj.GetComponentsInChildren<T>(_includeInactive));
        }
        return list;
    }
}
