/*
 * A null-tolerant activation helper: it calls SetActive only when activeSelf differs, skipping
 * redundant calls.
 */
using UnityEngine;

/// <summary>
/// 加载相关的小工具
/// </summary>
public static class LoadUtil
{
    /// <summary>
    /// 只在状态不同时切换激活状态
    /// </summary>
    public static void SetActive(GameObject _obj, bool _active)
    {
        if (_obj != null && _obj.activeSelf != _active)
        {
            _obj.SetActive(_active);
        }
    }
}
