/*
 * Runs a shop window for one mall type, given by curWndType. Opening it asks the mall manager to
 * refresh, and the refresh event makes RefreshMallList rebuild the cell items and then click one,
 * which calls SetBuy through the item's callback. SetBuy fills the detail panel and the prices,
 * and RefreshBuyNum derives the remaining limit, funds and maxNum. AddBuyNum and ReduceBuyNum step
 * buyNum, and SureBuy checks it before the purchase is confirmed. storeInfo, storeRef, curMallRef,
 * buyNum, maxNum and whichOne are shared across these calls.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using st.net.NetBase;

public class NpcMallWnd : GUIBase {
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

    public UIButton refreshBtn;
    public GameObject refreshObj;
    public UILabel nextRefreshTime;
    public GameObject stopSellLab;
    public UILabel stopLeftTime;

    /// <summary>
    /// Keys the mall data, the StoreRef config and the refresh filter; events for other mall ids
    /// are ignored.
    /// </summary>
    protected MallType curWndType = MallType.NPCMALL;
    public UIScrollView scrollView;

    public GameObject[] beanSprBg = new GameObject[5];
    public GameObject[] beanSpr = new GameObject[5];

    public UILabel timesLab;
    public GameObject label;
    public UILabel allSoldLab;
    public UILabel noLimitLab;
    public UILabel moneyNum;
    public GameObject closeBtn;
    protected ItemUI confirmItem;

    protected st.net.NetBase.store_cell_info storeInfo;
    protected StoreCellRef storeRef;
    protected StoreRef curMallRef;
    /// <summary>
    /// Upper bound for buyNum, set by RefreshBuyNum: either the purchases left under the limit, or
    /// the number affordable when there is no limit.
    /// </summary>
    protected int maxNum;
    protected int buyNum = 1;
    protected int resourceNum;
    /// <summary>
    /// Index of the selected cell; it stays -1 until the first SetBuy call.
    /// </summary>
    protected int whichOne = -1;
    protected int curSelect;

    /// <summary>
    /// Keyed by cell index from 0 upward. Items are created once and reused, and extras are hidden
    /// instead of removed when the mall shrinks.
    /// </summary>
    protected Dictionary<int, NormalMallItem> allItems = new Dictionary<int, NormalMallItem>();

    public GameObject coin;
    public GameObject onlyOne;
    protected ItemUI coinItem;

    void Awake()
    {
        if (refreshBtn != null)
        {
            UIEventListener.Get(refreshBtn.gameObject).onClick = ClickRefresh;
        }

        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = CloseWnd;
        }

        this.mutualExclusion = true;
    }

    void ShowCoin()
    {
        if (coinItem == null)
        {
            // Spawned once and reused on later opens.
            coinItem = GameCenter.spawner.SpawnItemUI(coin.transform,Vector3.zero, Vector3.one, true);
        }
        EquipmentInfo ecoin = new EquipmentInfo(31, EquipmentBelongTo.PREVIEW);
        coinItem.FillInfoForMall(ecoin);
        coinItem.transform.localScale = new Vector3(0.6f, 0.6f, 1f);
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        if (coin != null)
        {
            ShowCoin();
        }

        // The list itself is filled only when OnRefreshMallEvent comes back for this mall type.
        GameCenter.mallMng.C2S_AskRefresh((int)OPERATE_TYPE.REFRESH, (int)curWndType);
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
            GameCenter.mallMng.OnRefreshMallEvent += RefreshMallList;
            // Base stat updates refresh the currency label through RefProp.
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
        if (mallID != (int)curWndType) return;

        MallMngData data = GameCenter.mallMng.GetMallDicByMallId((int)curWndType);

        StoreRef _curMallRef = ConfigMng.Instance.GetMallRef((int)curWndType);
        curMallRef = _curMallRef;

        moneyNum.text = GameCenter.inventoryMng.GetNumberByID(curMallRef.mianRes).ToString();

        // A first entry of 0 hides the stop-sell notice. Otherwise four entries replace the #0# to
        // #3# placeholders, so offTimeList needs at least four values.
        if (_curMallRef.offTimeList[0] == 0)
        {
            stopSellLab.SetActive(false);
        }
        else
        {
            stopSellLab.SetActive(true);
            TextReplaceConfigRef stopTimeRef = ConfigMng.Instance.GetTextReplaceConfigRef((int)TextReplaceType.LIMIT_TIME);
            if (stopTimeRef != null)
            {
                stopLeftTime.text = "[b][03f303]" + stopTimeRef.textReplace
                    .Replace("#0#", _curMallRef.offTimeList[0].ToString())
                    .Replace("#1#", _curMallRef.offTimeList[1].ToString())
                    .Replace("#2#", _curMallRef.offTimeList[2].ToString())
                    .Replace("#3#", _curMallRef.offTimeList[3].ToString())
                    ;
            }
        }

        // An autoFreshTimes of 0 hides the refresh area; otherwise the value is formatted by the
        // mall manager.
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

        // Hides every existing item first, so cells that are no longer present stay hidden.
        for (int i = 0; i < allItems.Count; i++)
        {
            if (allItems[i] != null)
            {
                allItems[i].gameObject.SetActive(false);
            }
        }

        int index = 0;

        // Reuses the item at each index or creates it; index always equals i here.
        for (int i = 0; i < data.mallCellDic.Count; i++)
        {
            if (!allItems.ContainsKey(i))
            {
                NormalMallItem item = NormalMallItem.CreateNew(data.mallCellDic[i], uiFather.transform);
                item.SetData(data.mallCellDic[i], _curMallRef.discountLimit, index, SetBuy);
                allItems.Add(i, item);
            }
            else
            {
                allItems[i].SetData(data.mallCellDic[i], _curMallRef.discountLimit, index, SetBuy);
            }

            allItems[i].gameObject.SetActive(true);
            index++;
        }

        if (uiFather != null)
        {
            uiFather.Reposition();
        }

        // On the first fill no item is selected yet, so the first cell is clicked; later refreshes
        // click whichOne again, keeping the selection and going through SetBuy again.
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

    /// <summary>
    /// Fills the detail panel for a clicked cell. The quantity resets to 1 only when a different
    /// cell is chosen, so a refresh of the same cell keeps the count.
    /// </summary>
    private void SetBuy(st.net.NetBase.store_cell_info info, int _index)
    {
        noLimitLab.gameObject.SetActive(false);
        allSoldLab.gameObject.SetActive(false);

        storeInfo = info;

        if (whichOne != _index)
        {
            buyNum = 1;
        }

        whichOne = _index;

        if (storeInfo != null)
        {
            storeRef = ConfigMng.Instance.GetStoreCellRef((int)info.config_id);
            EquipmentInfo item = new EquipmentInfo((int)storeRef.itemId, EquipmentBelongTo.PREVIEW);
            EquipmentInfo resourceRef = new EquipmentInfo((int)storeRef.costType, EquipmentBelongTo.PREVIEW);
            nameLab.text = "[b]" + item.ItemStrColor + item.ItemName;
            string des = item.Description.Replace("\\n", "\r\n");
            itemDesLab.text = "[b]" + des;

            if (qualityLab != null)
            {
                // For weapons and armour, the profession name is drawn in the item's colour when
                // it matches the player's profession and in red when it does not.
                if (item.Family == EquipmentFamily.ARMOR || item.Family == EquipmentFamily.WEAPON)
                {
                    StringBuilder sb = new StringBuilder();
                    if (item.NeedProf == GameCenter.curMainPlayer.Prof)
                    {
                        sb.Append(item.ItemStrColor).Append(ConfigMng.Instance.GetPlayerConfig(item.NeedProf).name).Append(item.QualityName).Append(item.FamilyName);
                    }
                    else
                    {
                        sb.Append("[FF0000]").Append(ConfigMng.Instance.GetPlayerConfig(item.NeedProf).name).Append(item.QualityName).Append(item.FamilyName);
                    }
                    qualityLab.text = "[b]" + sb.ToString();
                }
                else
                {
                    qualityLab.text = "[b]" + item.QualityName + item.FamilyName;
                }
            }

            buyTypeSpr.spriteName = resourceRef.IconName;
            int realPrice = storeRef.costNum;
            // Unit price after discount, with integer math that truncates: costNum 200,
            // discountRate 80 and discountLimit 100 give 1600000 / 10000 = 160. When it equals
            // costNum, the original price icon is hidden.
            int discount = (storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit) / 10000;

            if (realPrice == discount)
            {
                oricostIcon.gameObject.SetActive(false);
            }
            else
            {
                if (oriPriceLab != null)
                {
                    oriPriceLab.text = "[b]" + realPrice;
                }

                if (oricostIcon != null)
                {
                    oricostIcon.gameObject.SetActive(true);
                    oricostIcon.spriteName = resourceRef.IconName;
                }
            }

            if (discountLab != null)
            {
                discountLab.text = "[b]" + discount;
            }

            if (discountIcon != null)
            {
                discountIcon.spriteName = resourceRef.IconName;
            }

            if (confirmItem == null)
            {
                // Spawned once and refilled for each selection.
                confirmItem = GameCenter.spawner.SpawnItemUI(this.itemFather, 1, null);
            }

            buyNumLab.text = "[b]" + buyNum.ToString();
            // Total is unit price times quantity, so 160 × 3 shows 480. RefreshBuyNum below may
            // clamp buyNum and overwrite this text.
            totalPrizeLab.text = "[b]" + ((storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit) / 10000) * buyNum;
            confirmItem.FillInfo(item);

            RefreshBuyNum();

            // Reassigned with = on each selection, so only one confirm handler is ever attached.
            UIEventListener.Get(confirmBtn.gameObject).onClick = SureBuy;
        }
    }

    /// <summary>
    /// Derives the limit display, the clamped buyNum, resourceNum and maxNum from storeRef and
    /// storeInfo. It needs both to be set, so it runs only after a selection.
    /// </summary>
    private void RefreshBuyNum()
    {
        if (!storeRef.Only)
        {
            if (onlyOne != null)
            {
                onlyOne.SetActive(false);
            }

            // A buyLimits of 0 means unlimited: the remaining-count label is hidden and the
            // no-limit label is shown.
            if (storeRef.buyLimits == 0)
            {
                label.gameObject.SetActive(false);
                noLimitLab.gameObject.SetActive(true);
            }
            else
            {
                label.gameObject.SetActive(true);
                if (storeRef.buyLimits - storeInfo.buy_num == 0)
                {
                    label.gameObject.SetActive(false);
                    allSoldLab.gameObject.SetActive(true);
                }
                else
                {
                    timesLab.text = "[b][ff1323]" + (storeRef.buyLimits - storeInfo.buy_num).ToString();
                    // Clamps the quantity to what remains: a limit of 5 with 3 bought and buyNum 4
                    // leaves 2, so buyNum becomes 2.
                    buyNum = storeRef.buyLimits - storeInfo.buy_num < buyNum ? (int)(storeRef.buyLimits - storeInfo.buy_num) : buyNum;
                    buyNumLab.text = "[b]" + buyNum.ToString();
                    // Same unit price formula as SetBuy and AddBuyNum: multiply before dividing by
                    // 10000 so the rate is not truncated to zero first.
                    totalPrizeLab.text = "[b]" + ((storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit / 10000) * buyNum).ToString();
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

        if (storeRef.costType == (int)EquipmentType.BIND_STONE)
        {
            // Prices in BIND_STONE may also be paid from DIAMOND, so both balances are added.
            resourceNum = GameCenter.inventoryMng.GetNumberByID((int)EquipmentType.DIAMOND) + GameCenter.inventoryMng.GetNumberByID((int)EquipmentType.BIND_STONE);
        }
        else
        {
            resourceNum = GameCenter.inventoryMng.GetNumberByID(storeRef.costType);
        }

        // When unlimited, maxNum is the number affordable: 500 of the currency at a unit price of
        // 160 gives 3. When limited, maxNum is the count still allowed.
        if (storeRef.buyLimits == 0)
        {
            maxNum = Mathf.FloorToInt((float)resourceNum / (float)((storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit) / 10000));
        }
        else
        {
            maxNum = storeRef.buyLimits - (int)storeInfo.buy_num;
        }
    }

    /// <summary>
    /// Checks, in order, the purchase limit, funds and quantity, authority, and bag space, then
    /// asks for confirmation before sending the purchase.
    /// </summary>
    private void SureBuy(GameObject go)
    {
        bool canBuy = false;

        if (storeRef != null)
        {
            EquipmentInfo resourceRef = new EquipmentInfo((int)storeRef.costType, EquipmentBelongTo.PREVIEW);

            if (maxNum == 0 && storeRef.buyLimits != 0)
            {
                GameCenter.messageMng.AddClientMsg(124);
                return;
            }

            // Integer division yields 0 when the funds do not cover one unit, for example 100 /
            // 160. A quantity above maxNum is rejected by the same message.
            if (Mathf.FloorToInt(resourceNum / (storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit / 10000)) == 0 || buyNum > maxNum)
            {
                GameCenter.messageMng.AddClientMsg(12, resourceRef.ItemName);
                return;
            }

            // Only NO, VIP and MILITARY are handled here; any other authority type leaves canBuy
            // false, so the purchase silently stops.
            switch (storeRef.authorityType)
            {
                case AuthorityType.NO:
                    canBuy = true;
                    break;

                case AuthorityType.VIP:
                    if (storeRef.authorityLevel > GameCenter.mainPlayerMng.MainPlayerInfo.CurVipLevel)
                    {
                        GameCenter.messageMng.AddClientMsg(205);
                    }
                    else
                    {
                        canBuy = true;
                    }
                    break;

                case AuthorityType.MILITARY:
                    if (storeRef.authorityLevel > GameCenter.mainPlayerMng.MainPlayerInfo.MilitaryLv)
                    {
                        GameCenter.messageMng.AddClientMsg(206);
                    }
                    else
                    {
                        canBuy = true;
                    }
                    break;
            }

            if (canBuy)
            {
                int emptyCount = GameCenter.inventoryMng.BagSumNum - GameCenter.inventoryMng.BagItemNum;
                EquipmentInfo info = new EquipmentInfo(storeRef.itemId, EquipmentBelongTo.PREVIEW);
                // Slots needed are the quantity divided by the stack size, rounded up: 25 items
                // with a stack of 10 need 3. The purchase is blocked only when IsBagFull is true
                // and more slots are needed than are free.
                int newCount = Mathf.CeilToInt(buyNum / (float)info.StackMaxCount);

                if (GameCenter.inventoryMng.IsBagFull && newCount > emptyCount)
                {
                    GameCenter.messageMng.AddClientMsg(18);
                    return;
                }

                // The confirmation shows the current total text and cost name. On confirm it sends
                // the purchase and reruns RefreshBuyNum with the storeInfo held at that moment.
                GameCenter.messageMng.AddClientMsg(469, new string[] { totalPrizeLab.text, storeRef.costName }, (args) =>
                {
                    GameCenter.mallMng.C2S_BuyItem((int)curWndType, (int)storeInfo.cell_id, buyNum);
                    RefreshBuyNum();
                }, (args) =>
                {

                });
            }
        }
    }

    /// <summary>
    /// Shows the refresh cost for confirmation. On confirm it compares the cost with the diamond
    /// count before asking the server for a paid refresh.
    /// </summary>
    private void ClickRefresh(GameObject go)
    {
        GameCenter.messageMng.AddClientMsg(136, new string[] { curMallRef.refrshCost.ToString() }, (y) =>
        {
            if (curMallRef.refrshCost > GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount)
            {
                GameCenter.messageMng.AddClientMsg(12, new EquipmentInfo((int)EquipmentType.DIAMOND, EquipmentBelongTo.PREVIEW).ItemName);
            }
            else
            {
                GameCenter.mallMng.C2S_AskRefresh((int)OPERATE_TYPE.MASTER_REFRESHGHOME, (int)curWndType);
            }
        }, (x) =>
        {

        });
    }

    private void CloseWnd(GameObject _obj)
    {
        GameCenter.uIMng.HideGUI(GUIType.NPCSTORE);
    }

    /// <summary>
    /// Ignores its arguments; any base stat update just re-reads the currency count.
    /// </summary>
    public void RefProp(ActorBaseTag _tag, int _i,bool _a)
    {
        MoneyNumChange();
    }

    void MoneyNumChange()
    {
        // curMallRef is null until the first list refresh, so updates that arrive earlier are
        // skipped.
        if (curMallRef != null)
        {
            moneyNum.text = GameCenter.inventoryMng.GetNumberByID(curMallRef.mianRes).ToString();
        }
    }


    private void OpenAdventureWnd()
    {
        GameCenter.uIMng.SwitchToUI(GUIType.HEROKILLER, GUIType.NONE);
    }

    #region AddAndReduce
    /// <summary>
    /// Steps by 10 once buyNum is at least 10 and the result stays within maxNum, otherwise by 1.
    /// With maxNum 30, buyNum goes 5 to 6, 10 to 20, and 25 to 26. At or above the cap, buyNum
    /// becomes maxNum, or 1 when maxNum is 0, and a message is shown.
    /// </summary>
    public void AddBuyNum()
    {
        if (buyNum < maxNum)
        {
            buyNum = buyNum >= 10 && buyNum + 10 <= maxNum ? buyNum + 10 : buyNum + 1;
        }
        else
        {
            buyNum = maxNum == 0 ? buyNum = 1 : buyNum = (int)maxNum;
            GameCenter.messageMng.AddClientMsg(166);
        }

        buyNumLab.text = "[b]" + buyNum.ToString();
        totalPrizeLab.text = "[b]" + ((storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit / 10000) * buyNum).ToString();
    }

    /// <summary>
    /// Never goes below 1; the total uses the same unit price formula as SetBuy.
    /// </summary>
    public void ReduceBuyNum()
    {
        if (buyNum <= 1)
            return;
        buyNum--;
        buyNumLab.text = "[b]" + buyNum.ToString();
        totalPrizeLab.text = "[b]" + ((storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit / 10000) * buyNum).ToString();
    }

    #endregion

    /// <summary>
    /// Returns the spawned confirm and coin items to the spawner when the window is destroyed.
    /// </summary>
    protected override void ProcessDestroy()
    {
        base.ProcessDestroy();
        if (confirmItem != null)
        {
            GameCenter.spawner.DespawnItemUI(confirmItem);
        }
        if(coinItem != null)
        {
            GameCenter.spawner.DespawnItemUI(coinItem);
        }

    }
}
