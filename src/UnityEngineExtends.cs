using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 引擎接口的扩展
/// </summary>
public static class UnityEngineExtends
{
    /// <summary>
    /// 取物体及其子物体(含未激活的)上的全部 T 组件
    /// </summary>
    public static List<T> GetComponentsInChildrenFast<T>(GameObject _obj) where T : Component
    {
        List<T> list = new List<T>();
        if (_obj != null)
        {
            list.AddRange(_obj.GetComponentsInChildren<T>(true));
        }
        return list;
    }
}
