using UnityEngine;

/// <summary>
/// 界面基类。UIMng 通过 OpenUI/CloseUI 打开关闭窗口：打开时先显示对象、绑定事件(HandEvent(true))、
/// 再调用 OnOpen；关闭时解绑事件、调用 OnClose、隐藏对象。子窗口(subWndArray)按 SubGUIType 切换。
/// </summary>
public class GUIBase : MonoBehaviour
{
    /// <summary> 窗口类型，由 UIMng 生成窗口时填写；TryClose 用它让 UIMng 关闭本窗口 </summary>
    public GUIType guiType = GUIType.NONE;
    /// <summary> 窗口所在层 </summary>
    public GUIZLayer layer = GUIZLayer.NORMALWINDOW;
    /// <summary> 打开时是否与其他互斥窗口互斥(关闭它们) </summary>
    public bool mutualExclusion = false;
    /// <summary> 切换场景时不销毁 </summary>
    public bool uiDontDestroy = false;
    /// <summary> 打开时需要关闭主相机(全屏背景窗口) </summary>
    public bool needCloaseMainCamera = false;
    /// <summary> 子窗口，按各自的 type 切换 </summary>
    public SubWnd[] subWndArray = new SubWnd[0];
    /// <summary> 打开时默认显示的子窗口(界面文件可以设置) </summary>
    [SerializeField]
    protected SubGUIType initSubGUIType = SubGUIType.NONE;
    /// <summary> 当前显示的子窗口 </summary>
    protected SubGUIType curSubGUIType = SubGUIType.NONE;
    /// <summary> 本次打开指定的子窗口(NONE 则用 initSubGUIType) </summary>
    protected SubGUIType openSubGUIType = SubGUIType.NONE;
    protected bool isOpen = false;

    public GUIZLayer Layer
    {
        get { return layer; }
        set { layer = value; }
    }

    public SubGUIType InitSubGUIType
    {
        get { return initSubGUIType; }
        set { initSubGUIType = value; }
    }

    public bool IsOpen
    {
        get { return isOpen; }
    }

    /// <summary>
    /// 打开窗口；_subType 不为 NONE 时打开该子窗口。已打开时只切换子窗口。
    /// </summary>
    public virtual void OpenUI(SubGUIType _subType = SubGUIType.NONE)
    {
        openSubGUIType = _subType;
        if (isOpen)
        {
            if (_subType != SubGUIType.NONE)
            {
                SwitchToSubWnd(_subType);
                InitSubWndState();
            }
            return;
        }
        isOpen = true;
        gameObject.SetActive(true);
        HandEvent(true);
        OnOpen();
    }

    public virtual void CloseUI()
    {
        if (!isOpen)
        {
            gameObject.SetActive(false);
            return;
        }
        isOpen = false;
        HandEvent(false);
        OnClose();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 关闭按钮用：交给 UIMng 关闭(以便它记录窗口状态)，没有类型时直接关闭
    /// </summary>
    public void TryClose(GameObject _obj = null)
    {
        if (guiType != GUIType.NONE && GameCenter.uIMng != null)
        {
            GameCenter.uIMng.HideGUI(guiType);
        }
        else
        {
            CloseUI();
        }
    }

    /// <summary>
    /// 打开后显示指定的子窗口(或 initSubGUIType；都没有时子窗口由窗口自己的页签打开)，再由子类按 curSubGUIType 设置页签
    /// </summary>
    protected virtual void OnOpen()
    {
        SubGUIType open = openSubGUIType != SubGUIType.NONE ? openSubGUIType : initSubGUIType;
        if (open != SubGUIType.NONE) SwitchToSubWnd(open);
        InitSubWndState();
    }

    protected virtual void OnClose()
    {
        for (int i = 0; i < subWndArray.Length; i++)
        {
            if (subWndArray[i] != null)
            {
                subWndArray[i].CloseUI();
            }
        }
    }

    protected virtual void HandEvent(bool _bind)
    {
    }

    /// <summary> 子类按 curSubGUIType 设置页签等 </summary>
    protected virtual void InitSubWndState()
    {
    }

    /// <summary>
    /// 打开 type 为 _type 的子窗口，关闭其他子窗口；NONE 关闭全部。返回当前子窗口类型
    /// </summary>
    public SubGUIType SwitchToSubWnd(SubGUIType _type)
    {
        curSubGUIType = _type;
        for (int i = 0; i < subWndArray.Length; i++)
        {
            if (subWndArray[i] != null && subWndArray[i].type != _type)
            {
                subWndArray[i].CloseUI();
            }
        }
        for (int i = 0; i < subWndArray.Length; i++)
        {
            if (subWndArray[i] != null && subWndArray[i].type == _type && _type != SubGUIType.NONE)
            {
                subWndArray[i].OpenUI();
            }
        }
        return curSubGUIType;
    }

    /// <summary> 窗口销毁时的清理(归还池中物品等) </summary>
    protected virtual void ProcessDestroy()
    {
    }

    void OnDestroy()
    {
        if (isOpen)
        {
            isOpen = false;
            HandEvent(false);
        }
        ProcessDestroy();
    }
}
