/*
 * Data-only component with two references and no behaviour of its own.
 */
using UnityEngine;

/// <summary>
/// 挂在特效上：记录特效所在的面板和应显示在其前面的控件，用于特效与界面的前后排序。
/// </summary>
public class UISortBehavior : MonoBehaviour
{
    public UIPanelEx panel;
    public UIWidget widgetInFrontOfMe;
}
