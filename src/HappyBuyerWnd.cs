/*
 * Main window of the flash-sale activity. Opening it sends two requests through the
 * recharge-reward manager, and HandEvent binds three renderers. OnGotHappyBuyerInfo redraws the
 * remaining pool, the player's own count, the price and the buyer history.
 * OnGotHappyBuyerRewardInfo redraws the countdown and reward slots, and also the priceless-winner
 * list. All renderers read the manager's shared HappyBuyerActiveInfo. The buy button checks
 * diamonds, time of day, remaining pool and the per-player limit before it sends the purchase
 * request.
 */
using System.Collections.Generic;
using UnityEngine;

//=============
//抢购 
//=============
/// <summary>
/// 抢购 
/// </summary>
public class HappyBuyerWnd : GUIBase
{
    /// <summary>
    /// 购买按钮
    /// </summary>
    public UIButton BuyButton;

    /// <summary>
    /// 无价之宝的按钮
    /// </summary>
    public UIButton PriceLessButton;

    /// <summary>
    /// 活动介绍按钮
    /// </summary>
    public UIButton IntroduceButton;

    /// <summary>
    /// 关闭面板按钮
    /// </summary>
    public UIButton CloseButton;

    /// <summary>
    /// 活动介绍关闭按钮
    /// </summary>
    public UIButton IntroduceCloseButton;

    /// <summary>
    /// 无价福利界面的关闭按钮
    /// </summary>
    public UIButton PriceLessColseButton;

    /// <summary>
    /// 活动介绍背景关闭按钮
    /// </summary>
    public GameObject IntroduceCloseBG;

    /// <summary>
    /// 活动介绍界面
    /// </summary>
    public GameObject IntroduceWnd;

    /// <summary>
    /// 无价福利界面
    /// </summary>
    public GameObject PriceLessWnd;

    /// <summary>
    /// 物品
    /// </summary>
    public ItemUI[] rewardItems;
    
    /// <summary>
    /// 无价之宝的物品
    /// </summary>
    public ItemUI pricelessRewardItem;

    /// <summary>
    /// 活动时间
    /// </summary>
    public UITimer activityTime;

    /// <summary>
    /// 剩余奖池
    /// </summary>
    public UILabel restRewardPackLabel;

    /// <summary>
    /// 已购买次数
    /// </summary>
    public UILabel haveBoughtLabel;

    /// <summary>
    /// 抢购记录容器
    /// </summary>
    public UIGrid happyBuyerGrid;

    /// <summary>
    /// 无价之宝容器
    /// </summary>
    public UIGrid PriceLessGrid;

    /// <summary>
    /// 每次花费
    /// </summary>
    public UILabel costPerBuyLabel;

    /// <summary>
    /// 抢购记录的预设
    /// </summary>
    public HappyBuyerRecord BuyerRecordPrefab;

    /// <summary>
    /// 无价之宝的预设
    /// </summary>
    public HappyBuyerPricelessRecord PriceLessRecordPrefab;

    //抢购记录队列
    private Dictionary<int, HappyBuyerRecord> buyerDic = new Dictionary<int, HappyBuyerRecord>();

    //无价之宝中的记录
    private Dictionary<int,HappyBuyerPricelessRecord> priceLessRecordDic = new Dictionary<int,HappyBuyerPricelessRecord>();

    void Awake()
    {
        layer = GUIZLayer.NORMALWINDOW;
        // layer and mutualExclusion are GUIBase settings that are assigned once, in Awake.
        mutualExclusion = true;

        //关闭购买界面
        if (CloseButton != null)
        {
            // The close button goes through TryClose rather than hiding the object directly.
            UIEventListener.Get(CloseButton.gameObject).onClick = delegate(GameObject x) { TryClose(); };
        }

        //查看活动介绍
        if (IntroduceButton != null)
        {
            UIEventListener.Get(IntroduceButton.gameObject).onClick = OnIntroduceClick;
        }

        //关闭查看活动介绍
        if (IntroduceCloseButton != null)
        {
            UIEventListener.Get(IntroduceCloseButton.gameObject).onClick = OnIntroduceClose;
        }

        //关闭背景
        if (IntroduceCloseBG != null)
        {
            // The close button and the background both close the introduce panel through the same
            // handler.
            UIEventListener.Get(IntroduceCloseBG.gameObject).onClick = OnIntroduceClose;
        }

        //购买抢购包
        if (BuyButton != null)
        {
            UIEventListener.Get(BuyButton.gameObject).onClick = OnAskBuyHappyReward;
        }

        //查看无价之宝
        if (PriceLessButton != null)
        {
            UIEventListener.Get(PriceLessButton.gameObject).onClick = OnPriceLessWndOpen;
        }

        //关闭无价之宝界面
        if (PriceLessColseButton != null)
        {
            UIEventListener.Get(PriceLessColseButton.gameObject).onClick = OnPriceLessWndClose;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // Both requests are sent on every open; the labels, rows and slots are filled only when
        // the matching events come back.
        GameCenter.mainPlayerMng.rechargeRewardMng.C2S_AskHappyBuyerInfo();
        GameCenter.mainPlayerMng.rechargeRewardMng.C2S_AskHappyBuyerRewardInfo();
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
            // Each handler bound here is removed with the same delegate in the else branch, so
            // every += needs a matching -=.
            GameCenter.mainPlayerMng.rechargeRewardMng.OnGotHappyBuyerInfo += setHappyBuyerRecordInfo;
            GameCenter.mainPlayerMng.rechargeRewardMng.OnGotHappyBuyerRewardInfo += setHappyBuyerRewardInfo;
            // Two handlers listen on the reward-info event, so one packet refreshes both the
            // reward area and the priceless list, in the order they were subscribed.
            GameCenter.mainPlayerMng.rechargeRewardMng.OnGotHappyBuyerRewardInfo += setHappyBuyerPricelessInfo;
        }
        else 
        {
            GameCenter.mainPlayerMng.rechargeRewardMng.OnGotHappyBuyerInfo -= setHappyBuyerRecordInfo;
            GameCenter.mainPlayerMng.rechargeRewardMng.OnGotHappyBuyerRewardInfo -= setHappyBuyerRewardInfo;
            GameCenter.mainPlayerMng.rechargeRewardMng.OnGotHappyBuyerRewardInfo -= setHappyBuyerPricelessInfo;
        }
    }

    /// <summary>
    /// 点击查看活动介绍
    /// </summary>
    /// <param name="_obj"></param>
    void OnIntroduceClick(GameObject _obj)
    { 
        if(IntroduceWnd != null)
        {
            // Only changes the panel's active state; the window itself stays open.
            IntroduceWnd.SetActive(true);
        }
    }

    /// <summary>
    /// 关闭查看活动介绍
    /// </summary>
    /// <param name="_obj"></param>
    void OnIntroduceClose(GameObject _obj)
    {
        if (IntroduceWnd != null)
        {
            IntroduceWnd.SetActive(false);
        }
    }

    /// <summary>
    /// 设置抢购记录
    /// </summary>
    private void setHappyBuyerRecordInfo()
    {
        // Each renderer checks the shared info first and only logs an error if it is missing.
        if (GameCenter.mainPlayerMng.rechargeRewardMng.HappyBuyerActiveInfo == null)
        {
            Debug.LogError("Method----->setHappyBuyerRecordInfo:HappyBuyerActiveInfo is null");
            return;
        }

        //剩余礼包
        if (restRewardPackLabel != null)
        {
            // The remaining pool count comes from the last d538 packet.
            restRewardPackLabel.text = GameCenter.mainPlayerMng.rechargeRewardMng.HappyBuyerActiveInfo.RestReward.ToString();
        }

        //购买记录
        List<HappyBuyerRecordInfo> TempList = GameCenter.mainPlayerMng.rechargeRewardMng.HappyBuyerActiveInfo.HappyBuyerRecordInfoList;

        //先隐藏
        if (buyerDic.Count != 0)
        {
            // All existing rows are hidden first so rows past the new history length stay hidden.
            // For example, 10 rows and 7 records leave rows 7 to 9 inactive.
            foreach (var item in buyerDic)
            {
                item.Value.gameObject.SetActive(false);
            }
        }

        for (int i = 0; i < TempList.Count; i++)
        {
            // Rows are keyed by history index, created from the prefab on demand and reused on
            // later refreshes.
            if (!buyerDic.ContainsKey(i))
            {
                // Instantiating the prefab component returns the clone's HappyBuyerRecord, which
                // is then parented under happyBuyerGrid.
                HappyBuyerRecord TempRecord = GameObject.Instantiate(BuyerRecordPrefab);
                if (TempRecord != null)
                {
                    TempRecord.SetDate(TempList[i]);
                    TempRecord.gameObject.SetActive(true);
                    UsualAPI.AddChild(happyBuyerGrid.gameObject, TempRecord.gameObject);
                    buyerDic.Add(i, TempRecord);
                }
                else
                {
                    // Returning here skips the remaining rows, the grid reposition and the count
                    // and price labels.
                    Debug.LogError("Method----->setHappyBuyerRecordInfo: instantiate HappyBuyerRecord failure!"); return;
                }
            }
            else 
            {
                buyerDic[i].SetDate(TempList[i]);
                buyerDic[i].gameObject.SetActive(true);
            }
        }

        //重新排布
        if (happyBuyerGrid != null)
        {
            // The grid is laid out again after rows are shown or hidden.
            happyBuyerGrid.Reposition();
        }



        //设置操作栏的显示
        if (haveBoughtLabel != null)
        {
            haveBoughtLabel.text = GameCenter.mainPlayerMng.rechargeRewardMng.HappyBuyerActiveInfo.HaveBuySelf.ToString();
        }

        if (costPerBuyLabel != null)
        {
            // The price comes from the reward-info packet, so it shows whatever UpdateBuyReward
            // stored last.
            costPerBuyLabel.text = GameCenter.mainPlayerMng.rechargeRewardMng.HappyBuyerActiveInfo.CostPerBuy.ToString();
        }
    }

    /// <summary>
    /// 设置购物奖励
    /// </summary>
    private void setHappyBuyerRewardInfo()
    {
        if (GameCenter.mainPlayerMng.rechargeRewardMng.HappyBuyerActiveInfo == null)
        {
            Debug.LogError("Method----->setHappyBuyerRecordInfo:setHappyBuyerRewardInfo is null");
            return;
        }

        //活动时间
        if (activityTime != null)
        {
            // The timer is stopped before it is restarted, so each packet restarts the countdown
            // from its own ActiveTime.
            activityTime.StopTimer();
            activityTime.timeShowMode = UITimer.TimeShowMode.Electron;
            activityTime.StartIntervalTimer(GameCenter.mainPlayerMng.rechargeRewardMng.HappyBuyerActiveInfo.ActiveTime);
        }
        else 
        {
            // A missing timer is logged, but the reward slots are still filled.
            Debug.LogError("Method----->setHappyBuyerRecordInfo:activityTime is null");
        }

        //礼包奖励 
        List<HappyBuyerRewardInfo> TempReward = GameCenter.mainPlayerMng.rechargeRewardMng.HappyBuyerActiveInfo.HappyBuyerRewardInforList;

        // Reward slots are filled only when the packet carries exactly as many items as there are
        // slots. For example, 4 slots and 3 items fill nothing and also skip the priceless slot.
        if (TempReward.Count != rewardItems.Length)
        {
            //如果奖励的数量为0，则直接关闭，不发消息
            if (TempReward.Count == 0)
            {
                // An empty reward list closes the window; any other mismatch just returns.
                TryClose();
            }
            return;
        }
        for (int i = 0; i < rewardItems.Length; i++)
        {
            // Slots are filled in packet order, with slot i taking item i.
            rewardItems[i].FillInfo(new EquipmentInfo(TempReward[i].ItemID,TempReward[i].Number, EquipmentBelongTo.PREVIEW));
        }

        //无价奖励
        if (pricelessRewardItem != null)
        {
            // PricelessReward is used as the item id, with no count.
            pricelessRewardItem.FillInfo(new EquipmentInfo(GameCenter.mainPlayerMng.rechargeRewardMng.HappyBuyerActiveInfo.PricelessReward, EquipmentBelongTo.PREVIEW));
        }
        else 
        {
            Debug.LogError("Method-----> setHappyBuyerRewardInfo:pricelessRewardItem is null");
            return;
        }
    }

    /// <summary>
    /// 设置无价之宝列表
    /// </summary>
    private void setHappyBuyerPricelessInfo()
    {
        if (GameCenter.mainPlayerMng.rechargeRewardMng.HappyBuyerActiveInfo == null)
        {
            Debug.LogError("Method----->setHappyBuyerPricelessInfo:setHappyBuyerRewardInfo is null");
            return;
        }

        //无价记录
        List<HappyBuyerPricelessRecordInfo > TempPriceLessList = GameCenter.mainPlayerMng.rechargeRewardMng.HappyBuyerActiveInfo.HappyBuyerPricelessRecordInfoList;
        //隐藏无价记录
        for (int i = 0; i < priceLessRecordDic.Count; i++)
        {
            if (priceLessRecordDic[i] != null)
            {
                priceLessRecordDic[i].gameObject.SetActive(false);
            }
        }
        // With no winners, every row stays hidden and the grid is not laid out again.
        if (TempPriceLessList == null || TempPriceLessList.Count == 0) return;

        for (int i = 0; i < TempPriceLessList.Count; i++)
        {
            if (!priceLessRecordDic.ContainsKey(i))
            {
                HappyBuyerPricelessRecord TempRecord = GameObject.Instantiate(PriceLessRecordPrefab);
                if (TempRecord == null)
                {
                    Debug.LogError("Method----->setHappyBuyerPricelessInfo:priceLessTemp is null");
                }
                TempRecord.SetData(TempPriceLessList[i]);

                TempRecord.gameObject.SetActive(true);

                // New rows are parented under PriceLessGrid before they are stored by index.
                UsualAPI.AddChild(PriceLessGrid.gameObject, TempRecord.gameObject);

                priceLessRecordDic.Add(i, TempRecord);
            }
            else 
            {
                // Existing rows are refilled and shown again, so when the list is shorter the
                // extra rows stay hidden from the earlier pass.
                priceLessRecordDic[i].SetData(TempPriceLessList[i]);
                priceLessRecordDic[i].gameObject.SetActive(true);
            }
        }


        if (PriceLessGrid != null)
        {
            PriceLessGrid.Reposition();
        }
    }

    /// <summary>
    /// 花钻石购买快乐礼包
    /// </summary>
    /// <param name="_obj"></param>
    void OnAskBuyHappyReward(GameObject _obj)
    { 
        //钻石是否足够
        if (GameCenter.mainPlayerMng.MainPlayerInfo.GetIDToResource(ActorBaseTag.Diamond) >= GameCenter.mainPlayerMng.rechargeRewardMng.HappyBuyerActiveInfo.CostPerBuy)
        {
            //活动时间段判断
            if (GameCenter.mainPlayerMng.TimeDate.Hour < 18)
            {
                //黄金时段，剩余礼包数量>0
                if (GameCenter.mainPlayerMng.rechargeRewardMng.HappyBuyerActiveInfo.RestReward > 0)
                {
                    //还可购买次数 >当前购买数

                    if (GameCenter.mainPlayerMng.rechargeRewardMng.HappyBuyerActiveInfo.MaxBuyCount > GameCenter.mainPlayerMng.rechargeRewardMng.HappyBuyerActiveInfo.HaveBuySelf)
                    {
                        // Reached only before hour 18, with stock left and MaxBuyCount above
                        // HaveBuySelf. For example, a maximum of 5 with 5 already bought shows
                        // message 1112 instead.
                        GameCenter.mainPlayerMng.rechargeRewardMng.C2S_AskBuyHappyReward();
                    }
                    else
                    {
                        GameCenter.messageMng.AddClientMsg(1112);
                    }
                }
                else 
                {
                    // Message 1113 is used for an empty pool in both time bands.
                    GameCenter.messageMng.AddClientMsg(1113); return;
                }
            }
            else //非黄金时段
            {
                //剩余礼包数量>0
                if (GameCenter.mainPlayerMng.rechargeRewardMng.HappyBuyerActiveInfo.RestReward > 0)
                {
                    // From hour 18 on, only the remaining stock is checked and the per-player
                    // limit is not applied.
                    GameCenter.mainPlayerMng.rechargeRewardMng.C2S_AskBuyHappyReward();
                }
                else
                {
                    GameCenter.messageMng.AddClientMsg(1113); return;
                }
            }       
        }
        else
        {
            // Not enough diamonds: confirming message 137 switches to NEWRECHARGEWND on its
            // RECHARGE sub-type and passes GUIType.HAPPYBUYER as the third argument.
            GameCenter.messageMng.AddClientMsg(137, delegate(object[] objs)
            {
                GameCenter.uIMng.SwitchToUI(GUIType.NEWRECHARGEWND, SubGUIType.RECHARGE, GUIType.HAPPYBUYER);
            }, delegate(object[] objs)
            {
                    
            });
        }
    }

    /// <summary>
    /// 打开无价之宝窗口
    /// </summary>
    /// <param name="_obj"></param>
    void OnPriceLessWndOpen(GameObject _obj)
    {
        if (PriceLessWnd != null)
        {
            // The panel is shown without a refresh, because the reward-info event already keeps
            // its list up to date.
            PriceLessWnd.SetActive(true);
        }
    }

    /// <summary>
    /// 关闭无价之宝界面
    /// </summary>
    /// <param name="_obj"></param>
    void OnPriceLessWndClose(GameObject _obj)
    {
        if (PriceLessWnd != null)
        {
            PriceLessWnd.SetActive(false);
        }
    }
}
