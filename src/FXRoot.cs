using UnityEngine;

/// <summary>
/// 特效根节点,统计当前激活的特效数量
/// </summary>
public class FXRoot : MonoBehaviour
{
    /// <summary>
    /// 当前激活的特效数
    /// </summary>
    public static int CurFxCount = 0;

    void OnEnable()
    {
        CurFxCount++;
    }

    void OnDisable()
    {
        CurFxCount--;
    }
}
