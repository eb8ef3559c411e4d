/*
 * A diamond-investment sub-window. The player picks one of three configured price tiers from a
 * popup, sees the reward rows for that tier, and can invest or top up to a higher tier. OnOpen
 * resets the prices, reads them from config through RefPrice, hides the popup and requests
 * investment data of type 2. The OnGetInvestmentUpdate event then runs ServerRef, which adopts the
 * server's invested amount when diamondSort is set. Each price button and ServerRef recompute
 * curSelectPrice and isInvestment; Refresh then redraws labels, buttons and rows, and
 * SetPaneloffset scrolls toward the first claimable reward.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class DiamondInvestmentWnd : SubWnd
{
    public GameObject diamondInvestmentBtn;
    public GameObject diamondInvestmentBtnGray;
    public GameObject selectBtn;
    public UILabel selectLab;
    public GameObject tkObj;
    public GameObject closeTk;
    public UIGrid tkGrid;
    public GameObject oneBtn;
    public UILabel oneLab;
    public GameObject twoBtn;
    public UILabel twoLab;
    public GameObject threeBtn;
    public UILabel threeLab;
    public UILabel noInvestment;
    public UILabel haveInvestment;
    public UILabel supplementLab;
    private int curSelectPrice;//当前选择价格
    private int curOnePrice;
    private int curTwoPrice;
    private int curThreePrice;
    /// <summary>
    /// True when the shown price equals the amount already invested; passed to every row in
    /// Refresh.
    /// </summary>
    private bool isInvestment;
    public UIScrollView view;
    public UIPanel panel;
    public float panelDiffValue;
    protected Vector3 panelLocalPosition;
    public UIGrid grid;
    public InvestmentUI prefab;
    private Dictionary<int, InvestmentUI> allItems = new Dictionary<int, InvestmentUI>();
    /// <summary>
    /// Raised after this window closes, when the player confirms the not-enough-diamonds message.
    /// </summary>
    public Action OnOpenChargeEvent;

    private void Awake()
    {
        if (panel != null)
        {
            panelLocalPosition = panel.transform.localPosition;
        }
        if (diamondInvestmentBtn!=null)
        {
            UIEventListener.Get(diamondInvestmentBtn).onClick = OnClickInvestment;
        }
        if (selectBtn!=null)
        {
            UIEventListener.Get(selectBtn).onClick = OnClickSelect;
        } 
        if (closeTk!=null)
        {
            UIEventListener.Get(closeTk).onClick = OnClickCloseTk;
        }
        if (oneBtn!=null)
        {
            UIEventListener.Get(oneBtn).onClick = OnClickOne;
        }
        if (twoBtn != null)
        {
            UIEventListener.Get(twoBtn).onClick = OnClickTwo; 
        }
        if (threeBtn!=null)
        {
            UIEventListener.Get(threeBtn).onClick = OnClickThree; 
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // Prices are zeroed before RefPrice so that a tier whose config entry is missing stays 0
        // instead of keeping a value from an earlier open.
        curOnePrice = 0;
        curTwoPrice = 0;
        curThreePrice = 0;
        isInvestment = false;
        RefPrice();
        if (tkObj!=null)
        {
            tkObj.SetActive(false);
        }
        GameCenter.investmentMng.C2S_RequestInvestment(2);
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
            // Removing first keeps a repeated bind from registering ServerRef twice.
            GameCenter.investmentMng.OnGetInvestmentUpdate -= ServerRef;
            GameCenter.investmentMng.OnGetInvestmentUpdate += ServerRef;
        }
        else
        {
            GameCenter.investmentMng.OnGetInvestmentUpdate -= ServerRef;
        }       
    }

    void OnClickInvestment(GameObject _obj)
    {
        // Only a price above the current invested amount can be bought, and the balance check
        // compares the player's diamonds with just the difference. For example, with 680 invested
        // and 1280 selected, 600 diamonds are needed. With fewer, message 137 appears: its confirm
        // callback closes this window and raises OnOpenChargeEvent, and its cancel callback does
        // nothing.
        if (curSelectPrice>GameCenter.investmentMng.diamondReach)
        {
            if (GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount>= (curSelectPrice- GameCenter.investmentMng.diamondReach))
            {
                GameCenter.investmentMng.C2S_RequestBuyInvestment(2, curSelectPrice); 
            }
            else
            {
                GameCenter.messageMng.AddClientMsg(137, a =>
                {
                    CloseUI();
                    if (OnOpenChargeEvent != null)
                    {
                        OnOpenChargeEvent();
                    }
                }, a =>
                {
                });
            }
        }
    }

    /// <summary>
    /// 竞选价格
    /// </summary>
    void OnClickSelect(GameObject _obj)
    {
        if (oneBtn!=null)
        {
            oneBtn.SetActive(true);
        }
        if (twoBtn!=null)
        {
            twoBtn.SetActive(true);
        }
        if (threeBtn!=null)
        {
            threeBtn.SetActive(true);
        }
        // Once an investment exists, the buttons shown depend on the invested amount. At 1280 the
        // first button is hidden. At 1880 the method returns before the popup opens. Any other
        // amount leaves all three visible.
        if (GameCenter.investmentMng.diamondSort)
        {
            switch (GameCenter.investmentMng.diamondReach)
            { 
                case 680:
                    break;
                case 1280:
                    if (oneBtn!=null)
                    {
                        oneBtn.SetActive(false);
                    }
                    break; 
                case 1880:
                    return;

            }
        }

        if (tkGrid!=null)
        {
            tkGrid.Reposition();
        }
        if (tkObj!=null)
        {
            tkObj.SetActive(true);
        }
    }

    void OnClickCloseTk(GameObject _obj)
    {
        if (tkObj!=null)
        {
            tkObj.SetActive(false);
        }

    }

    void OnClickOne(GameObject _obj)
    {
        curSelectPrice = curOnePrice;
        // Picking the price already invested marks the rows as invested; any other price shows
        // them as not yet invested.
        if (curSelectPrice==GameCenter.investmentMng.diamondReach)
        {
            isInvestment = true;
        }
        else
        {
            isInvestment = false;
        }
        if (tkObj!=null)
        {
            tkObj.SetActive(false);
        }
        Refresh();
        SetPaneloffset();
    }

    /// <summary>
    /// Same flow as OnClickOne, using the second configured price.
    /// </summary>
    void OnClickTwo(GameObject _obj)
    {
        curSelectPrice = curTwoPrice;
        if (curSelectPrice == GameCenter.investmentMng.diamondReach)
        {
            isInvestment = true;
        }
        else
        {
            isInvestment = false;
        }
        if (tkObj != null)
        {
            tkObj.SetActive(false);
        }
        Refresh();
        SetPaneloffset();
    }

    /// <summary>
    /// Same flow as OnClickOne, using the third configured price.
    /// </summary>
    void OnClickThree(GameObject _obj)
    {
        curSelectPrice = curThreePrice;
        if (curSelectPrice == GameCenter.investmentMng.diamondReach)
        {
            isInvestment = true;
        }
        else
        {
            isInvestment = false;
        }
        if (tkObj != null)
        {
            tkObj.SetActive(false);
        }
        Refresh();
        SetPaneloffset();
    }

    void RefPrice()
    {
        ParaConfigRef oneRef = ConfigMng.Instance.GetParaRef(1057);
        ParaConfigRef twoRef = ConfigMng.Instance.GetParaRef(1058);
        ParaConfigRef threeRef = ConfigMng.Instance.GetParaRef(1059);
        if (oneRef!=null)
        {
            if (selectLab!=null)
            {
                // The first price is also the default selection and label until the player or the
                // server picks another.
                selectLab.text = oneRef.val.ToString();
            }
            if (oneLab!=null)
            {
                oneLab.text = oneRef.val.ToString();
            }       
            curSelectPrice = (int)oneRef.val;
            curOnePrice= (int)oneRef.val;
        }
        if (twoRef!=null)
        {
            if (twoLab!=null)
            {
                twoLab.text = twoRef.val.ToString(); 
            }
            curTwoPrice = (int)twoRef.val;
        }
        if (threeRef!=null)
        {
            if (threeLab!=null)
            {
                threeLab.text = threeRef.val.ToString(); 
            }
            curThreePrice = (int)threeRef.val;
        }
    }

    void ServerRef()
    {
        // When the server reports an investment, the selection jumps to the invested amount.
        // Otherwise the current selection is kept, which starts as the first price from RefPrice.
        if (GameCenter.investmentMng.diamondSort)
        {
            curSelectPrice = GameCenter.investmentMng.diamondReach;
            isInvestment = true;
        }
        else
        {
            isInvestment = false;
        }
        Refresh();
        SetPaneloffset();
    }

    void Refresh()
    {
        if (selectLab!=null)
        {
            selectLab.text = curSelectPrice.ToString();
        }      
        if (GameCenter.investmentMng.diamondSort)
        {            
            if (noInvestment!=null)
            {
                noInvestment.gameObject.SetActive(false);
            }
            if (haveInvestment!=null)
            {
                haveInvestment.gameObject.SetActive(true);
                haveInvestment.text = GameCenter.investmentMng.diamondReach.ToString(); 
            }
            // A top-up is offered only above the invested amount, and the supplement label shows
            // the difference. For example, 1880 selected with 1280 invested shows 600. At or below
            // the invested amount, only the gray button shows.
            if (curSelectPrice > GameCenter.investmentMng.diamondReach)
            {               
                if (supplementLab!=null)
                {
                    supplementLab.gameObject.SetActive(true);
                    supplementLab.text = (curSelectPrice - GameCenter.investmentMng.diamondReach).ToString();
                }
                if (diamondInvestmentBtn!=null)
                {
                    diamondInvestmentBtn.SetActive(true);
                }
                if (diamondInvestmentBtnGray!=null)
                {
                    diamondInvestmentBtnGray.SetActive(false);
                }
            }
            else
            {
                if (supplementLab != null)
                {
                    supplementLab.gameObject.SetActive(false);
                }
                if (diamondInvestmentBtn != null)
                {
                    diamondInvestmentBtn.SetActive(false);
                }
                if (diamondInvestmentBtnGray != null)
                {
                    diamondInvestmentBtnGray.SetActive(true);
                }
            } 
        }
        else
        {
            // Without an investment, the label shows the selected price and the active invest
            // button is always offered.
            if (noInvestment!=null)
            {
                noInvestment.gameObject.SetActive(true);
                noInvestment.text = curSelectPrice.ToString();
            }
            if (haveInvestment!=null)
            {
                haveInvestment.gameObject.SetActive(false);
            }
            if (diamondInvestmentBtn!=null)
            {
                diamondInvestmentBtn.SetActive(true);
            }
            if (diamondInvestmentBtnGray!=null)
            {
                diamondInvestmentBtnGray.SetActive(false);
            }
        }
        // no counts the matching entries, so the rows for the selected price fill slots 0, 1, 2
        // and so on, whatever their positions in DiamondInvestList. Slots past the last match keep
        // their previous state.
        int no = 0;
        for (int i = 0; i < GameCenter.investmentMng.DiamondInvestList.Count; i++)
        {
            if (GameCenter.investmentMng.DiamondInvestList[i].CastNum == curSelectPrice)
            {
                if (!allItems.ContainsKey(no))
                {
                    InvestmentUI item = CreateNew(grid.transform);
                    item.SetDiamondInvestment(GameCenter.investmentMng.DiamondInvestList[i], isInvestment);
                    allItems.Add(no, item);
                }
                else
                {
                    allItems[no].SetDiamondInvestment(GameCenter.investmentMng.DiamondInvestList[i], isInvestment);
                }
                allItems[no].gameObject.SetActive(true);
                no++;
            }
        }
        if (grid != null)
        {
            grid.Reposition();
        }
    }

    private void SetPaneloffset()
    {
        int no = GameCenter.investmentMng.UpdateFirstRewardCanGet(ChargeInvestment.Diamond);
        if (no > 1)
        {
            // The row count for one price is taken as the full list divided by 3. For example, 30
            // entries give 10 rows: a no from 2 to 7 scrolls by panelDiffValue * (no - 1), and
            // larger values drag the view to its bottom.
            if (no < (GameCenter.investmentMng.DiamondInvestList.Count/3 - 2))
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

    public InvestmentUI CreateNew(Transform _parent)
    {
        // Instantiates the prefab under the given parent with zero local position and unit scale,
        // and activates it.
        InvestmentUI item = Instantiate(prefab) as InvestmentUI;
        item.transform.parent = _parent;
        item.transform.localPosition = Vector3.zero;
        item.transform.localScale = Vector3.one;
        item.gameObject.SetActive(true);
        return item;
    }
}
