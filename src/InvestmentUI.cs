/*
 * Renders one row of an investment or recharge reward list. Each Set method stores its record and
 * records the row kind in chargeInvestment. It then fills labels and icons and shows at most one
 * of the receive button, the finished marker or the waiting marker, judged from progress held by
 * GameCenter.investmentMng. The button wired in Awake goes through OnClickReceive, which uses
 * chargeInvestment to choose the request and the record to send, so a row must be filled by a Set
 * call before it is clicked. Reward icons are spawned under gridObj once per index, cached in
 * itemsItemUI, reused on refills and despawned in OnDestroy.
 */
using UnityEngine;
using System.Collections.Generic;

public class InvestmentUI : MonoBehaviour 
{
    public ItemUI itemUIObj;
    public UILabel desLab;
    public UILabel numLab;
    public UILabel getRewardDes;
    /// <summary>
    /// Claim button; its click handler is bound once in Awake and reads the state fields at click
    /// time.
    /// </summary>
    public GameObject buttonObj;
    public GameObject waitObj;
    /// <summary>
    /// Shown when the reward counts as received; SetVipMenber also routes its clicks to a caller
    /// callback.
    /// </summary>
    public GameObject finishObj;
    public UIGrid gridObj;

    /// <summary>
    /// Each record holds the last value passed to its Set method; OnClickReceive reads only the one
    /// that matches chargeInvestment.
    /// </summary>
    DiamondInvestmentInfo diamondInvestInfo = null;
    MonthInvestmentInfo monthInvestmentInfo = null;
    VipInvestmentInfo vipInvestmentInfo = null;
    CumulativeChargeInfo cumulativeChargeInfo = null;
    DailyRechargeInfo dailyRechargeInfo;
    TotalConsumeData totalConsumeData;
    /// <summary>
    /// Row kind set by every Set method except SetVipMenber; until one runs it holds the enum's
    /// default value.
    /// </summary>
    ChargeInvestment chargeInvestment;


    /// <summary>
    /// Icon cache keyed by position in the reward list. Entries are only added at the first missing
    /// index, so keys stay dense from 0 to Count-1, which lets Count bound the index loops here and
    /// in OnDestroy.
    /// </summary>
    Dictionary<int, ItemUI> itemsItemUI = new Dictionary<int, ItemUI>();
    List<EquipmentInfo> rewardList = new List<EquipmentInfo>();
    void Awake()
    {       
        if (buttonObj != null)
        {
            // Assigned with = so any handler set earlier on the listener is replaced, not stacked.
            UIEventListener.Get(buttonObj).onClick = OnClickReceive;
        }
    }
    /// <summary>
    /// Fills a VIP card preview and sends finishObj clicks to the caller's callback, with the card
    /// as the listener parameter. It leaves chargeInvestment and the marker states unchanged.
    /// </summary>
    public void SetVipMenber(VipCardRef vipCardRef, UIEventListener.VoidDelegate _callback)
    {
        if (vipCardRef != null)
        {
            EquipmentInfo equip = new EquipmentInfo(vipCardRef.itemID, EquipmentBelongTo.PREVIEW);
            if (equip != null && itemUIObj != null)
            {
                itemUIObj.FillInfo(equip);
            }
            if (desLab != null)
            {
                desLab.text = vipCardRef.name;
            }
            if (numLab != null)
            {
                numLab.text = vipCardRef.buyPrice.ToString();
            }
            if (finishObj != null)
            {
                // Removing before adding keeps exactly one subscription when the same callback is
                // set again on a reused row.
                UIEventListener.Get(finishObj).onClick -= _callback;
                UIEventListener.Get(finishObj).onClick += _callback;
                UIEventListener.Get(finishObj).parameter = vipCardRef;
            }
        }
    }
    /// <summary>
    /// Fills a diamond investment row; _isInvestment lets a caller show the row with every marker
    /// hidden.
    /// </summary>
    public void SetDiamondInvestment(DiamondInvestmentInfo diamondInvestRef ,bool _isInvestment)
    {
        if (diamondInvestRef != null)
        {
            diamondInvestInfo = diamondInvestRef;
            chargeInvestment = ChargeInvestment.Diamond;
            if (desLab != null)
            {
                desLab.text = diamondInvestRef.des;
            }
            if (getRewardDes != null)
            {
                getRewardDes.text = diamondInvestRef.GetRewardDes;
            }
           
            // Builds the preview from item id 5 and passes DiamondReward in the same argument
            // position that SetDailyCharge uses for ItemNum.
            EquipmentInfo equip = new EquipmentInfo(5, diamondInvestRef.DiamondReward, EquipmentBelongTo.PREVIEW);
            if (equip != null && itemUIObj != null)
            {
                itemUIObj.FillInfo(equip);
            }
            // All markers are hidden first so a reused row never keeps an earlier state; at most
            // one is turned back on below.
            if (buttonObj != null)
            {
                buttonObj.SetActive(false);
            }
            if (finishObj != null)
            {
                finishObj.SetActive(false);
            }
            if (waitObj != null)
            {
                waitObj.SetActive(false);
            }
            // Markers appear only when _isInvestment and diamondSort are both true and the player
            // level has reached Level. CustId at or below diamondReward shows finished; otherwise
            // PreID at or below diamondReward shows the button, and any other case shows wait.
            // With diamondReward 3: CustId 3 is finished, CustId 4 with PreID 3 is claimable, and
            // CustId 5 with PreID 4 waits.
            if (_isInvestment && GameCenter.investmentMng.diamondSort)
            {
                if (diamondInvestRef.Level <= GameCenter.mainPlayerMng.MainPlayerInfo.Level)
                {
                    if (diamondInvestRef.CustId <= GameCenter.investmentMng.diamondReward)
                    {
                        if (finishObj != null)
                        {
                            finishObj.SetActive(true);
                        }
                    }
                    else if (diamondInvestRef.CustId > GameCenter.investmentMng.diamondReward)
                    {
                        if (diamondInvestRef.PreID <= GameCenter.investmentMng.diamondReward)
                        {
                            if (buttonObj != null)
                            {
                                buttonObj.SetActive(true);
                            }
                        }
                        else if (diamondInvestRef.PreID > GameCenter.investmentMng.diamondReward)
                        {
                            if (waitObj != null)
                            {
                                waitObj.SetActive(true);
                            }
                        }
                    }
                }
            }

        }
    }
    /// <summary>
    /// Fills a month-card investment row. It uses the same finished, claim and wait ladder as the
    /// diamond row, but gates on login days instead of level and has no extra flag.
    /// </summary>
    public void SetMonthCardInvestment(MonthInvestmentInfo monthInvestRef)
    {
        if (monthInvestRef != null)
        {
            monthInvestmentInfo = monthInvestRef;
            chargeInvestment = ChargeInvestment.Month;
            if (desLab != null)
            {
                desLab.text = monthInvestRef.des;
            }
            if (getRewardDes != null)
            {
                getRewardDes.text = monthInvestRef.GetRewardDes;
            }

            if (buttonObj != null)
            {
                buttonObj.SetActive(false);
            }
            if (finishObj != null)
            {
                finishObj.SetActive(false);
            }
            if (waitObj != null)
            {
                waitObj.SetActive(false);
            }

            // With monthSort set and monthLoginDays at least NeedDays: an ID up to monthReward is
            // finished, and a higher ID is claimable if PreID is at most monthReward, otherwise
            // waiting. For example, with monthReward 2 and 6 login days, ID 3 needing 5 days with
            // PreID 2 is claimable. Short of the days, all markers stay hidden.
            if (GameCenter.investmentMng.monthSort)
            {
                if (monthInvestRef.NeedDays <= GameCenter.investmentMng.monthLoginDays)
                {
                    if (monthInvestRef.ID <= GameCenter.investmentMng.monthReward)
                    {
                        if (finishObj != null)
                        {
                            finishObj.SetActive(true);
                        }
                    }
                    else if (monthInvestRef.ID > GameCenter.investmentMng.monthReward)
                    {
                        if (monthInvestRef.PreID <= GameCenter.investmentMng.monthReward)
                        {
                            if (buttonObj != null)
                            {
                                buttonObj.SetActive(true);
                            }
                        }
                        else if (monthInvestRef.PreID > GameCenter.investmentMng.monthReward)
                        {
                            if (waitObj != null)
                            {
                                waitObj.SetActive(true);
                            }
                        }
                    }
                }
            }
            
            // Icons beyond the new list length are hidden first, then each index is refilled. For
            // example, a cache of 4 with a list of 2 hides indices 2 and 3 and refills 0 and 1.
            if (gridObj != null)
            {
                for (int i = monthInvestRef.rewardList.Count; i < itemsItemUI.Count; i++)
                {
                    itemsItemUI[i].gameObject.SetActive(false);
                }
                for (int i = 0; i < monthInvestRef.rewardList.Count; i++)
                {
                    EquipmentInfo equipInfo = monthInvestRef.rewardList[i];
                    if (!itemsItemUI.ContainsKey(i))
                    {
                        // A spawn happens only for an index the cache has never held, so refills
                        // reuse the existing ItemUI objects.
                        ItemUI itemUI = GameCenter.spawner.SpawnItemUI(gridObj.transform, Vector3.zero, Vector3.one, true);
                        itemUI.FillInfo(equipInfo);
                        itemsItemUI.Add(i, itemUI);
                    }
                    else
                    {
                        itemsItemUI[i].FillInfo(equipInfo);
                    }
                    itemsItemUI[i].gameObject.SetActive(true);
                }
                // Reposition runs after the active set of icons changes so the layout follows it.
                gridObj.Reposition();
            }
        }
    }

    /// <summary>
    /// Fills a VIP investment row with the month row's ladder, driven by vipSort, vipLoginDays and
    /// vipReward instead.
    /// </summary>
    public void SetVipInvestment(VipInvestmentInfo vipInvestRef)
    {
         if (vipInvestRef != null)
         {
             vipInvestmentInfo = vipInvestRef;
             chargeInvestment = ChargeInvestment.Vip;
             if (desLab != null)
             {
                 desLab.text = vipInvestRef.des;
             }
             if (getRewardDes != null)
             {
                 getRewardDes.text = vipInvestRef.GetRewardDes;
             }

             if (buttonObj != null)
             {
                 buttonObj.SetActive(false);
             }
             if (finishObj != null)
             {
                 finishObj.SetActive(false);
             }
             if (waitObj != null)
             {
                 waitObj.SetActive(false);
             }
             // Example: with vipReward 1, ID 2 with PreID 1 is claimable once vipLoginDays reaches
             // NeedDays; ID 3 with PreID 2 waits.
             if (GameCenter.investmentMng.vipSort)
             {
                 if (vipInvestRef.NeedDays <= GameCenter.investmentMng.vipLoginDays)
                 {
                     if (vipInvestRef.ID <= GameCenter.investmentMng.vipReward)
                     {
                         if (finishObj != null)
                         {
                             finishObj.SetActive(true);
                         }
                     }
                     else if (vipInvestRef.ID > GameCenter.investmentMng.vipReward)
                     {
                         if (vipInvestRef.PreID <= GameCenter.investmentMng.vipReward)
                         {
                             if (buttonObj != null)
                             {
                                 buttonObj.SetActive(true);
                             }
                         }
                         else if (vipInvestRef.PreID > GameCenter.investmentMng.vipReward)
                         {
                             if (waitObj != null)
                             {
                                 waitObj.SetActive(true);
                             }
                         }
                     }
                 }
             }
             
             // Same icon refill as the month row: hide the surplus indices, refill or spawn each
             // index, then reposition.
             if (gridObj != null)
             {
                 for (int i = vipInvestRef.rewardList.Count; i < itemsItemUI.Count; i++)
                 {
                     itemsItemUI[i].gameObject.SetActive(false);
                 }
                 for (int i = 0; i < vipInvestRef.rewardList.Count; i++)
                 {
                     EquipmentInfo equipInfo = vipInvestRef.rewardList[i];
                     if (!itemsItemUI.ContainsKey(i))
                     {
                         ItemUI itemUI = GameCenter.spawner.SpawnItemUI(gridObj.transform, Vector3.zero, Vector3.one, true);
                         itemUI.FillInfo(equipInfo);
                         itemsItemUI.Add(i, itemUI);
                     }
                     else
                     {
                         itemsItemUI[i].FillInfo(equipInfo);
                     }
                     itemsItemUI[i].gameObject.SetActive(true);
                 }
                 gridObj.Reposition();
             }
         }
    }

    /// <summary>
    /// Fills a cumulative-charge row. There is no sort flag gate here, so one of the three markers
    /// is always chosen.
    /// </summary>
    public void SetCumulative(CumulativeChargeInfo chargeSumsetRef)
    {
        if (chargeSumsetRef != null)
        {
            cumulativeChargeInfo = chargeSumsetRef;
            chargeInvestment = ChargeInvestment.Cumulative;

            if (numLab != null)
            {
                // Shows progress as current over target, for example "120/300".
                numLab.text = GameCenter.investmentMng.cumulativeDiamond + "/" + chargeSumsetRef.ChargeSumNum;
            }
            if (buttonObj != null)
            {
                buttonObj.SetActive(false);
            }
            if(finishObj != null)
            {
                finishObj.SetActive(false);
            }
            if (waitObj != null)
            {
                waitObj.SetActive(false);
            }

            // Once the target is reached, a record found by CumulativeDicById for this id marks
            // the reward as received (finished) and no record means it is claimable; below the
            // target the row waits.
            if (chargeSumsetRef.ChargeSumNum <= GameCenter.investmentMng.cumulativeDiamond)
            {
                CumulativeData cumulativeChargeDt = GameCenter.investmentMng.CumulativeDicById(chargeSumsetRef.id);
                if (cumulativeChargeDt != null)
                {
                    if (finishObj != null)
                    {
                        finishObj.SetActive(true);
                    }
                }
                else
                {
                    if (buttonObj != null)
                    {
                        buttonObj.SetActive(true);
                    }
                }
            }
            else
            {
                if (waitObj != null)
                {
                    waitObj.SetActive(true);
                }
            }
            if (waitObj != null)
            {
                // The wait marker also acts as a shortcut that switches to the recharge window. It
                // is assigned with = so repeated refills replace the handler rather than add to
                // it.
                UIEventListener.Get(waitObj).onClick = delegate(GameObject x) 
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.NEWRECHARGEWND, SubGUIType.RECHARGE, GUIType.NONE);                  
                }; 
            }
            if (gridObj != null)
            {
                for (int i = chargeSumsetRef.rewardList.Count; i < itemsItemUI.Count; i++)
                {
                    itemsItemUI[i].gameObject.SetActive(false);
                }
                for (int i = 0; i < chargeSumsetRef.rewardList.Count; i++)
                {
                    EquipmentInfo equipInfo = chargeSumsetRef.rewardList[i];
                    if (!itemsItemUI.ContainsKey(i))
                    {
                        ItemUI itemUI = GameCenter.spawner.SpawnItemUI(gridObj.transform, Vector3.zero, Vector3.one, true);
                        itemUI.FillInfo(equipInfo);
                        itemsItemUI.Add(i, itemUI);
                    }
                    else
                    {
                        itemsItemUI[i].FillInfo(equipInfo);
                    }
                    itemsItemUI[i].gameObject.SetActive(true);
                }
                gridObj.Reposition();
            }
        }

    }

    /// <summary>
    /// Fills a daily-recharge row from one preview item. Only the button and the finished marker
    /// are managed here; waitObj is left as it was.
    /// </summary>
    public void SetDailyCharge(DailyRechargeInfo dailyChargeRef)
    {
        if (dailyChargeRef != null)
        {
            dailyRechargeInfo = dailyChargeRef;
            chargeInvestment = ChargeInvestment.EveryDays;
            EquipmentInfo equipInfo = new EquipmentInfo(dailyChargeRef.ItemId, dailyChargeRef.ItemNum, EquipmentBelongTo.PREVIEW);

            if (equipInfo != null && itemUIObj != null)
            {
                itemUIObj.FillInfo(equipInfo);                
            }

            if (desLab != null)
            {
                // Replaces the "#0#" placeholder with days done over days needed; for example, 2
                // of 5 days gives "2/5", with the 2 wrapped in NGUI color markup that "[-]"
                // closes.
                desLab.text = dailyChargeRef.des.Replace("#0#", "[00E5F1FF]" + GameCenter.investmentMng.dailyChargeDays + "[-]/" + dailyChargeRef.NeedDays);
            }

            if (buttonObj != null)
            {
                buttonObj.SetActive(false);
            }         
            if (finishObj != null)
            {
                finishObj.SetActive(false);
            }
            // After enough days, a record from EveryDayChargeDicById means already received and
            // its absence means claimable; before that, neither marker is shown.
            if (GameCenter.investmentMng.dailyChargeDays >= dailyChargeRef.NeedDays)
            {
                CumulativeData cumulativeChargeDt = GameCenter.investmentMng.EveryDayChargeDicById(dailyChargeRef.ID);
                if (cumulativeChargeDt != null)
                {
                    if (finishObj != null)
                    {
                        finishObj.SetActive(true);
                    }
                }
                else
                {
                    if (buttonObj != null)
                    {
                        buttonObj.SetActive(true);
                    }
                }
            }           
        }
    }

    /// <summary>
    /// Fills a total-consumption row; diamond is the caller's spent amount, compared with the row's
    /// threshold in info.diamond.
    /// </summary>
    public void SetTotalConsumeData(TotalConsumeData info, int diamond)
    {
        if (info != null)
        {
            chargeInvestment = ChargeInvestment.TitalConsume;
            totalConsumeData = info;

            if (numLab != null)
            {
                numLab.text = info.diamond.ToString();
            }
            if (buttonObj != null)
            {
                buttonObj.SetActive(false);
            }
            if (finishObj != null)
            {
                finishObj.SetActive(false);
            }
            // hasReceive wins over the amount check. Otherwise the button shows only when the
            // amount meets the threshold: 500 against 300 shows it, 200 shows nothing.
            if (info.hasReceive)
            {
                if (finishObj != null)
                {
                    finishObj.SetActive(true);
                }
            }
            else
            {
                if (diamond >= info.diamond && buttonObj != null)
                {
                    buttonObj.SetActive(true);
                }                 
            }

            // Fills icons by index and spawns one only when the cache lacks that index.
            if (gridObj != null)
            {
                for (int i = 0; i < info.rewardItemList.Count; i++)
                {
                    EquipmentInfo equipInfo = info.rewardItemList[i];
                    if (!itemsItemUI.ContainsKey(i))
                    {
                        ItemUI itemUI = GameCenter.spawner.SpawnItemUI(gridObj.transform, Vector3.zero, Vector3.one, true);
                        itemUI.FillInfo(equipInfo);
                        itemsItemUI.Add(i, itemUI);
                    }
                    else
                    {
                        itemsItemUI[i].FillInfo(equipInfo);
                    }
                    itemsItemUI[i].gameObject.SetActive(true);
                }
                gridObj.Reposition();
            }

        }
    }

    /// <summary>
    /// Sends the claim for whichever record the last Set call stored. C2S_RequestReceiveInvestment
    /// gets 1 for Vip, 2 for Diamond and 3 for Month, and 3 matches the type that
    /// MonthCardInvestmentWnd requests. Total consumption goes to gmActivityMng instead.
    /// </summary>
    private void OnClickReceive(GameObject go)
    {      
        switch(chargeInvestment)
        {
            case ChargeInvestment.Vip:
                {
                    if(vipInvestmentInfo != null)
                    {
                        GameCenter.investmentMng.C2S_RequestReceiveInvestment(1, vipInvestmentInfo.ID);
                    }
                }
                break;
            case ChargeInvestment.Diamond:
                {
                    if(diamondInvestInfo != null)
                    {
                        GameCenter.investmentMng.C2S_RequestReceiveInvestment(2, diamondInvestInfo.ID);
                    }
                }
                break;
            case ChargeInvestment.Month:
                {
                    if(monthInvestmentInfo != null)
                    {
                        GameCenter.investmentMng.C2S_RequestReceiveInvestment(3, monthInvestmentInfo.ID);
                    }
                }
                break;
            case ChargeInvestment.Cumulative:
                {
                    if (cumulativeChargeInfo != null)
                    {
                        GameCenter.investmentMng.C2S_RequestReceiveCumulative(cumulativeChargeInfo.ID);
                    }
                }
                break;
            case ChargeInvestment.EveryDays:
                {
                    if (dailyRechargeInfo != null)
                    {
                        GameCenter.investmentMng.C2S_RequestReceiveEveryDay(2,dailyRechargeInfo.ID);
                    }
                }
                break;
            case ChargeInvestment.TitalConsume:
                {
                    if(totalConsumeData != null)
                    {
                        GameCenter.gmActivityMng.C2S_AskTotalConsumeReward(totalConsumeData.id);
                    }
                }
                break;
        }
    
    }

    /// <summary>
    /// Returns each cached icon to the spawner; indexing from 0 to Count-1 relies on the dense keys
    /// the grid loops keep.
    /// </summary>
    void OnDestroy()
    {
        for (int i = 0; i < itemsItemUI.Count; i++)
        {
            if (itemsItemUI[i] != null)
            {
                GameCenter.spawner.DespawnItemUI(itemsItemUI[i]);
            }

        }
    }
}
