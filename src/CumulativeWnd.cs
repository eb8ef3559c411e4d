/*
 * A sub-window that lists cumulative-charge reward rows. Opening it sends a request for cumulative
 * data. When the investment manager raises OnGetCumulativeUpdate, the rows are rebuilt, the
 * end-time countdown is restarted and the scroll panel is shifted toward the first reward that can
 * be claimed. Rows are created from the prefab the first time an index is needed and reused by
 * index afterwards.
 */
using UnityEngine;
using System.Collections.Generic;

public class CumulativeWnd : SubWnd
{
    public UIScrollView view;
    public UIPanel panel;
    public float panelDiffValue;
    /// <summary>
    /// Panel position captured in Awake. SetPaneloffset measures each shift from this base, so
    /// repeated refreshes do not add their offsets together.
    /// </summary>
    protected Vector3 panelLocalPosition;
    public UIGrid grid;
    public InvestmentUI prefab;
    public UITimer daysTimeLab;
    private Dictionary<int, InvestmentUI> allItems = new Dictionary<int, InvestmentUI>();

    private void Awake()
    {
        if (panel != null)
        {
            panelLocalPosition = panel.transform.localPosition;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        GameCenter.investmentMng.C2S_RequestCumulativeData();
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
            GameCenter.investmentMng.OnGetCumulativeUpdate += RefList;
        }
        else
        {
            GameCenter.investmentMng.OnGetCumulativeUpdate -= RefList;
        }
    }

    void RefreshTime()
    {
        if (daysTimeLab != null && GameCenter.investmentMng.cumulativeEndTime > 0)
        {
            // Remaining seconds are the end time minus the player manager's current time. For
            // example, an end of 1000 and a current time of 400 give a 600-second countdown.
            int curTime= GameCenter.investmentMng.cumulativeEndTime-GameCenter.mainPlayerMng.CurTime;
            daysTimeLab.StartIntervalTimer(curTime);
            daysTimeLab.onTimeOut = (GameObject x) =>
            {
                daysTimeLab.gameObject.SetActive(false);
            };
        }
    }

    private void RefList()
    {
        Refresh();
        SetPaneloffset();
    }

    void Refresh()
    {
        // Rows are keyed by list index. Rows whose index is past the current list count are left
        // in whatever state they already had.
        for (int i = 0; i < GameCenter.investmentMng.CumulativeList.Count; i++)
        {
            if (!allItems.ContainsKey(i))
            {
                InvestmentUI item = CreateNew(grid.transform);
                item.SetCumulative(GameCenter.investmentMng.CumulativeList[i]);              
                allItems.Add(i, item);
            }
            else
            {
                allItems[i].SetCumulative(GameCenter.investmentMng.CumulativeList[i]);
                allItems[i].gameObject.SetActive(true);
            }
        }
        if (grid != null)
        {
            grid.Reposition();
        }
        RefreshTime();
    }

    private void SetPaneloffset()
    {
        int no = GameCenter.investmentMng.UpdateFirstRewardCanGet(ChargeInvestment.Cumulative);
        // Scrolling only happens when the first claimable reward is past the first row. With
        // panelDiffValue 100, no = 4 and 10 rows, 4 < 8, so the offset is 300. clipOffset moves
        // down while the transform moves up by the same amount, which scrolls the content. Near
        // the end of the list the view is dragged to its bottom instead.
        if (no > 1)
        {
            if (no < (GameCenter.investmentMng.CumulativeList.Count - 2))
            {
                float offset = panelDiffValue * (no - 1);
                panel.clipOffset = new Vector2(0, -offset);
                panel.transform.localPosition = new Vector3(panelLocalPosition.x, panelLocalPosition.y + offset, panelLocalPosition.z);
            }
            else
            {
                if (view.shouldMoveVertically)
                {
                    view.SetDragAmount(0.01f, 1, false);
                }
            }
        }
    }

    /// <summary>
    /// Instantiates the prefab under the given parent with zero local position and unit scale, and
    /// activates it.
    /// </summary>
    public InvestmentUI CreateNew(Transform _parent)
    {
        InvestmentUI item = Instantiate(prefab) as InvestmentUI;
        item.transform.parent = _parent;
        item.transform.localPosition = Vector3.zero;
        item.transform.localScale = Vector3.one;
        item.gameObject.SetActive(true);
        return item;
    }
}
