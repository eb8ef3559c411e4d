/*
 * Refreshes a fixed row of efficiency entries when the window opens, when the backpack changes and
 * when the player's buffs change. HandEvent ties both updates to Refresh while the window is
 * bound. The close button switches to no UI and also hides this window.
 */
using UnityEngine;
using System.Collections.Generic;

public class TrialEfficiencyWnd : GUIBase
{
    public GameObject closeBtn;
    public UIGrid grid;

    public EfficiencyUI[] efficiencyUI = new EfficiencyUI[3];
    

    /// <summary>
    /// Caches the efficiencyUI slots by index once they are non-null; a null slot is skipped and
    /// tried again on the next Refresh.
    /// </summary>
    private Dictionary<int, EfficiencyUI> allItems = new Dictionary<int, EfficiencyUI>(); 
    private void Awake()
    {
        mutualExclusion = true;
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick = OnClickClose;
        }
    }
    
    protected override void OnOpen()
    {
        base.OnOpen();
        Refresh();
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
            GameCenter.inventoryMng.OnBackpackUpdate += Refresh;
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBuffUpdate += RefExpBuff;
        }
        else
        {
            GameCenter.inventoryMng.OnBackpackUpdate -= Refresh;
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBuffUpdate -= RefExpBuff;
        }
    }
    void OnClickSure(GameObject go)
    {

    }

    private void OnClickClose(GameObject go)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.NONE, GUIType.NONE);
        GameCenter.uIMng.HideGUI(GUIType.TRIALEFFICIENCY);
    }
    /// <summary>
    /// Adapts the buff event signature to Refresh; the arguments are unused.
    /// </summary>
    void RefExpBuff(int ID, bool add)
    {
        Refresh();
    }

    private void Refresh()
    {
        for (int i = 0; i < efficiencyUI.Length; i++)
        {
            if (!allItems.ContainsKey(i))
            {
                if (efficiencyUI[i] != null)
                {
                    efficiencyUI[i].SetDate();
                    allItems.Add(i, efficiencyUI[i]);
                }

            }
            else
            {
                    allItems[i].SetDate();
            }
        }

        if (grid != null)
        {
            grid.Reposition();
        }
    }
}
