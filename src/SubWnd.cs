/*
 * Base for sub-windows. OpenUI and CloseUI keep isOpen in step with the bound events, so
 * HandEvent(true) and HandEvent(false) always come in pairs. Subclasses hook in by overriding
 * HandEvent, OnOpen and OnClose.
 */
using UnityEngine;

/// <summary>
/// 子窗口基类：由所属 GUIBase 按 type 切换，或由窗口直接 OpenUI/CloseUI。
/// 打开时显示对象、绑定事件(HandEvent(true))、调用 OnOpen；关闭时反过来。
/// </summary>
public class SubWnd : MonoBehaviour
{
    /// <summary> 子窗口类型，GUIBase.SwitchToSubWnd 按它查找 </summary>
    public SubGUIType type = SubGUIType.NONE;
    protected bool isOpen = false;

    /// <summary> 已打开时不重复打开 </summary>
    public virtual SubWnd OpenUI()
    {
        if (isOpen)
        {
            return this;
        }
        isOpen = true;
        gameObject.SetActive(true);
        // Events are bound before OnOpen so handlers are live while it runs.
        HandEvent(true);
        OnOpen();
        return this;
    }

    public virtual SubWnd CloseUI()
    {
        if (isOpen)
        {
            isOpen = false;
            HandEvent(false);
            OnClose();
        }
        // Deactivation happens even when already closed, but unbinding and OnClose only run once
        // per open.
        gameObject.SetActive(false);
        return this;
    }

    protected virtual void OnOpen()
    {
    }

    protected virtual void OnClose()
    {
    }

    protected virtual void HandEvent(bool _bind)
    {
    }
}
