/*
 * Shows one tier of a gift reward: a threshold text, the reward icons, and one of three markers
 * (go to recharge, claim, claimed). The four entry points cover daily charge, daily spend, total
 * charge and total spend. Each one compares the player's amount with the tier's starNum and its
 * picked flag, rebuilds the shared rewardList, refills the pooled icons and rebinds the button
 * handlers to that tier. Icons are kept in itemsItemUI by position, hidden before each refill and
 * returned to GameCenter.spawner in OnDestroy. Claim clicks send the tier type, threshold and
 * rewardList through GameCenter.rechargeRewardMng.
 */
using UnityEngine;
using st.net.NetBase;
using System.Collections.Generic;

public class ChargeGiftItemUI : MonoBehaviour {

    public UILabel diamondNum;
    public GameObject goBtn;
    public GameObject receiveBtn;
    public GameObject hasBtn;
    public UIGrid itemGrid;
    /// <summary>
    /// Pooled icons keyed by position. The SetData loops add keys in order from 0, so the keys are
    /// always 0..Count-1, which lets HideItems and OnDestroy index by count. The pool grows to the
    /// longest product list seen and never shrinks.
    /// </summary>
    private Dictionary<int, ItemUI> itemsItemUI = new Dictionary<int, ItemUI>();

    protected GiftRechargeInfo curGiftRechargeInfo
    {
        get {
            return GameCenter.rechargeRewardMng.CurGiftRechargeInfo;
        }
    }


    // 充值每日领取
    public void DayChargeSetData(gift_des _info, int _dayCharge)
    {
        #region 解析文字内容
        if (diamondNum != null)
        {
            // Text entry 14 serves the charge tiers and entry 15 the spend tiers. Every #0# in the
            // template becomes the tier threshold, so with starNum 300 each #0# reads 300. A
            // missing entry leaves the label text unchanged.
            TextReplaceConfigRef tempRef = ConfigMng.Instance.GetTextReplaceConfigRef(14);
            if (tempRef != null)
            {
                diamondNum.text = "[b]" + tempRef.textReplace.Replace("#0#", _info.starNum.ToString());
            }
        }
        #endregion

        // Example: _dayCharge 500 against starNum 300 reaches the tier, so picked decides between
        // claim (0) and claimed (1). With _dayCharge 200 only the go button shows. A picked value
        // other than 0 or 1 leaves the markers as they were.
        if (_dayCharge >= _info.starNum) // 如果当前领取额度大于该要求，处于可领取或者已领取当中
        {
            if (_info.picked == 0)   // 将要领取
            {
                if (goBtn != null)
                {
                    goBtn.SetActive(false);
                }
                if (receiveBtn != null)
                {
                    receiveBtn.SetActive(true);
                }
                if (hasBtn != null)
                {
                    hasBtn.SetActive(false);
                }
            }
            else if (_info.picked == 1)  // 已领取
            {
                if (goBtn != null)
                {
                    goBtn.SetActive(false);
                }
                if (receiveBtn != null)
                {
                    receiveBtn.SetActive(false);
                }
                if (hasBtn != null)
                {
                    hasBtn.SetActive(true);
                }
            }
        }
        else  // 无法领取状态
        {
            if (goBtn != null)
            {
                goBtn.SetActive(true);
            }
            if (receiveBtn != null)
            {
                receiveBtn.SetActive(false);
            }
            if (hasBtn != null)
            {
                hasBtn.SetActive(false);
            }
        }

        // Rebuilt on every call from the tier's products, each marked PREVIEW, so the claim
        // handler sends this tier's items.
        rewardList.Clear();
        for (int i = 0; i < _info.products.Count; i++)
        {
            rewardList.Add(new EquipmentInfo((int)_info.products[i].item_id, (int)_info.products[i].item_num, EquipmentBelongTo.PREVIEW));
        }
        HideItems();
        for (int i = 0; i < rewardList.Count; i++)
        {
            EquipmentInfo equipInfo = rewardList[i];
            // Icons are spawned once per index and refilled on every call. Icons beyond the
            // current product list stay hidden.
            if (!itemsItemUI.ContainsKey(i))
            {
                // Spawned under itemGrid so that the grid lays it out. The FillInfo call that
                // follows runs whether the icon is new or reused.
                ItemUI tempItem = GameCenter.spawner.SpawnItemUI(itemGrid.transform, Vector3.zero, Vector3.one, true);
                itemsItemUI.Add(i, tempItem);
            }
            itemsItemUI[i].FillInfo(equipInfo);
            itemsItemUI[i].gameObject.SetActive(true);
            if (itemGrid != null)
            {
                itemGrid.Reposition();
            }
        }

        // 按钮事件
        UIEventListener.Get(goBtn.gameObject).onClick = delegate(GameObject x)
        {
            // The gift window is hidden first and then passed to SetNextWndType before the
            // recharge page opens. Handlers are replaced on every call, so each button acts for
            // the tier passed most recently.
            GameCenter.uIMng.HideGUI(GUIType.CHARGEGIFTWND);
            InventoryUtility.SetNextWndType(GUIType.CHARGEGIFTWND);
            GameCenter.uIMng.SwitchToUI(GUIType.NEWRECHARGEWND, SubGUIType.RECHARGE);
        };
        UIEventListener.Get(receiveBtn.gameObject).onClick = delegate(GameObject x)
        {
            // Uses the _info captured from this call. rewardList is a field, so it is read at
            // click time and holds whatever the latest SetData call on this row built. The
            // gift-recharge request is sent after the claim request.
            GameCenter.rechargeRewardMng.C2S_RequestReceiveGiftReward((int)_info.type, (int)_info.starNum, rewardList);
            GameCenter.rechargeRewardMng.C2S_RequestGiftRecharge();
        };

    }

    /// <summary>
    /// Shared by all four SetData methods and read by the claim handlers when clicked.
    /// </summary>
    List<EquipmentInfo> rewardList = new List<EquipmentInfo>();
    /// <summary>
    /// 每日消费提示
    /// </summary>
    /// <param name="_info"></param>
    public void DaySpendSetData(gift_des _info, int _daySpend)
    {
        #region 解析文字内容
        if (diamondNum != null)
        {
            // Spend tiers take their text from entry 15.
            TextReplaceConfigRef tempRef = ConfigMng.Instance.GetTextReplaceConfigRef(15);
            if (tempRef != null)
            {
                diamondNum.text = "[b]" + tempRef.textReplace.Replace("#0#", _info.starNum.ToString());
            }
        }
        #endregion

        // Same decision as the daily charge tier, except that below the threshold every marker is
        // hidden. No go handler is bound, so spend tiers offer no recharge shortcut.
        if (_daySpend >= _info.starNum) // 如果当前领取额度大于该要求，处于可领取或者已领取当中
        {
            if (_info.picked == 0)   // 将要领取
            {
                if (goBtn != null)
                {
                    goBtn.SetActive(false);
                }
                if (receiveBtn != null)
                {
                    receiveBtn.SetActive(true);
                }
                if (hasBtn != null)
                {
                    hasBtn.SetActive(false);
                }
            }
            else if (_info.picked == 1)  // 已领取
            {
                if (goBtn != null)
                {
                    goBtn.SetActive(false);
                }
                if (receiveBtn != null)
                {
                    receiveBtn.SetActive(false);
                }
                if (hasBtn != null)
                {
                    hasBtn.SetActive(true);
                }
            }
        }
        else  // 无法领取状态
        {
            if (goBtn != null)
            {
                goBtn.SetActive(false);
            }
            if (receiveBtn != null)
            {
                receiveBtn.SetActive(false);
            }
            if (hasBtn != null)
            {
                hasBtn.SetActive(false);
            }
        }

        // Rebuilt and redisplayed exactly as in the daily charge tier.
        rewardList.Clear();
        for (int i = 0; i < _info.products.Count; i++)
        {
            rewardList.Add(new EquipmentInfo((int)_info.products[i].item_id, (int)_info.products[i].item_num, EquipmentBelongTo.PREVIEW));
        }
        HideItems();
        for (int i = 0; i < rewardList.Count; i++)
        {
            EquipmentInfo equipInfo = rewardList[i];
            if (!itemsItemUI.ContainsKey(i))
            {
                ItemUI tempItem = GameCenter.spawner.SpawnItemUI(itemGrid.transform, Vector3.zero, Vector3.one, true);
                itemsItemUI.Add(i, tempItem);
            }
            itemsItemUI[i].FillInfo(equipInfo);
            itemsItemUI[i].gameObject.SetActive(true);
            if (itemGrid != null)
            {
                itemGrid.Reposition();
            }
        }

        // 按钮事件
        UIEventListener.Get(receiveBtn.gameObject).onClick = delegate(GameObject x)
        {
            // Unlike the daily charge claim, no gift-recharge request follows this one.
            GameCenter.rechargeRewardMng.C2S_RequestReceiveGiftReward((int)_info.type, (int)_info.starNum, rewardList);
        };


    }

    /// <summary>
    /// 累计充值累计提示
    /// </summary>
    /// <param name="_info"></param>
    public void AllChargeSetData(gift_des _info, int _allCharge)
    {
        #region 解析文字内容
        if (diamondNum != null)
        {
            // Total charge shares entry 14 with daily charge.
            TextReplaceConfigRef tempRef = ConfigMng.Instance.GetTextReplaceConfigRef(14);
            if (tempRef != null)
            {
                diamondNum.text = "[b]" + tempRef.textReplace.Replace("#0#", _info.starNum.ToString());
            }
        }

        #endregion

        // Example: _allCharge 1000 against starNum 1000 counts as reached, because the comparison
        // is >=.
        if (_allCharge >= _info.starNum) // 如果当前领取额度大于该要求，处于可领取或者已领取当中
        {
            if (_info.picked == 0)   // 将要领取
            {
                if (goBtn != null)
                {
                    goBtn.SetActive(false);
                }
                if (receiveBtn != null)
                {
                    receiveBtn.SetActive(true);
                }
                if (hasBtn != null)
                {
                    hasBtn.SetActive(false);
                }
            }
            else if (_info.picked == 1)  // 已领取
            {
                if (goBtn != null)
                {
                    goBtn.SetActive(false);
                }
                if (receiveBtn != null)
                {
                    receiveBtn.SetActive(false);
                }
                if (hasBtn != null)
                {
                    hasBtn.SetActive(true);
                }
            }
        }
        else  // 无法领取状态
        {
            // Below the threshold the go button shows, as with daily charge.
            if (goBtn != null)
            {
                goBtn.SetActive(true);
            }
            if (receiveBtn != null)
            {
                receiveBtn.SetActive(false);
            }
            if (hasBtn != null)
            {
                hasBtn.SetActive(false);
            }
        }

        rewardList.Clear();
        for (int i = 0; i < _info.products.Count; i++)
        {
            rewardList.Add(new EquipmentInfo((int)_info.products[i].item_id, (int)_info.products[i].item_num, EquipmentBelongTo.PREVIEW));
        }
        HideItems();
        for (int i = 0; i < rewardList.Count; i++)
        {
            EquipmentInfo equipInfo = rewardList[i];
            if (!itemsItemUI.ContainsKey(i))
            {
                ItemUI tempItem = GameCenter.spawner.SpawnItemUI(itemGrid.transform, Vector3.zero, Vector3.one, true);
                itemsItemUI.Add(i, tempItem);
            }
            itemsItemUI[i].FillInfo(equipInfo);
            itemsItemUI[i].gameObject.SetActive(true);
            if (itemGrid != null)
            {
                itemGrid.Reposition();
            }
        }

        // 按钮事件
        UIEventListener.Get(goBtn.gameObject).onClick = delegate(GameObject x)
        {
            GameCenter.uIMng.HideGUI(GUIType.CHARGEGIFTWND);
            InventoryUtility.SetNextWndType(GUIType.CHARGEGIFTWND);
            // Only the total charge tier passes the extra CELEBRITYCHARGE argument; the daily
            // charge go button leaves it out.
            GameCenter.uIMng.SwitchToUI(GUIType.NEWRECHARGEWND, SubGUIType.RECHARGE, GUIType.CELEBRITYCHARGE);
        };
        UIEventListener.Get(receiveBtn.gameObject).onClick = delegate(GameObject x)
        {
            // Sends the captured tier and the current rewardList; no extra gift-recharge request
            // is made here.
            GameCenter.rechargeRewardMng.C2S_RequestReceiveGiftReward((int)_info.type, (int)_info.starNum, rewardList);
        };

    }

    /// <summary>
    /// 累计消费累计提示
    /// </summary>
    /// <param name="_info"></param>
    public void AllSpendSetData(gift_des _info, int _allSpend)
    {
        #region 解析文字内容
        if (diamondNum != null)
        {
            // Total spend shares entry 15 with daily spend.
            TextReplaceConfigRef tempRef = ConfigMng.Instance.GetTextReplaceConfigRef(15);
            if (tempRef != null)
            {
                diamondNum.text = "[b]" + tempRef.textReplace.Replace("#0#", _info.starNum.ToString());
            }
        }

        #endregion

        // Follows daily spend: below the threshold all markers are hidden, and only the claim
        // button gets a handler.
        if (_allSpend >= _info.starNum) // 如果当前领取额度大于该要求，处于可领取或者已领取当中
        {
            if (_info.picked == 0)   // 将要领取
            {
                if (goBtn != null)
                {
                    goBtn.SetActive(false);
                }
                if (receiveBtn != null)
                {
                    receiveBtn.SetActive(true);
                }
                if (hasBtn != null)
                {
                    hasBtn.SetActive(false);
                }
            }
            else if (_info.picked == 1)  // 已领取
            {
                if (goBtn != null)
                {
                    goBtn.SetActive(false);
                }
                if (receiveBtn != null)
                {
                    receiveBtn.SetActive(false);
                }
                if (hasBtn != null)
                {
                    hasBtn.SetActive(true);
                }
            }
        }
        else  // 无法领取状态
        {
            if (goBtn != null)
            {
                goBtn.SetActive(false);
            }
            if (receiveBtn != null)
            {
                receiveBtn.SetActive(false);
            }
            if (hasBtn != null)
            {
                hasBtn.SetActive(false);
            }
        }

        rewardList.Clear();
        for (int i = 0; i < _info.products.Count; i++)
        {
            rewardList.Add(new EquipmentInfo((int)_info.products[i].item_id, (int)_info.products[i].item_num, EquipmentBelongTo.PREVIEW));
        }
        HideItems();
        for (int i = 0; i < rewardList.Count; i++)
        {
            EquipmentInfo equipInfo = rewardList[i];
            if (!itemsItemUI.ContainsKey(i))
            {
                ItemUI tempItem = GameCenter.spawner.SpawnItemUI(itemGrid.transform, Vector3.zero, Vector3.one, true);
                itemsItemUI.Add(i, tempItem);
            }
            itemsItemUI[i].FillInfo(equipInfo);
            itemsItemUI[i].gameObject.SetActive(true);
            if (itemGrid != null)
            {
                itemGrid.Reposition();
            }
        }

        // 按钮事件
        UIEventListener.Get(receiveBtn.gameObject).onClick = delegate(GameObject x)
        {
            // The handler replaces any earlier one, so it claims the tier passed most recently.
            GameCenter.rechargeRewardMng.C2S_RequestReceiveGiftReward((int)_info.type, (int)_info.starNum, rewardList);
        };
    }

    /// <summary>
    /// Deactivates every pooled icon without despawning it, so the SetData loops can reuse icons by
    /// index. Null entries, such as destroyed icons, are skipped.
    /// </summary>
    private void HideItems()
    {
        for (int i = 0; i < itemsItemUI.Count; i++)
        {
            if (itemsItemUI[i] != null)
            {
                itemsItemUI[i].gameObject.SetActive(false);
            }
        }
    }

    void OnDestroy()
    {
        // Indexing by count relies on the 0..Count-1 keys; icons already destroyed compare equal
        // to null and are skipped.
        for (int i = 0; i < itemsItemUI.Count; i++)
        {
            if (itemsItemUI[i] != null)
            {
                GameCenter.spawner.DespawnItemUI(itemsItemUI[i]);
            }
        }
    }
}
