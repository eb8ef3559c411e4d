/*
 * Lists the VIP investment rewards for one cycle type and handles buying the investment. Opening
 * resets the cycle and asks the server for investment data. The answer arrives through
 * OnGetInvestmentUpdate, which rebuilds the list and then scrolls the panel toward the first
 * reward that can be claimed. If the buy fails for lack of diamonds, a confirmation can close this
 * sub-window and raise OnOpenChargeEvent so the parent window can switch to recharge.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class VipInvestmentWnd : SubWnd
{
    /// <summary>
    /// 购买一个VIP特权按钮
    /// </summary>
    public GameObject vipInvestmentBtn;
    public GameObject vipInvestmentBtnGray;

    /// <summary>
    /// 滚动条
    /// </summary>
    public UIScrollView view;
    /// <summary>
    /// 滚动条的UIPanel组建，因为刷新面板时需要用到它，不能用UIScrollView来获取
    /// </summary>
    public UIPanel panel;
    /// <summary>
    ///当第一个未领取的返现大于某一个index时，需要把panel的localPostion & clipOffset 都向下移动一定距离
    ///公式 y = panelDiffValue * (index-1)  （index大于1的时候）
    /// </summary>
    public float panelDiffValue;
    /// <summary>
    /// The panel's local position as recorded in Awake. Each offset is computed from this base, so
    /// repeated refreshes do not add up.
    /// </summary>
    protected Vector3 panelLocalPosition;
    /// <summary>
    /// 列表中Item的父物体
    /// </summary>
    public UIGrid grid;
    /// <summary>
    /// 列表中的Item
    /// </summary>
    public InvestmentUI prefab;
    /// <summary>
    /// 剩余数量
    /// </summary>
    public UILabel daysTimeLab;
    /// <summary>
    /// 打开充值面板回调
    /// </summary>
    public Action OnOpenChargeEvent;

  

    /// <summary>
    /// Pool of list rows keyed by their row index in the filtered list, reused on each refresh.
    /// </summary>
    private Dictionary<int, InvestmentUI> allItems = new Dictionary<int, InvestmentUI>();
    /// <summary>
    /// The cycle type whose entries Refresh shows. It is reset to 1 on open and replaced by
    /// vipReach once vipSort is set.
    /// </summary>
    private int curCycletype = 1;

    private void Awake()
    {
        if (panel != null) panelLocalPosition = panel.transform.localPosition;
        if (vipInvestmentBtn != null)
        {
            UIEventListener.Get(vipInvestmentBtn).onClick = OnClickVipInvestment;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        curCycletype = 1;
        // Asks for investment data with type 1; the reply raises OnGetInvestmentUpdate, which runs
        // RefList.
        GameCenter.investmentMng.C2S_RequestInvestment(1);
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind == true)
        {
            GameCenter.investmentMng.OnGetInvestmentUpdate -= RefList;
            GameCenter.investmentMng.OnGetInvestmentUpdate += RefList;
        }
        else
        {
            GameCenter.investmentMng.OnGetInvestmentUpdate -= RefList;
        }
    }

    private void OnClickVipInvestment(GameObject _obj)
    {
        // Buying needs an active VIP, VIP level 4 or more and at least 300 diamonds. An active VIP
        // below level 4 gets no message at all.
        if(GameCenter.mainPlayerMng.MainPlayerInfo.VipIsActive == true)
        {
            if(GameCenter.mainPlayerMng.MainPlayerInfo.VipLev >= 4)
            {
                if(GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount >= 300)
                {
                    GameCenter.investmentMng.C2S_RequestBuyInvestment(1, 1);
                }
                else
                {
                    // With too few diamonds, client message 137 is shown. Its first callback
                    // closes this sub-window and raises OnOpenChargeEvent, while the second does
                    // nothing.
                    GameCenter.messageMng.AddClientMsg(137,
                    (a) => {
                        CloseUI();
                        if (OnOpenChargeEvent != null)
                        {
                            OnOpenChargeEvent();
                        }
                    },
                    (b) => {
                    }
                    );
                }
            }
        }
        else
        {
            GameCenter.messageMng.AddClientMsg(1060);
        }
    }

    private void RefList()
    {
        Refresh();
        // The list is built before the offset is set, because SetPaneloffset reads the same
        // investment data to place the panel.
        SetPaneloffset();
    }

    private void Refresh()
    {
        if (GameCenter.investmentMng.vipSort == true)
        {
            curCycletype = GameCenter.investmentMng.vipReach;
        }
        else
        {
            curCycletype = 1;
        }

        // index counts only matching entries, so rows stay contiguous. For example, cycle types
        // [1, 2, 1] with curCycletype 1 fill rows 0 and 1 from list entries 0 and 2.
        int index = 0;
        for (int i = 0; i < GameCenter.investmentMng.VipInvestList.Count; ++i)
        {
            if(GameCenter.investmentMng.VipInvestList[i].Cycletype == curCycletype)
            {
                if (!allItems.ContainsKey(index))
                {
                    InvestmentUI item = CreateNew(grid.transform);
                    item.SetVipInvestment(GameCenter.investmentMng.VipInvestList[i]);
                    allItems.Add(index, item);
                }
                else
                {
                    allItems[index].SetVipInvestment(GameCenter.investmentMng.VipInvestList[i]);
                    allItems[index].gameObject.SetActive(true);
                }

                index += 1;
            }
        }

        if (grid != null)
        {
            grid.Reposition();
        }

        if (daysTimeLab != null)
        {
            // Shows vipTotal minus vipReward, for example 10 - 3 = 7.
            daysTimeLab.text = (GameCenter.investmentMng.vipTotal - GameCenter.investmentMng.vipReward).ToString();
        }

        // Once vipSort is set, the buy button is replaced by its gray copy.
        if (GameCenter.investmentMng.vipSort == true)
        {
            if (vipInvestmentBtn != null)
            {
                vipInvestmentBtn.SetActive(false);
            }
            if (vipInvestmentBtnGray != null)
            {
                vipInvestmentBtnGray.SetActive(true);
            }
        }
        else
        {
            if (vipInvestmentBtn != null)
            {
                vipInvestmentBtn.SetActive(true);
            }
            if (vipInvestmentBtnGray != null)
            {
                vipInvestmentBtnGray.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 根据不同的索引值对panel进行偏移
    /// </summary>
    private void SetPaneloffset()
    {
        // Takes the index of the first claimable VIP reward from investmentMng.
        int index = GameCenter.investmentMng.UpdateFirstRewardCanGet(ChargeInvestment.Vip);

        // 超过2个位置的时候开始偏移面板
        if (index > 1 && index < GameCenter.investmentMng.VipInvestList.Count/4 - 1)
        {
            float diff = panelDiffValue * (index - 1);
            // Moving the clip offset down by diff while moving the panel up by diff keeps NGUI's
            // clip window fixed on screen and scrolls the content. When the index is outside the
            // range, the panel keeps its current offset.
            panel.clipOffset = new Vector2(0, -diff);
            panel.transform.localPosition = new Vector3(panelLocalPosition.x, panelLocalPosition.y + diff, panelLocalPosition.z);
        }
    }

    /// <summary>
    /// 创建一个Item对象
    /// </summary>
    public InvestmentUI CreateNew(Transform _parent)
    {
        InvestmentUI item = GameObject.Instantiate(prefab) as InvestmentUI;
        item.transform.parent = _parent;
        item.transform.localPosition = Vector3.zero;
        // Setting transform.parent keeps the world transform, so the local position and scale are
        // reset for the grid to lay out the row at its normal size.
        item.transform.localScale = Vector3.one;
        item.gameObject.SetActive(true);
        return item;
    }
}
