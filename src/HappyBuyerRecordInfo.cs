/*
 * Wraps one happy_buy_list entry from the d538 history as the buyer's name and an int user id.
 */
using UnityEngine;
using st.net.NetBase;

/// <summary>
/// 抢购记录
/// </summary>
public class HappyBuyerRecordInfo
{
    private string buyerName;
    private int userID;
    public HappyBuyerRecordInfo(happy_buy_list buyerItem)
    {
        // With a null entry the name stays null and the id stays 0; an error is logged.
        if (buyerItem != null)
        {
            userID = (int)buyerItem.uid;
            buyerName = buyerItem.name;
        }
        else 
        {
            Debug.LogError("Method----->HappyBuyerRecordInfo: buyerItem is null");
        }
    }

    /// <summary>
    /// 购买者名字
    /// </summary>
    public string BuyerName { get { return buyerName; } set { buyerName = value; } }

    /// <summary>
    /// 购买者Id
    /// </summary>
    public int UserID
    {
        get { return userID; }
    }
}
