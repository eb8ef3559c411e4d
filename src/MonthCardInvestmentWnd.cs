/*
 * Shows the month-card investment list as a sub-window. Opening it asks the investment manager for
 * type 3 data, and each OnGetInvestmentUpdate then refills the InvestmentUI rows and scrolls
 * toward the first claimable reward. The buy button purchases the month investment while monthSort
 * is false, or offers to open recharge when the player has fewer than 300 diamonds. Rows are
 * instantiated from prefab once per list index and reused on later refreshes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MonthCardInvestmentWnd : SubWnd
{
    public UIScrollView view;
    public UIPanel panel;
    /// <summary>
    /// Distance the panel moves for each step of the row index in SetPaneloffset.
    /// </summary>
    public float panelDiffValue;
    /// <summary>
    /// Panel position captured in Awake; SetPaneloffset always offsets from it, so repeated
    /// refreshes don't add up.
    /// </summary>
    protected Vector3 panelLocalPosition;
    public UIGrid grid;
    public InvestmentUI prefab;
    public GameObject monthInvestmentBtn;
    public GameObject monthInvestmentBtnGray;
    /// <summary>
    /// Raised after this window closes when the player confirms the low-diamond message.
    /// </summary>
    public Action OnOpenChargeEvent;

    private Dictionary<int, InvestmentUI> allItems = new Dictionary<int, InvestmentUI>();

    void Awake()
    {
        if (panel != null)
        {
            panelLocalPosition = panel.transform.localPosition;
        }
        if (monthInvestmentBtn != null)
        {
            UIEventListener.Get(monthInvestmentBtn).onClick = OnClickMonthInvestment;
        }
    }
    protected override void OnOpen()
    {
        base.OnOpen();
        GameCenter.investmentMng.C2S_RequestInvestment(3);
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
            // Removing before adding keeps a single subscription if HandEvent(true) runs more than
            // once.
            GameCenter.investmentMng.OnGetInvestmentUpdate -= RefList;
            GameCenter.investmentMng.OnGetInvestmentUpdate += RefList;
        }
        else
        {
            GameCenter.investmentMng.OnGetInvestmentUpdate -= RefList;
        }
    }

    private void OnClickMonthInvestment(GameObject _obj)
    {
        // A purchase is offered only while monthSort is false; Refresh swaps in the gray button
        // once it is true.
        if (!GameCenter.investmentMng.monthSort)
        {
            if (GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount >= 300)
            {
                GameCenter.investmentMng.C2S_RequestBuyInvestment(3, 1);
            }
            else
            {
                // The confirm callback closes this window and then raises OnOpenChargeEvent if it
                // has listeners; the cancel callback does nothing.
                GameCenter.messageMng.AddClientMsg(137, (objs) => { CloseUI(); if (OnOpenChargeEvent != null) OnOpenChargeEvent(); }, (objs) => { });
            }
        }
    }

    void RefList()
    {
        // Rows must be refreshed before the scroll offset is set, so that the row count and reward
        // state are current.
        Refresh();
        SetPaneloffset();
    }
   
    private void Refresh()
    {
        // Creates a row for each new index (CreateNew leaves it active) and refills and activates
        // rows that already exist.
        for (int i = 0; i < GameCenter.investmentMng.MonthInvestList.Count; i++)
        {
            if (!allItems.ContainsKey(i))
            {
                InvestmentUI item = CreateNew(grid.transform);
                item.SetMonthCardInvestment(GameCenter.investmentMng.MonthInvestList[i]);
                allItems.Add(i, item);
            }
            else
            {
                allItems[i].SetMonthCardInvestment(GameCenter.investmentMng.MonthInvestList[i]);
                allItems[i].gameObject.SetActive(true);
            }
        }
        if (grid != null)
        {
            grid.Reposition();
        }

        if (GameCenter.investmentMng.monthSort)
        {
            if (monthInvestmentBtn != null)
            {
                monthInvestmentBtn.SetActive(false);
            }
            if (monthInvestmentBtnGray != null)
            {
                monthInvestmentBtnGray.SetActive(true);
            }
        }
        else
        {
            if (monthInvestmentBtn != null)
            {
                monthInvestmentBtn.SetActive(true);
            }
            if (monthInvestmentBtnGray != null)
            {
                monthInvestmentBtnGray.SetActive(false);
            }
        }        
    }

    private void SetPaneloffset()
    {
        // For index 2 up to Count-3, the panel moves up by panelDiffValue*(index-1) while
        // clipOffset moves down by the same amount, keeping the clip area over the target row. For
        // example, with panelDiffValue 100 and index 4, both shift by 300. Indices near the end
        // drag the view to the bottom if it can scroll vertically; index 0 or 1 leaves it
        // unchanged.
        int index = GameCenter.investmentMng.UpdateFirstRewardCanGet(ChargeInvestment.Month);
        if (index > 1)
        {
            if (index < (GameCenter.investmentMng.MonthInvestList.Count - 2))
            {
                float viewOffsetvalue = panelDiffValue * (index - 1);
                panel.clipOffset = new Vector2(0, -viewOffsetvalue);
                panel.transform.localPosition = new Vector3(panelLocalPosition.x, panelLocalPosition.y + viewOffsetvalue, panelLocalPosition.z);
            }
            else if (view.shouldMoveVertically)
            {
                view.SetDragAmount(0.01f, 1f, false);
            }
        }
    }

    public InvestmentUI CreateNew(Transform _parent)
    {
        // The new row gets zero local position and unit scale under _parent; grid.Reposition in
        // Refresh then places it.
        InvestmentUI investmentUI = GameObject.Instantiate(prefab) as InvestmentUI;
        investmentUI.transform.parent = _parent;
        investmentUI.transform.localPosition = Vector3.zero;
        investmentUI.transform.localScale = Vector3.one;
        investmentUI.gameObject.SetActive(true);
        return investmentUI;
    }
}
