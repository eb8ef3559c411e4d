/*
 * Looks up the layer index of each of five fixed layer names through LayerMask.NameToLayer, in
 * array order.
 */
using UnityEngine;

/// <summary>
/// 层级管理:启动时按固定顺序登记游戏用到的层,使各层编号在整个运行期间不变
/// </summary>
public static class LayerMng
{
    static readonly string[] layerNames = { "Monster", "Pet", "NGUI3D", "Preview", "CGPlayer" };

    public static void Init()
    {
        for (int i = 0; i < layerNames.Length; i++)
        {
            LayerMask.NameToLayer(layerNames[i]);
        }
    }
}
