/*
 * Creates, caches and switches the game's windows. GenGUI loads each GUIType once and opens or
 * closes it together with the other GUIBase frames on its root. SwitchToUI first closes other
 * mutually exclusive windows and records the main window, and HideGUI closes one window and may
 * reopen the window it returns to. All of these share guiDic and returnDic, and ReleaseGUI and
 * Tick destroy windows and drop their entries.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 界面管理(挂在场景根物体上, GameCenter.uIMng)。
/// 窗口的界面文件按类型名放在 Resources/UI/ 下(Resources.Load("UI/" + GUIType 名))，生成后挂在本物体的子物体 UIRoot 下，
/// 物体名即类型名(如 GameCenter/UIRoot/LOGIN)。互斥窗口(mutualExclusion)同时只开一个，CurOpenType 为当前打开的主窗口；
/// SwitchToUI 带的返回类型在该窗口经 HideGUI 关闭时重新打开。
/// </summary>
public class UIMng : MonoBehaviour
{
    /// <summary> 合成界面每次打开置位，由背包界面读取后清除 </summary>
    public static bool isOpen = false;

    protected Transform uiRoot;
    /// <summary>
    /// One window instance per type; an entry can become null once its object is destroyed, and
    /// lookups treat that like a missing entry.
    /// </summary>
    protected Dictionary<GUIType, GUIBase> guiDic = new Dictionary<GUIType, GUIBase>();
    /// <summary> 窗口关闭后要回到的窗口 </summary>
    protected Dictionary<GUIType, GUIType> returnDic = new Dictionary<GUIType, GUIType>();

    protected GUIType curOpenType = GUIType.NONE;
    /// <summary> 当前打开的主窗口 </summary>
    public GUIType CurOpenType
    {
        get { return curOpenType; }
    }

    /// <summary> 是否有打开着的互斥窗口 </summary>
    public bool HasOpenMutualExclusionWnd
    {
        get
        {
            foreach (GUIBase gui in guiDic.Values)
            {
                if (gui != null && gui.IsOpen && gui.mutualExclusion) return true;
            }
            return false;
        }
    }

    void Awake()
    {
        // Reuses an existing UIRoot child, otherwise creates an empty one, so that windows have a
        // parent.
        uiRoot = transform.Find("UIRoot");
        if (uiRoot == null)
        {
            GameObject obj = new GameObject("UIRoot");
            obj.transform.parent = transform;
            obj.transform.localPosition = Vector3.zero;
            uiRoot = obj.transform;
        }
    }

    /// <summary>
    /// 生成窗口(已生成则直接取用)，_open 为 true 时打开(可指定子窗口)，否则关闭。不影响其他窗口。
    /// </summary>
    public GUIBase GenGUI(GUIType _type, bool _open, SubGUIType _subType = SubGUIType.NONE, GUIType _returnType = GUIType.NONE, Action<GUIBase> _callBack = null)
    {
        if (_type == GUIType.NONE) return null;
        GUIBase gui = null;
        // A missing or destroyed entry loads the window again from Resources.
        if (!guiDic.TryGetValue(_type, out gui) || gui == null)
        {
            GameObject prefab = Resources.Load("UI/" + _type.ToString()) as GameObject;
            if (prefab == null)
            {
                Debug.LogError("找不到界面 UI/" + _type + ", 请检查!");
                return null;
            }
            GameObject obj = Instantiate(prefab, uiRoot) as GameObject;
            obj.name = _type.ToString();
            gui = obj.GetComponent<GUIBase>();
            if (gui == null)
            {
                Debug.LogError("界面 UI/" + _type + " 上没有窗口组件!");
                Destroy(obj);
                return null;
            }
            gui.guiType = _type;
            // Frame components on the same root get the same type, which the type checks in
            // SwitchToUI and ReleaseGUI rely on.
            foreach (GUIBase frame in obj.GetComponents<GUIBase>()) frame.guiType = _type;
            guiDic[_type] = gui;
            // A newly loaded window stays inactive unless it already reports itself open.
            if (!gui.IsOpen) obj.SetActive(false);
        }
        if (_open)
        {
            // Overwrites the previous return target on every open; NONE means HideGUI reopens
            // nothing.
            returnDic[_type] = _returnType;
            if (_type == GUIType.COMPOUND) isOpen = true;
            // When the window is closed, its open frames are closed first, so that they open again
            // together with it.
            if (!gui.IsOpen) foreach (GUIBase frame in Frames(gui)) if (frame.IsOpen) frame.CloseUI();
            gui.OpenUI(_subType);
            foreach (GUIBase frame in Frames(gui)) frame.OpenUI(_subType);
            // 合成界面开在背包旁：它的页已设好背包的合成/回收模式，再打开背包(不关互斥窗口，主窗口仍是合成界面)
            if (_type == GUIType.COMPOUND) GenGUI(GUIType.BACKPACK, true);
        }
        else
        {
            CloseWithFrames(gui);
        }
        // The callback runs after a close as well as after an open.
        if (_callBack != null) _callBack(gui);
        return gui;
    }

    /// <summary> 与窗口同在根物体上的其他窗口组件(页签框架，如 RechargeRewardMainWnd)，随窗口一起打开关闭 </summary>
    protected static List<GUIBase> Frames(GUIBase _gui)
    {
        List<GUIBase> frames = new List<GUIBase>(_gui.GetComponents<GUIBase>());
        frames.Remove(_gui);
        return frames;
    }

    protected static void CloseWithFrames(GUIBase _gui)
    {
        foreach (GUIBase frame in Frames(_gui)) frame.CloseUI();
        _gui.CloseUI();
    }

    /// <summary> 打开窗口：先关闭其他互斥窗口；NONE 只关闭 </summary>
    public void SwitchToUI(GUIType _type, GUIType _returnType = GUIType.NONE)
    {
        SwitchToUI(_type, SubGUIType.NONE, _returnType);
    }

    public void SwitchToUI(GUIType _type, SubGUIType _subType, GUIType _returnType = GUIType.NONE)
    {
        // Iterates a copy, so changes to guiDic during the close calls cannot break the loop.
        foreach (GUIBase gui in new List<GUIBase>(guiDic.Values))
        {
            if (gui != null && gui.IsOpen && gui.mutualExclusion && gui.guiType != _type) CloseWithFrames(gui);
        }
        // Set before GenGUI, so the window is already the main window while its open code runs.
        curOpenType = _type;
        GenGUI(_type, true, _subType, _returnType);
    }

    /// <summary> 打开子窗口所属的窗口并切到该子窗口 </summary>
    public void SwitchToSubUI(SubGUIType _subType, GUIType _returnType = GUIType.NONE)
    {
        GUIType type = ConfigMng.Instance.GetSubGUITypeBelong(_subType);
        if (type == GUIType.NONE)
        {
            Debug.LogError("子窗口 " + _subType + " 没有所属的窗口!");
            return;
        }
        SwitchToUI(type, _subType, _returnType);
    }

    /// <summary> 关闭其他所有窗口(_release 为 true 时销毁，切场景不销毁的窗口除外)，再打开 _type </summary>
    public void SwitchToUIAndCleanOther(GUIType _type, bool _release)
    {
        foreach (GUIBase gui in new List<GUIBase>(guiDic.Values))
        {
            if (gui == null || gui.guiType == _type) continue;
            if (_release && !gui.uiDontDestroy) ReleaseGUI(gui.guiType);
            else CloseWithFrames(gui);
        }
        // All return targets are dropped, so closing a window afterwards reopens nothing until new
        // targets are set.
        returnDic.Clear();
        curOpenType = _type;
        GenGUI(_type, true);
    }

    /// <summary> 关闭窗口；关闭的是当前主窗口且带返回类型时，打开返回的窗口 </summary>
    public void HideGUI(GUIType _type)
    {
        GUIBase gui;
        if (!guiDic.TryGetValue(_type, out gui) || gui == null) return;
        // Taken before closing, so a window that was already shut does not bring back its return
        // window.
        bool wasOpen = gui.IsOpen;
        CloseWithFrames(gui);
        GUIType back = GUIType.NONE;
        returnDic.TryGetValue(_type, out back);
        returnDic.Remove(_type);
        if (_type == curOpenType)
        {
            curOpenType = GUIType.NONE;
            // For example, after SwitchToUI(A, B), HideGUI(A) opens B through SwitchToUI, and B
            // gets no return target of its own.
            if (wasOpen && back != GUIType.NONE) SwitchToUI(back);
        }
    }

    /// <summary> 关闭并销毁窗口 </summary>
    public void ReleaseGUI(GUIType _type)
    {
        GUIBase gui;
        if (!guiDic.TryGetValue(_type, out gui)) return;
        // The entries are removed first, so a later GenGUI for this type loads a new instance.
        guiDic.Remove(_type);
        returnDic.Remove(_type);
        if (_type == curOpenType) curOpenType = GUIType.NONE;
        if (gui != null)
        {
            CloseWithFrames(gui);
            DestroyImmediate(gui.gameObject);
        }
    }

    /// <summary> 打开着的 T 类型窗口(_name 不为空时还要物体名相同)，没有则 null </summary>
    public T GetGui<T>(string _name = "") where T : GUIBase
    {
        foreach (GUIBase gui in guiDic.Values)
        {
            T t = gui as T;
            // Only open windows count; _name is compared with the object name, which GenGUI sets
            // to the type name.
            if (t != null && t.IsOpen && (string.IsNullOrEmpty(_name) || t.name == _name)) return t;
        }
        return null;
    }

    /// <summary> 定时清理：销毁已关闭且不需常驻的窗口 </summary>
    public void Tick()
    {
        foreach (GUIBase gui in new List<GUIBase>(guiDic.Values))
        {
            // Skips open windows and those marked uiDontDestroy; a copy is iterated because
            // ReleaseGUI removes entries.
            if (gui != null && !gui.IsOpen && !gui.uiDontDestroy) ReleaseGUI(gui.guiType);
        }
    }
}
