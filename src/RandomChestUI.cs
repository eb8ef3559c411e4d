/*
 * Controls one lottery chest panel, chosen by randomChestType, with a single-draw and a ten-draw
 * button, a free-draw cooldown, a half-price ten-draw display and a reward preview. All chest
 * state is read through CurInfo, which looks the matching entry up in the chest manager on every
 * use. Refresh redraws costs, the free state and the limited-times view; it runs on enable and
 * whenever the backpack or the accumulated count changes. A draw click checks free bag slots
 * first, then the free or cost conditions, and only then sends a draw request with a count of 1 or
 * 10; otherwise it shows a message, a recharge prompt or a bag expansion request.
 */
using UnityEngine;
using System.Collections.Generic;

public class RandomChestUI : MonoBehaviour
{
    /// <summary>
    /// Key that CurInfo uses to pick this panel's entry from the manager's list.
    /// </summary>
    public RandomChestType randomChestType;

    public UIButton getBtn;                             //摇奖按钮(单抽)

    public UISprite needItemIcon;                       //摇奖消耗物品icon

    public UILabel needItemShow;                        //摇奖消耗物品数量显示

    public GameObject free;                             //免费界面

    public UIButton getTenBtn;                          //摇奖按钮(10连抽)

    public UISprite needTenItemIcon;                    //摇奖消耗物品数量icon

    public UILabel needTenItemShow;                     //摇奖消耗物品数量显示

    public UILabel cumulativeNum;                       //累积孵化的蛋数量

    public UITimer timer;                               //倒计时

    public GameObject canHalf;

    public GameObject normalObj;                        //当开关为关闭的时候界面显示

    public GameObject hasTimesLimitObj;                 //当开关为开启的时候界面的显示(一个界面包含两种次数用码金抽取，用符文抽取)

    public UILabel oneTimesNumLab;                      //单抽剩余次数

    public UILabel tenTimesNumLab;                      //十连抽剩余次数

    public GameObject oneBtnBack;                       //单抽按钮的背景

    public GameObject tenBtnBack;                       //十连抽按钮的背景

    /// <summary>
    /// 奖励预览
    /// </summary>
    public GameObject previewBtn;

    public GameObject previewObj;

    public UIGrid previewGrid;

    public GameObject previewClose;

    /// <summary>
    /// Preview item widgets keyed by their index in ExpensiveList, reused across preview openings
    /// and despawned in OnDestroy.
    /// </summary>
    protected Dictionary<int, ItemUI> rewardItems = new Dictionary<int, ItemUI>();  // 奖励列表

    /// <summary>
    /// Handlers are bound once; any button left unassigned simply gets no handler.
    /// </summary>
    void Awake()
    {
        if (getBtn != null)
        {
            UIEventListener.Get(getBtn.gameObject).onClick = ClickBtnSelect;
        }
        if (getTenBtn != null)
        {
            UIEventListener.Get(getTenBtn.gameObject).onClick = ClickBtnTenSelect;
        }
        if (previewBtn != null)
        {
            UIEventListener.Get(previewBtn).onClick = PreviewReward;
        }
        if (previewClose != null)
        {
            UIEventListener.Get(previewClose).onClick = ClosePreview;
        }
    }

    /// <summary>
    /// Removing before adding keeps exactly one subscription per event even if OnEnable runs
    /// without a matching OnDisable; removing a handler that was never added does nothing in C#.
    /// </summary>
    void OnEnable()
    {
        GameCenter.randomChestMng.AcumulativeNumChangeEvent -= Refresh;
        GameCenter.inventoryMng.OnBackpackUpdate -= Refresh;

        GameCenter.inventoryMng.OnBackpackUpdate += Refresh;
        GameCenter.randomChestMng.AcumulativeNumChangeEvent += Refresh;
        Refresh();
    }

    void OnDisable()
    {
        GameCenter.inventoryMng.OnBackpackUpdate -= Refresh;
        GameCenter.randomChestMng.AcumulativeNumChangeEvent -= Refresh;
    }

    /// <summary>
    /// Searched anew on each access, so it reflects the manager's current list; List.Find returns
    /// null when no entry has this type.
    /// </summary>
    protected RandomChestInfo CurInfo
    {
        get { return GameCenter.randomChestMng.randomChestInfoList.Find(info => info.randomChestType == randomChestType); }
    }

    private void ClickBtnSelect(UnityEngine.GameObject _obj)
    {
        // A single draw needs at least two free bag slots: with 50 slots and 48 used it proceeds,
        // with 49 used it asks to expand the bag instead.
        if (2 <= GameCenter.inventoryMng.BagSumNum - GameCenter.inventoryMng.BagItemNum)
        {
            //看下这次摇奖是不是免费的
            if (CurInfo.HasCanFree)
            {
                // On a chest with a free option, a positive CountTimer is taken as the free draw
                // still cooling down, so this draw is paid and a shortfall leads to the recharge
                // prompt.
                if (CurInfo.CountTimer > 0)
                {
                    if (!CurInfo.IsEnough)
                    {
                        TipRechargeDiamond();
                    }
                    else
                    {
                        GameCenter.randomChestMng.C2S_AskSelectChest(CurInfo.ID, 1);
                    }
                }
                else
                {
                    //如果免费就直接发送摇奖消息  不判断是否足够
                    GameCenter.randomChestMng.C2S_AskSelectChest(CurInfo.ID, 1);
                }
            }
            else
            {
                //摇奖所需的物品是否足够
                if (!CurInfo.IsEnough)
                {
                    // Without a free option, a shortfall names the required item in client message
                    // 12 instead of offering recharge.
                    GameCenter.messageMng.AddClientMsg(12, new string[] { CurInfo.ItemInfo.ItemName });
                }
                else
                {
                    GameCenter.randomChestMng.C2S_AskSelectChest(CurInfo.ID, 1);
                }
            }
        }

        else
        {
            TipBagNotEnough();
        }
    }

    private void ClickBtnTenSelect(UnityEngine.GameObject _obj)
    {
        // A ten draw needs one free slot more than the chest's TenDrawBoxId count: with 10 ids it
        // needs 11 free slots.
        if (CurInfo.TenDrawBoxId.Count + 1 <= GameCenter.inventoryMng.BagSumNum - GameCenter.inventoryMng.BagItemNum)
        {
            if (CurInfo.CanHalfPrice)
            {
                // Same three-part half-price test as Refresh, so the cost shown and the cost
                // checked come from the same branch: HalfTenIsEnough when discounted, TenIsEnough
                // otherwise.
                if (GameCenter.mainPlayerMng.MainPlayerInfo.CurVipLevel > 0 && GameCenter.randomChestMng.CanHalfPrice)
                {
                    if (!CurInfo.HalfTenIsEnough)
                    {
                        TipRechargeDiamond();
                    }
                    else
                    {
                        GameCenter.randomChestMng.C2S_AskSelectChest(CurInfo.ID, 10);
                    }
                }
                else
                {
                    if (!CurInfo.TenIsEnough)
                    {
                        TipRechargeDiamond();
                    }
                    else
                    {
                        GameCenter.randomChestMng.C2S_AskSelectChest(CurInfo.ID, 10);
                    }
                }
            }
            else
            {
                //所需的元素个数不足
                if (!CurInfo.TenIsEnough)
                {
                    // Chests without a half-price option report a shortfall with message 12 naming
                    // the ten-draw item; chests with the option prompt a recharge instead.
                    GameCenter.messageMng.AddClientMsg(12, new string[] { CurInfo.TenItemInfo.ItemName });
                }
                else
                {
                    GameCenter.randomChestMng.C2S_AskSelectChest(CurInfo.ID, 10);
                }
            }
        }
        else
        {
            TipBagNotEnough();
        }
    }

    /// <summary>
    /// Fills the preview before showing it, so the grid is rebuilt on every opening.
    /// </summary>
    private void PreviewReward(GameObject go)
    {
        if (previewObj != null)
        {
            RefPreviewReward();
            previewObj.SetActive(true);
        }
    }

    private void ClosePreview(GameObject go)
    {
        if (previewObj != null)
        {
            previewObj.SetActive(false);
        }
    }

    /// <summary>
    /// Three independent parts: the times-limit view, the cost labels, and the free-draw state.
    /// Half price needs the chest flag, a VIP level above zero and the manager flag together;
    /// missing any one shows normal costs.
    /// </summary>
    private void Refresh()
    {
        RefSwitchLimit();

        if (CurInfo.CanHalfPrice)
        {
            if (GameCenter.mainPlayerMng.MainPlayerInfo.CurVipLevel > 0 && GameCenter.randomChestMng.CanHalfPrice)
            {
                if (canHalf != null)
                {
                    canHalf.SetActive(true);
                }
                //刷新消耗的物品数量
                RefCanHalfItemNum();
            }
            else
            {
                if (canHalf != null)
                {
                    canHalf.SetActive(false);
                }
                //刷新消耗的物品数量
                RefNeedItemNum();
            }
        }
        else
        {
            if (canHalf != null)
            {
                canHalf.SetActive(false);
            }
            //刷新消耗的物品数量
            RefNeedItemNum();
        }

        // With a free option, a running countdown shows the cost and the timer while zero shows
        // the free marker and hides the cost; chests without the option never show the timer.
        if (CurInfo.HasCanFree)
        {
            if (timer != null)
            {
                timer.gameObject.SetActive(false);
            }		
            if (CurInfo.CountTimer > 0)
            {
                if (free != null)
                {
                    free.SetActive(false);
                }	
                if (needItemShow != null)
                {
                    needItemShow.gameObject.SetActive(true);
                }
                if (timer != null)
                {
                    timer.gameObject.SetActive(true);
				    // Remaining seconds are CountTimer minus whole seconds since startup:
				    // CountTimer 500 at Time.time 380.7 gives 500 - 380 = 120.
				    timer.StartIntervalTimer(CurInfo.CountTimer - (int)Time.time);
				    // The handler is replaced on each refresh, so only one hide callback is ever
				    // attached.
				    timer.onTimeOut = delegate(GameObject x) 
				    { 
					    timer.gameObject.SetActive(false);
				    };
                }
            }
            else
            {
                if (free != null)
                {
                    free.SetActive(true);
                }
                if (needItemShow != null)
                {
                    needItemShow.gameObject.SetActive(false);
                }	
                if (timer != null)
                {
                    timer.gameObject.SetActive(false);
                }	
            }
        }
        else
        {
            if (timer != null)
            {
                timer.gameObject.SetActive(false);
            }	
        }
    }

    /// <summary>
    /// Used only on the half-price path; the rune chest shows owned amount against cost, other
    /// chests show cost alone.
    /// </summary>
    private void RefCanHalfItemNum()
    {
        //符文的显示不一样
        if (CurInfo.randomChestType == RandomChestType.Rune)
        {
            if (needItemShow != null)
            {
                // The owned amount comes from GetNumberByType on NeedItem and is shared by both
                // labels; only the cost text differs.
                needItemShow.text = "[b]" + GameCenter.inventoryMng.GetNumberByType(CurInfo.NeedItem).ToString() + " / " + CurInfo.NeedItemShow;
            }
            if (needTenItemShow != null)
            {
                needTenItemShow.text = "[b]" + GameCenter.inventoryMng.GetNumberByType(CurInfo.NeedItem).ToString() + " / " + CurInfo.TenNeedItemShow;
            }
        }
        else
        {
            //配表上就是折扣以后的数量
            if (needItemShow != null)
            {
                needItemShow.text = "[b]" + CurInfo.NeedItemShow;
            }
            if (needTenItemShow != null)
            {
                // Integer division halves the ten-draw amount for display: 15 shows as 7, 20 as
                // 10.
                needTenItemShow.text = "[b]" + (CurInfo.TemNeedItemNum / 2).ToString();
            }
        }
    }

    /// <summary>
    /// Full-price counterpart of RefCanHalfItemNum; for non-rune chests it shows TenNeedItemShow
    /// unchanged instead of a halved amount.
    /// </summary>
    private void RefNeedItemNum()
    {
        if (CurInfo.randomChestType == RandomChestType.Rune)
        {
            if (needItemShow != null)
            {
                needItemShow.text = "[b]" + GameCenter.inventoryMng.GetNumberByType(CurInfo.NeedItem).ToString() + " / " + CurInfo.NeedItemShow;
            }
            if (needTenItemShow != null)
            {
                needTenItemShow.text = "[b]" + GameCenter.inventoryMng.GetNumberByType(CurInfo.NeedItem).ToString() + " / " + CurInfo.TenNeedItemShow;
            }
        }
        else
        {
            if (needItemShow != null)
            {
                needItemShow.text = "[b]" + CurInfo.NeedItemShow;
            }
            if (needTenItemShow != null)
            {
                needTenItemShow.text = "[b]" + CurInfo.TenNeedItemShow;
            }
        }
    }

    /// <summary>
    /// Skips entries for another profession, with NeedProf 0 shown to every profession. Widgets are
    /// keyed by list index, and a skipped index creates or updates nothing.
    /// </summary>
    private void RefPreviewReward()
    {
        if (CurInfo != null)
        {
            for (int i = 0; i < CurInfo.ExpensiveList.Count; i++)
            {
                EquipmentInfo info = new EquipmentInfo(CurInfo.ExpensiveList[i], EquipmentBelongTo.PREVIEW);
                if (info == null) continue;
                if (info.NeedProf != 0 && info.NeedProf != GameCenter.mainPlayerMng.MainPlayerInfo.Prof)
                {
                    continue;
                }
                if (!rewardItems.ContainsKey(i))
                {
                    // New widgets come from the shared spawner under the preview grid, at zero
                    // offset and unit scale.
                    ItemUI ui = GameCenter.spawner.SpawnItemUI(previewGrid.transform, Vector3.zero, Vector3.one, true);
                    ui.FillInfo(info);
                    rewardItems.Add(i, ui);
                }
                else
                {
                    rewardItems[i].FillInfo(info);
                }
                rewardItems[i].gameObject.SetActive(true);
            }
            if (previewGrid != null)
            {
                previewGrid.Reposition();
            }
        }
    }

    /// <summary>
    /// Returns every spawned preview widget to the spawner, then clears the dictionary so no
    /// released widget stays referenced.
    /// </summary>
    void OnDestroy()
    {
        Dictionary<int, ItemUI>.Enumerator enumrator = rewardItems.GetEnumerator();
        while (enumrator.MoveNext())
        {
            GameCenter.spawner.DespawnItemUI(enumrator.Current.Value);
        }
        enumrator.Dispose();
        rewardItems.Clear();
    }

    /// <summary>
    /// 钻石不足,提示充值
    /// </summary>
    private void TipRechargeDiamond()
    {
        // Message 137 gets a confirm handler that records this chest window as the one to return
        // to and then opens the recharge window; the cancel handler does nothing.
        GameCenter.messageMng.AddClientMsg(137, delegate(object[] a)
        {
            InventoryUtility.SetNextWndType(GUIType.RANDCHEST, SubGUIType.NONE);
            GameCenter.uIMng.SwitchToUI(GUIType.NEWRECHARGEWND, SubGUIType.RECHARGE);
        }, delegate(object[] a)
        {

        });
    }

    /// <summary>
    /// 包裹空间不足提示(扩充包裹)
    /// </summary>
    private void TipBagNotEnough()
    {
        // Sends the bag expansion request only; no draw is sent, so the player has to click the
        // draw button again afterwards.
        GameCenter.inventoryMng.C2S_ExpandBagForRandomChest();
    }

    /// <summary>
    /// 发送消息开关是否满足
    /// </summary>
    private void RefSwitchLimit()
    {
        // Only non-rune chests are affected; for the rune chest both views are left as they are.
        if (CurInfo.randomChestType != RandomChestType.Rune)
        {
            // Under the limit, each draw button is swapped for its background once its remaining
            // count runs out: no single draws left but ten draws left shows only the ten-draw
            // button.
            if (GameCenter.randomChestMng.HasSwitchLimit == SwitchLimit.Limit)
            {
                if (normalObj != null)
                {
                    normalObj.SetActive(false);
                }
                if (hasTimesLimitObj != null)
                {
                    hasTimesLimitObj.SetActive(true);
                }
                if (oneTimesNumLab != null)
                {
                    oneTimesNumLab.text = CurInfo.OneTimesNum;
                }
                else
                {
                    Debug.LogError("预置丢失!!!!!!!");
                }

                if (tenTimesNumLab != null)
                {
                    tenTimesNumLab.text = CurInfo.TenTimesNum;
                }

                if (CurInfo.HasOneTimes)
                {
                    if (oneBtnBack != null)
                    {
                        oneBtnBack.SetActive(false);
                    }
                    if (getBtn != null)
                    {
                        getBtn.gameObject.SetActive(true);
                    }
                }
                else
                {
                    if (oneBtnBack != null)
                    {
                        oneBtnBack.SetActive(true);
                    }
                    if (getBtn != null)
                    {
                        getBtn.gameObject.SetActive(false);
                    }
                }

                if (CurInfo.HasTenTimes)
                {
                    if (tenBtnBack != null)
                    {
                        tenBtnBack.SetActive(false);
                    }
                    if (getTenBtn != null)
                    {
                        getTenBtn.gameObject.SetActive(true);
                    }
                }
                else
                {
                    if (tenBtnBack != null)
                    {
                        tenBtnBack.SetActive(true);
                    }
                    if (getTenBtn != null)
                    {
                        getTenBtn.gameObject.SetActive(false);
                    }
                }
            }
            else
            {
                // Without the limit both buttons are shown whatever the counts, and the limited
                // view is hidden.
                if (normalObj != null)
                {
                    normalObj.SetActive(true);
                }
                if (getBtn != null)
                {
                    getBtn.gameObject.SetActive(true);
                }
                if (getTenBtn != null)
                {
                    getTenBtn.gameObject.SetActive(true);
                }
                if (hasTimesLimitObj != null)
                {
                    hasTimesLimitObj.SetActive(false);
                }
            }
        }
    }
}
