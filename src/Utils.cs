using UnityEngine;

/// <summary>
/// 通用工具
/// </summary>
public static class Utils
{
    /// <summary>
    /// 关闭大界面后释放不再使用的资源
    /// </summary>
    public static void TryUnloadAssets()
    {
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }
}
