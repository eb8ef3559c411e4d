/*
 * Client-side state for the flash-sale activity, filled from two server packets. UpdateBuyReward
 * takes the d537 packet: countdown, state, price, priceless reward, buy limit, reward items and
 * priceless winners. UpdateBuyrecord takes the d538 packet: remaining pool, the player's own
 * purchase count and the purchase history. Each update clears its lists and refills them, so the
 * list objects returned by the properties stay the same across updates. The small
 * HappyBuyerRewardInfo and HappyBuyerPricelessRecordInfo wrappers turn packet entries into ints
 * and strings.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;
//------------------------
//------抢购-----------

/// <summary>
/// 抢购
/// </summary>
public class HappyBuyerActiveInfo
{
    private int activeTime;                             //活动时间
    private int pricelessReward;                        //无价奖励
    /// <summary>
    /// Starts at 1 and is never changed by either update, so PricelessRewardNum always reports 1.
    /// </summary>
    private int pricelessRewardNum = 1;
    private int haveBuySelf;                            //自己购买次数
    private int costPerBuy;                             //每次花费
    private int restReward;                             //剩余奖励
    private int activeState;                            //活动状态
    private int maxBuyCount;                            //可购买数量
    private List<HappyBuyerRecordInfo> happyBuyerRecordInfoList = new List<HappyBuyerRecordInfo>();                  
    private List<HappyBuyerRewardInfo> happyBuyerRewardInforList = new List<HappyBuyerRewardInfo>();
    private List<HappyBuyerPricelessRecordInfo> happyBuyerPricelessRecordInfoList = new List<HappyBuyerPricelessRecordInfo>();

    /// <summary>
    /// 活动倒计时
    /// </summary>
    public int ActiveTime
    {
        get { return activeTime; }
    }

    /// <summary>
    /// 自己购买过的次数
    /// </summary>
    public int HaveBuySelf
    {
        get 
        {
            
            return haveBuySelf; 
        }
    }
    /// <summary>
    /// 每次购买的花费
    /// </summary>
    public int CostPerBuy
    {
        get { return costPerBuy; }
    }
    /// <summary>
    /// 剩余奖励
    /// </summary>
    public int RestReward
    {
        get { return restReward; }
    }
    /// <summary>
    /// 无价奖励
    /// </summary>
    public int PricelessReward
    {
        get 
        { return pricelessReward; }
    }


    /// <summary>
    /// 无价奖励的个数
    /// </summary>
    public int PricelessRewardNum
    {
        get
        { return pricelessRewardNum; }
    }
    /// <summary>
    /// 活动状态
    /// </summary>
    public int ActiveState
    { 
        get { return activeState; } 
    }

    /// <summary>
    /// 每次可购买奖励包的最大数值
    /// </summary>
    public int MaxBuyCount
    {
        get { return maxBuyCount; }
    }

    /// <summary>
    /// 抢购记录
    /// </summary>
    public List<HappyBuyerRecordInfo> HappyBuyerRecordInfoList
    {
        get
        {
            // Returns the live list field. Callers see the contents of the next update through the
            // same reference.
            return happyBuyerRecordInfoList;
        }
    }

    /// <summary>
    /// 活动奖励
    /// </summary>
    public List<HappyBuyerRewardInfo> HappyBuyerRewardInforList
    {
        get
        {
            return happyBuyerRewardInforList;
        }
    }

    /// <summary>
    /// 获得无价之宝的记录
    /// </summary>
    public List<HappyBuyerPricelessRecordInfo> HappyBuyerPricelessRecordInfoList
    {
        get
        {
            return happyBuyerPricelessRecordInfoList;
        }
    }
    /// <summary>
    /// 更新抢购记录
    /// </summary>
    /// <param name="_info"></param>
    public void UpdateBuyrecord(pt_happy_buy_data_d538 _info)
    {
        if (_info != null)
        {
            // Packet values are cast to int, and restReward and haveBuySelf are overwritten rather
            // than added to.
            restReward = (int)_info.svr_num;
            haveBuySelf = (int)_info.my_buy;
            //更新购买列表
            happyBuyerRecordInfoList.Clear();
            // The list has just been cleared, so the history is a full snapshot. For example, a
            // packet with 3 entries leaves exactly 3 records.
            for (int i = 0; i < _info.history.Count; i++)
            {
                happyBuyerRecordInfoList.Add(new HappyBuyerRecordInfo(_info.history[i]));
            }
        }
        else 
        {
            // A null packet keeps all previous values and only logs an error.
            Debug.LogError("Method----->:UpdateBuyrecord: _info is null"); return;
        }
    }

    /// <summary>
    /// 更新奖励信息
    /// </summary>
    /// <param name="_info"></param>
    public void UpdateBuyReward(pt_happy_buy_info_d537 _info)
    {
        if (_info != null)
        {
            // countdown becomes ActiveTime, which HappyBuyerWnd passes to its interval timer.
            activeTime = (int)_info.countdown;
            activeState = (int)_info.state;
            costPerBuy = (int)_info.price;
            // luck becomes the item id of the priceless prize; PricelessRewardNum reports a count
            // of 1 for it.
            pricelessReward = (int)_info.luck;
            maxBuyCount = (int)_info.can_buy;
            //更新礼包奖励列表
            happyBuyerRewardInforList.Clear();
            // Reward items and priceless winners are rebuilt from scratch, in the same way as the
            // purchase history.
            for (int i = 0; i < _info.items.Count; i++)
            {
                happyBuyerRewardInforList.Add(new HappyBuyerRewardInfo(_info.items[i]));
            }

            //更新获得无价之宝列表
            happyBuyerPricelessRecordInfoList.Clear();
            for (int i = 0; i < _info.luck_winner.Count; i++)
            {
                happyBuyerPricelessRecordInfoList.Add(new HappyBuyerPricelessRecordInfo(_info.luck_winner[i]));
            }
        }
        else 
        {
            Debug.LogError("Method----->UpdateBuyReward:_info is null");
            return;
        }
    }
}

/// <summary>
/// 抢购奖励
/// </summary>
public class HappyBuyerRewardInfo
{
    private int id;
    private int num;

    /// <summary>
    /// A null entry leaves the id and count at 0 and logs an error; the object is still created.
    /// </summary>
    public HappyBuyerRewardInfo(item_list _rewardItem)
    {
        if (_rewardItem != null)
        {
            id = (int)_rewardItem.item_id;
            num = (int)_rewardItem.item_num;
        }
        else 
        {
            Debug.LogError("Method----->HappyBuyerRewardInfo:_rewardItem is null");
        }
    }
    /// <summary>
    /// 物品的Id
    /// </summary>
    public int ItemID
    {
        get { return id; }
    }

    /// <summary>
    /// 物品的数量
    /// </summary>
    public int Number
    {
        get { return num; }
    }
}

/// <summary>
/// 无价之宝记录信息
/// </summary>
public class HappyBuyerPricelessRecordInfo
{
    private int itemID;
    private string userName;
    private int getTime;

    /// <summary>
    /// lucktype is stored as the prize's item id, and time is stored as an int that
    /// HappyBuyerPricelessRecord formats with TimeStamp.TimeToDayString.
    /// </summary>
    public HappyBuyerPricelessRecordInfo(luck_winner _winer)
    {
        if (_winer != null)
        {
            itemID = (int)_winer.lucktype;
            getTime = (int)_winer.time;
            userName = _winer.name;
        }
        else 
        {
            Debug.LogError("Method----->HappyBuyerPricelessRecordInfo: _winer is null");
            return;
        }
    }

    //物品的Id
    public int ItemID
    {
        get { return itemID; }
    }
    /// <summary>
    /// 获奖人名字
    /// </summary>
    public string UserName
    {
        get { return userName; }
    }

    /// <summary>
    /// 获奖时间
    /// </summary>
    public int GetTime
    {
        get { return getTime; }
    }
}
