/*
 * Guild shop window. When the mall manager raises OnRefreshMallEvent for the guild mall,
 * RefreshMallList rebuilds the cell grid from cached NormalMallItem rows and reselects a cell.
 * Selecting a cell calls SetBuy, which fills the detail panel, prices and purchase limits, and
 * binds the confirm button to SureBuy. SureBuy checks the limit, count, funds, authority and bag
 * space in that order, then opens a confirm dialog that sends C2S_BuyItem. AddBuyNum and
 * ReduceBuyNum move the count within maxNum, and player base updates refresh the currency label.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class GuildMallWnd : GUIBase 
{
    public UIGrid uiFather;

    public UILabel nameLab;
    public UILabel itemDesLab;
    public UILabel qualityLab;
    public UILabel buyNumLab;
    public UILabel totalPrizeLab;

    public UILabel oriPriceLab;
    public UISprite oricostIcon;
    public UILabel discountLab;
    public UISprite discountIcon;

    public UISprite buyTypeSpr;
    public UIButton confirmBtn;
    public UIExGrid itemFather;
    public UITexture modelTexture;


    public UIButton advLeftBtn;
    public UIButton advRightBtn;
    public UIButton advBuyBtn;

    public UILabel advDesLab;
    public UISprite advCostSpr;
    public UILabel advCostNum;
    public UIExGrid advUiFather;
    protected ItemUI advItem;

    public GameObject[] beanSprBg = new GameObject[5];
    public GameObject[] beanSpr = new GameObject[5];

    public UIButton refreshBtn;
    public GameObject refreshObj;
    public UILabel nextRefreshTime;
    public GameObject stopSellLab;
    public UILabel stopLeftTime;

    public UIScrollView scrollView;
    public UILabel timesLab;
    public GameObject label;

    public UILabel allSoldLab;
    public UILabel noLimitLab;

    /// <summary>
    /// Always the guild mall; its integer value serves as the mall id for events, as the config key
    /// and as the id sent with a purchase.
    /// </summary>
    protected MallType curWndType = MallType.GUILDMALL;
    protected ItemUI confirmItem;

    /// <summary>
    /// Selected cell as received from the server. It is null until a cell is selected, which makes
    /// RefreshMallList select the first row.
    /// </summary>
    protected st.net.NetBase.store_cell_info storeInfo;

    protected StoreCellRef storeRef;
    protected StoreRef curMallRef;
    /// <summary>
    /// Highest count the player may buy of the selected cell. RefreshBuyNum sets it to the
    /// remaining purchases for a limited cell, or otherwise to how many units the current funds
    /// cover.
    /// </summary>
    protected int maxNum;
    /// <summary>
    /// Funds counted for the selected cell's cost type; RefreshBuyNum sets it and SureBuy reuses it
    /// for the affordability check.
    /// </summary>
    protected int resourceNum;
    protected int curSelect;
    /// <summary>
    /// Count to buy. It resets to 1 when a different cell is selected and is clamped to the
    /// remaining limit in RefreshBuyNum.
    /// </summary>
    protected int buyNum = 1;
    /// <summary>
    /// Grid index of the selected cell, or -1 before any selection; RefreshMallList uses it to
    /// select the same cell again after a refresh.
    /// </summary>
    protected int whichOne = -1;
    /// <summary>
    /// Rows keyed by cell index in creation order (0, 1, 2, …), which lets the hiding loop in
    /// RefreshMallList walk them by index.
    /// </summary>
    protected Dictionary<int, NormalMallItem> allItems = new Dictionary<int, NormalMallItem>();

    public UILabel moneyNum;

    public GameObject exploit;
    protected ItemUI exploitItem;

    public GameObject closeBtn;
    public GameObject onlyOne;

    void Awake()
    {
        if(refreshBtn != null)
        {
            UIEventListener.Get(refreshBtn.gameObject).onClick = ClickRefresh;
        }

        if(closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = CloseWnd;
        }

        mutualExclusion = true;
    }

    public void ShowExploit()
    {
        if (exploitItem == null)
        {
            // Spawned once and kept in exploitItem; later opens only refill and rescale the same
            // icon.
            exploitItem = GameCenter.spawner.SpawnItemUI(exploit.transform, Vector3.zero, Vector3.one, true);
        }
        EquipmentInfo info = new EquipmentInfo(20, EquipmentBelongTo.PREVIEW);
        exploitItem.FillInfoForMall(info);
        exploitItem.transform.localScale = new Vector3(0.6f, 0.6f, 1);
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        if (exploit != null)
        {
            ShowExploit();
        }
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
            GameCenter.mallMng.OnRefreshMallEvent += RefreshMallList;
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate += RefProp;
        }
        else
        {
            GameCenter.mallMng.OnRefreshMallEvent -= RefreshMallList;
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate -= RefProp;
        }
    }

    private void RefreshMallList(int mallID)
    {
        // The event carries a mall id, and updates for any other mall are ignored.
        if (mallID != (int)curWndType) return;
        MallMngData data = GameCenter.mallMng.GetMallDicByMallId((int)curWndType);
        StoreRef m_mallref = ConfigMng.Instance.GetMallRef((int)curWndType);
        curMallRef = m_mallref;
        moneyNum.text = GameCenter.inventoryMng.GetNumberByID(curMallRef.mianRes).ToString();

        // A first entry of 0 means there is no stop-sell time. Otherwise, the first four entries
        // of offTimeList replace #0# to #3# in text template 8.
        if (m_mallref.offTimeList[0] == 0)
        {
            stopSellLab.SetActive(false);
        }
        else
        {
            stopSellLab.SetActive(true);
            TextReplaceConfigRef refer = ConfigMng.Instance.GetTextReplaceConfigRef(8);
            if (refer != null)
            {
                stopLeftTime.text = "[b][03f303]" + refer.textReplace.Replace("#0#", m_mallref.offTimeList[0].ToString()).Replace("#1#", m_mallref.offTimeList[1].ToString()).Replace("#2#", m_mallref.offTimeList[2].ToString()).Replace("#3#", m_mallref.offTimeList[3].ToString());
            }
        }

        // An autoFreshTimes of 0 hides the refresh panel; any other value is turned into the next
        // refresh time by the mall manager.
        if (data.autoFreshTimes == 0)
        {
            if (refreshObj != null)
            {
                refreshObj.SetActive(false);
            }
        }
        else
        {
            if (refreshObj != null)
            {
                refreshObj.SetActive(true);
            }
            if (nextRefreshTime != null)
            {
                nextRefreshTime.text = "[b]" + GameCenter.mallMng.ToDateTime(data.autoFreshTimes);

            }
        }

        // Every cached row is hidden first, so rows beyond the new cell count stay hidden when the
        // list gets shorter.
        for (int i = 0; i < allItems.Count; i++)
        {
            if (allItems[i] != null)
            {
                allItems[i].gameObject.SetActive(false);
            }
        }

        int index = 0;
        // Rows are reused by cell index and refilled by SetData, which receives the mall's
        // discount limit, the row index and SetBuy as the selection callback.
        for (int i = 0; i < data.mallCellDic.Count; i++)
        {
            if (!allItems.ContainsKey(i))
            {
                NormalMallItem item = NormalMallItem.CreateNew(data.mallCellDic[i], uiFather.transform);
                item.SetData(data.mallCellDic[i], m_mallref.discountLimit, index, SetBuy);
                allItems.Add(i, item);
            }
            else
            {
                allItems[i].SetData(data.mallCellDic[i], m_mallref.discountLimit, index, SetBuy);
            }
            (allItems[i]).gameObject.SetActive(true);
            index++;
        }

        if (uiFather != null)
        {
            uiFather.Reposition();
        }

        // Reselects a row so the detail panel shows refreshed data: the first row if nothing was
        // chosen yet, otherwise the row at whichOne. SendMessage calls OnClick on that row's
        // components.
        if (storeInfo == null)
        {
            if (allItems.Count != 0)
            {
                allItems[0].SendMessage("OnClick", allItems[0]);
            }
        }
        else
        {
            allItems[whichOne].SendMessage("OnClick", allItems[whichOne]);
        }
    }

    private void SetBuy(st.net.NetBase.store_cell_info info, int _index)
    {
        noLimitLab.gameObject.SetActive(false);
        allSoldLab.gameObject.SetActive(false);
        storeInfo = info;

        // Picking a different cell restarts the count at 1. Selecting the same cell again after a
        // refresh keeps the count, which RefreshBuyNum then clamps.
        if (whichOne != _index)
        {
            buyNum = 1;
        }
        whichOne = _index;
        if (storeInfo != null)
        {
            storeRef = ConfigMng.Instance.GetStoreCellRef((int)info.config_id);
            EquipmentInfo itemInfo = new EquipmentInfo(storeRef.itemId, EquipmentBelongTo.PREVIEW);
            EquipmentInfo resourceInfo = new EquipmentInfo(storeRef.costType, EquipmentBelongTo.PREVIEW);
            nameLab.text = "[b]" + itemInfo.ItemStrColor + itemInfo.ItemName;
            // Config descriptions store line breaks as a backslash followed by n, and these are
            // turned into real line breaks for the label.
            var desC = itemInfo.Description.Replace("\\n", "\r\n");
            itemDesLab.text = "[b]" + desC;

            if (qualityLab != null)
            {
                // Armor and weapons show the required profession's name before quality and family.
                // The name is in the item colour when it matches the current player's profession
                // and in red otherwise.
                if (itemInfo.Family == EquipmentFamily.ARMOR || itemInfo.Family == EquipmentFamily.WEAPON)
                {
                    StringBuilder str = new StringBuilder();
                    if (itemInfo.NeedProf == GameCenter.curMainPlayer.Prof)
                        str.Append(itemInfo.ItemStrColor).Append(ConfigMng.Instance.GetPlayerConfig(itemInfo.NeedProf).name).Append(itemInfo.QualityName).Append(itemInfo.FamilyName);
                    else
                        str.Append("[FF0000]").Append(ConfigMng.Instance.GetPlayerConfig(itemInfo.NeedProf).name).Append(itemInfo.QualityName).Append(itemInfo.FamilyName);
                    qualityLab.text = "[b]" + str.ToString();
                }
                else
                {
                    qualityLab.text = "[b]" + itemInfo.QualityName + itemInfo.FamilyName;
                }
            }

            buyTypeSpr.spriteName = resourceInfo.IconName;
            // 计算原价格和折扣后的价格
            int oriPrice = storeRef.costNum;
            // Discounted unit price in integer arithmetic: cost times rate times the mall limit,
            // divided by 10000 and truncated. For example, cost 100, rate 80 and limit 100 give
            // 100*80*100/10000 = 80, so both prices are shown.
            int discountPrice = storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit / 10000;
            // With no effective discount, the original-price icon is hidden and only the
            // discounted price and its icon stay visible.
            if (oriPrice == discountPrice)
            {
                oricostIcon.gameObject.SetActive(false);
            }
            else
            {
                if (oriPriceLab != null)
                {
                    oriPriceLab.text = "[b]" + oriPrice;
                }
                if (oricostIcon != null)
                {
                    oricostIcon.spriteName = resourceInfo.IconName;
                }
            }
            if (discountLab != null)
            {
                discountLab.text = "[b]" + discountPrice;
            }
            if (discountIcon != null)
            {
                discountIcon.spriteName = resourceInfo.IconName;
            }


            if (confirmItem == null)
            {
                // The confirm preview icon is spawned once and refilled with the item for every
                // selection.
                confirmItem = GameCenter.spawner.SpawnItemUI(itemFather, 1, null);
            }

            buyNumLab.text = "[b]" + buyNum.ToString();
            totalPrizeLab.text ="[b]" + ((int)storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit / 10000 * buyNum);
            confirmItem.FillInfo(itemInfo);
            RefreshBuyNum();
            // Assigning onClick replaces the earlier handler, so repeated selections leave a
            // single SureBuy binding.
            UIEventListener.Get(confirmBtn.gameObject).onClick = SureBuy;
        }
    }

    private void RefreshBuyNum()
    {
        // Cells flagged Only show the onlyOne marker and hide the limit labels; those labels are
        // changed in that branch only when onlyOne is assigned.
        if (!storeRef.Only)
        {
            if (onlyOne != null)
            {
                onlyOne.SetActive(false);
            }
            // 无限次数
            if (storeRef.buyLimits == 0)
            {
                label.gameObject.SetActive(false);
                noLimitLab.gameObject.SetActive(true);
            }
            else
            {
                label.gameObject.SetActive(true);
                // 没有剩余数量了
                if ((storeRef.buyLimits - storeInfo.buy_num) == 0)
                {
                    label.gameObject.SetActive(false);
                    allSoldLab.gameObject.SetActive(true);
                }
                else
                {
                    timesLab.text = "[b][ff1323]" + (storeRef.buyLimits - storeInfo.buy_num).ToString();
                    // The count is lowered to what remains. For example, with limit 5, 3 already
                    // bought and a count of 4, the count becomes 2.
                    buyNum = (storeRef.buyLimits - storeInfo.buy_num < buyNum) ? (int)(storeRef.buyLimits - storeInfo.buy_num) : buyNum;
                    buyNumLab.text = "[b]" + buyNum.ToString();
                    // This uses the same cost-first formula as elsewhere, so the rounding matches.
                    // For example cost 15, rate 50, limit 50: 15*50*50/10000=3.
                    totalPrizeLab.text = "[b]" + (storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit / 10000 * buyNum).ToString();
                }
            }
        }
        else
        {
            if (onlyOne != null)
            {
                onlyOne.SetActive(true);
                label.gameObject.SetActive(false);
                noLimitLab.gameObject.SetActive(false);
            }
        }

        // Cost type 5 counts the holdings of item ids 2 and 5 together; any other cost type counts
        // only the item with that id.
        if (storeRef.costType == 5)
        {
            resourceNum = GameCenter.inventoryMng.GetNumberByID(2) + GameCenter.inventoryMng.GetNumberByID(5);
        }
        else
        {
            resourceNum = GameCenter.inventoryMng.GetNumberByID(storeRef.costType);
        }

        // Without a limit, the cap is the number of whole units the funds cover; for example, 250
        // funds at unit price 80 give floor(3.125) = 3. With a limit, the cap is the remaining
        // count, whatever the funds.
        if (storeRef.buyLimits == 0)
        {
            maxNum = Mathf.FloorToInt((float)resourceNum / (storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit / 10000));
        }
        else
        {
            maxNum = (int)(storeRef.buyLimits - storeInfo.buy_num);
        }
    }


    private void SureBuy(GameObject go)
    {
        bool isSure = false;
        if (storeRef != null)
        {
            EquipmentInfo info = new EquipmentInfo((int)storeRef.costType, EquipmentBelongTo.PREVIEW);

            // Each check that fails shows a client message and stops the purchase: the limit is
            // used up, the count exceeds maxNum, or the funds cannot cover one unit.
            if (maxNum == 0 && storeRef.buyLimits != 0)
            {
                GameCenter.messageMng.AddClientMsg(124, delegate (object[] objs)
                {
                });
                return;
            }

            if (buyNum > maxNum)
            {
                GameCenter.messageMng.AddClientMsg(271);
                return;
            }

            // Funds below one discounted unit stop the purchase, and the message is filled with
            // the name of the cost item.
            if (Mathf.FloorToInt((float)resourceNum / (storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit / 10000)) == 0)
            {
                GameCenter.messageMng.AddClientMsg(12, new string[] { info.ItemName });
                return;
            }

            // NO needs nothing. VIP and MILITARY compare authorityLevel with the player's VIP or
            // military level and show a message when it is too low. Any other value leaves isSure
            // false, so nothing is bought.
            switch (storeRef.authorityType)
            {
                case AuthorityType.NO:
                    {
                        isSure = true;
                        break;
                    }
                case AuthorityType.VIP:
                    {
                        if (storeRef.authorityLevel > GameCenter.mainPlayerMng.MainPlayerInfo.CurVipLevel)
                            GameCenter.messageMng.AddClientMsg(205);
                        else
                            isSure = true;
                        break;
                    }
                case AuthorityType.MILITARY:
                    {
                        if (storeRef.authorityLevel > GameCenter.mainPlayerMng.MainPlayerInfo.MilitaryLv)
                            GameCenter.messageMng.AddClientMsg(206);
                        else
                            isSure = true;
                        break;
                    }
            }

            if (isSure)
            {
                // 允许购买再判断 包裹够不够
                int bagRest = GameCenter.inventoryMng.BagSumNum - GameCenter.inventoryMng.BagItemNum;
                EquipmentInfo sureItemInfo = new EquipmentInfo(storeRef.itemId, EquipmentBelongTo.PREVIEW);
                // Slots needed are the count divided by the stack size, rounded up; 25 items
                // stacking 10 need 3 slots. The purchase is blocked only when the bag reports full
                // and also lacks that many free slots.
                int bagNeed = Mathf.CeilToInt(buyNum / (float)sureItemInfo.StackMaxCount);

                if (GameCenter.inventoryMng.IsBagFull && bagNeed > bagRest)
                {
                    GameCenter.messageMng.AddClientMsg(18);
                    return;
                }

                // The dialog shows the total-price label and the cost name. On confirm, it sends
                // the guild mall id, the cell id and the count, then recomputes the cap and funds
                // from the current storeInfo.
                GameCenter.messageMng.AddClientMsg(469, new string[] { totalPrizeLab.text, storeRef.costName }, delegate (object[] objs)
                {
                    GameCenter.mallMng.C2S_BuyItem((int)curWndType, (int)storeInfo.cell_id, buyNum);
                    RefreshBuyNum();
                },

                delegate (object[] objs)
                {

                });
            }
        }
    }

    private void ClickRefresh(GameObject go)
    {
        // Asks for confirmation showing the refresh cost. The confirm callback compares that cost
        // with the player's DiamondCount and shows the shortage message when the cost is higher.
        GameCenter.messageMng.AddClientMsg(136, new string[] { curMallRef.refrshCost.ToString() }, delegate (object[] objs)
        {
            if (curMallRef.refrshCost > GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount)
            {
                GameCenter.messageMng.AddClientMsg(12, new string[] { new EquipmentInfo(2, EquipmentBelongTo.PREVIEW).ItemName });
            }
        },

        delegate (object[] objs)
        {

        });
    }

    private void CloseWnd(GameObject _obj)
    {
        // Closing also switches back to the guild main window on its daily sub-page.
        GameCenter.uIMng.HideGUI(GUIType.GUILDSTROE);
        GameCenter.uIMng.SwitchToUI(GUIType.GUILDMAIN, SubGUIType.GUILDEDAILY, GUIType.NONE);
    }

    /// <summary>
    /// The arguments are ignored; any base update simply rereads the count of the mall's main
    /// currency.
    /// </summary>
    public void RefProp(ActorBaseTag _tag, int _i, bool _a)
    {
        MoneyNumChange();
    }

    private void MoneyNumChange()
    {
        if (curMallRef != null)
        {
            moneyNum.text = GameCenter.inventoryMng.GetNumberByID(curMallRef.mianRes).ToString();
        }
    }

    /// 到英雄杀手界面

    private void OpenAdventureWnd()
    {
        GameCenter.uIMng.SwitchToUI(GUIType.HEROKILLER, GUIType.NONE);
    }

    public void AddBuyNum()
    {
        if (buyNum < maxNum)
        {
            // Steps by 10 once the count is at least 10 and ten more still fit, otherwise by 1;
            // with maxNum 25 the count goes 1 to 10, then 20, then 21. At or above the cap, the
            // count is set to maxNum (or to 1 when maxNum is 0) and message 166 is shown.
            if (buyNum >= 10 && buyNum + 10 <= maxNum)
            {
                buyNum = buyNum + 10;
            }
            else
            {
                buyNum = buyNum + 1;
            }
        }
        else
        {
            if (maxNum == 0)
            {
                buyNum = 1;
            }
            else
            {
                buyNum = maxNum;
            }
            GameCenter.messageMng.AddClientMsg(166);
        }

        buyNumLab.text = "[b]" + buyNum.ToString();
        totalPrizeLab.text = "[b]" + (storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit / 10000 * buyNum).ToString();
    }

    public void ReduceBuyNum()
    {
        // The count never drops below 1; the total is recomputed with the same truncated unit
        // price.
        if (buyNum <= 1) return;
        buyNum = buyNum - 1;
        buyNumLab.text = "[b]" + buyNum.ToString();
        totalPrizeLab.text = "[b]" + (storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit / 10000 * buyNum).ToString();
    }

    /// <summary>
    /// Returns the confirm preview and exploit icons to the spawner if they were ever created.
    /// </summary>
    protected override void ProcessDestroy()
    {
        base.ProcessDestroy();
        if (confirmItem != null)
        {
            GameCenter.spawner.DespawnItemUI(confirmItem);
        }
        if (exploitItem != null)
        {
            GameCenter.spawner.DespawnItemUI(exploitItem);
        }
    }

}
