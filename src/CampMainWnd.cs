/*
 * Main camp window that switches between the base and fight sub-windows with toggles. Awake sets
 * it up as a mutually exclusive normal-layer window that starts on CAMPBASE. HandEvent hooks
 * SetCheckChange to every toggle's onChange. InitSubWndState ticks the toggle that matches
 * curSubGUIType before calling SetCheckChange itself.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class CampMainWnd : GUIBase
{
    public enum CampWndType
    {
        BASE = 0,
        CONGRESS,
        DRAGON,
    }

    public UIToggle[] toggles;
    private void Awake()
    {
        this.mutualExclusion = true;
        this.layer = GUIZLayer.NORMALWINDOW;
        InitSubGUIType = SubGUIType.CAMPBASE;
    }

    protected override void OnOpen()
    {
        base.OnOpen();
    }
    protected override void OnClose()
    {
        base.OnClose();
    }
    //按钮
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            for (int i = 0; i < toggles.Length; i++)
            {
                // Every toggle change, on or off, runs SetCheckChange, which reads the current
                // state of the toggles.
                EventDelegate.Add(toggles[i].onChange, SetCheckChange);
            }
        }
        else
        {
            for (int i = 0; i < toggles.Length; i++)
            {
                EventDelegate.Remove(toggles[i].onChange, SetCheckChange);
            }
        }
    }

    protected override void InitSubWndState()
    {
        base.InitSubWndState();
        switch (curSubGUIType)
        {
            case SubGUIType.CAMPBASE:
                if (toggles[0].gameObject != null)
                {
                    toggles[0].value = true;
                }
                break;
            case SubGUIType.CAMPFIGHT:
                if (toggles[1].gameObject != null)
                {
                    toggles[1].value = true;
                }
                break;
        }
        SetCheckChange();
    }
    void SetCurOpenWnd(GameObject obj)
    {
        SetCheckChange();
    }
    //切换子窗口
    void SetCheckChange()
    {
        // toggles must hold at least two entries. toggles[0] is checked first, so if both are on,
        // the base window wins. If neither is on, no switch happens.
        if (toggles[0].value)
        {
            this.SwitchToSubWnd(SubGUIType.CAMPBASE);
        }
        else if (toggles[1].value)
        {
            this.SwitchToSubWnd(SubGUIType.CAMPFIGHT);
        }
    }
}
