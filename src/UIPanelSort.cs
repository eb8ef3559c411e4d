/*
 * Adds a public list of UICustomClipBase renderers to UIPanel.
 */
using System.Collections.Generic;

/// <summary>
/// 记录面板内自定义裁剪渲染器(UICustomClipBase 启用时登记、停用时移除)的面板，用于给它们分配渲染队列。
/// </summary>
public class UIPanelSort : UIPanel
{
    public List<UICustomClipBase> renderQueueUtils = new List<UICustomClipBase>();
}
