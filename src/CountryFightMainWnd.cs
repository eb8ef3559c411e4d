/*
 * Tabbed container for the country-war screens, where four toggles map by index to the WndType
 * values and so to four sub-window types. InitSubWndState turns on the toggle that matches the
 * requested sub-window. HandEvent binds each toggle's change to SwitchToWnd, which finds the first
 * toggle that is on and switches to the matching sub-window. The order of the toggles array must
 * therefore match the WndType numbering.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;


public class CountryFightMainWnd : GUIBase
{
    public UIButton closeBtn;
    /// <summary>
    /// SwitchToWnd casts index i directly to WndType, so slot 0 must be the base tab, 1 the record
    /// tab, 2 the task tab and 3 the king square tab.
    /// </summary>
    public UIToggle[] toggles = new UIToggle[4];

    /// <summary>
    /// The values equal toggle indexes; the enum translates a toggle position into the SubGUIType
    /// to open.
    /// </summary>
    public enum WndType
    {
        BASE = 0,
        RECORD = 1,
        COUNRYTASK = 2,
        KINGSQUARE = 3,
    }

    void Awake()
    {
        mutualExclusion = true;
    }
    protected override void OnOpen()
    {
        base.OnOpen();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);

        if (_bind)
        {
            // Binding and unbinding both walk the whole array and dereference each entry, so every
            // slot must be assigned.
            for (int i = 0; i < toggles.Length; i++)
            {
                EventDelegate.Add(toggles[i].onChange, SwitchToWnd);
            }
        }
        else
        {
            for (int i = 0; i < toggles.Length; i++)
            {
                EventDelegate.Remove(toggles[i].onChange, SwitchToWnd);
            }
        }
    }

    protected override void InitSubWndState()
    {
        base.InitSubWndState();

        // The tab is chosen by turning its toggle on. A sub-window type outside these four cases
        // leaves every toggle unchanged.
        switch (curSubGUIType)
        {
            case SubGUIType.COUNTRYFIGHTBASE://国战基础
                {
                    if (toggles[0] != null)
                    {
                        toggles[0].value = true;
                    }
                }
                break;
            case SubGUIType.COUNTRYFIGHTRECORD://国战记录
                {
                    if (toggles[1] != null)
                    {
                        toggles[1].value = true;
                    }
                }
                break;
            case SubGUIType.COUNRYTASK://国战任务
                {
                    if (toggles[2] != null)
                    {
                        toggles[2].value = true;
                    }
                }
                break;
            case SubGUIType.KINGSQUAREWAR://帝王广场
                {
                    if (toggles[3] != null)
                    {
                        toggles[3].value = true;
                    }
                }
                break;
        }
    }

    private void SwitchToWnd()
    {
        // The handler takes no argument, so it reads every toggle and takes the lowest index that
        // is on. For example, off, off, on, off gives WndType 2, the task tab. If no toggle is on,
        // the base tab is used.
        WndType checkType = WndType.BASE;

        for (int i = 0; i < toggles.Length; i++)
        {
            if (toggles[i].value)
            {
                checkType = (WndType)i;
                break;
            }
        }

        switch (checkType)
        {
            case WndType.BASE://国战基础
                {
                    SwitchToSubWnd(SubGUIType.COUNTRYFIGHTBASE);
                }
                break;
            case WndType.RECORD://国战记录
                {
                    SwitchToSubWnd(SubGUIType.COUNTRYFIGHTRECORD);
                }
                break;
            case WndType.COUNRYTASK://国战任务
                {
                    SwitchToSubWnd(SubGUIType.COUNRYTASK);
                }
                break;
            case WndType.KINGSQUARE://帝王广场
                {
                    SwitchToSubWnd(SubGUIType.KINGSQUAREWAR);
                }
                break;
            default:
                break;
        }
    }

    public void ClickClose()
    {
        GameCenter.uIMng.HideGUI(GUIType.COUNTRYFIGHTWND);
    }

}
