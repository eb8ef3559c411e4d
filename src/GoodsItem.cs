/*
 * Fills one market row's widgets from either an auction listing or one of the player's own
 * listings, skipping any widget left unassigned. Both setters show the icon, name, required level,
 * unit price and total price. The auction path hands the button to a caller-supplied callback. The
 * own-goods path also starts a countdown and sends the button to a retrieval request. Rows are
 * reused, so each call overwrites text and replaces handlers.
 */
using System;
using UnityEngine;

public class GoodsItem : MonoBehaviour
{
    public ItemUI itemUI;
    public UILabel itemName;
    public UILabel lev;
    public UILabel singlePrice;
    public UILabel totalPrice;
    public UITimer timeLab;
    public GameObject buttonObj;
    public void SetAutionData(MarketData _info, Action<MarketData> callBack)
    {
        // A null listing leaves the row unchanged, including its old text and click handler.
        if (_info != null)
        {
            if (_info.EqInfo != null)
            {
                if (itemUI != null)
                {
                    itemUI.FillInfo(_info.EqInfo);
                }
                if (itemName != null)
                {
                    itemName.text = _info.EqInfo.ItemName;
                }
            }
            if (lev != null)
            {
                lev.text = _info.Lev.ToString();
            }
            if (singlePrice != null)
            {
                singlePrice.text = _info.ItemPrice.ToString();
            }
            if (totalPrice != null)
            {
                // Total is unit price times quantity: a price of 25 with 4 items shows 100.
                totalPrice.text = (_info.ItemPrice*_info.ItemNum).ToString();
            }
            if (buttonObj != null)
            {
                // Assigning onClick replaces any earlier handler, so a reused row calls back only
                // with the listing it shows now.
                UIEventListener.Get (buttonObj).onClick = 
                    (GameObject x)=>{
                    callBack(_info);
                };

            }
 
        }
    }
    public void SetMyGoodsData(MyGoodsData _info)
    {
        if (_info != null)
        {
            if (_info.EqInfo != null)
            {
                if (itemUI != null)
                {
                    itemUI.FillInfo(_info.EqInfo);
                }
                if (itemName != null)
                {
                    itemName.text = _info.EqInfo.ItemName;
                }
            }
            if (lev != null)
            {
                lev.text = _info.Lev.ToString();
            }
            if (singlePrice != null)
            {
                singlePrice.text = _info.ItemPrice.ToString();
            }
            if (totalPrice != null)
            {
                totalPrice.text = (_info.ItemPrice*_info.ItemNum).ToString();
            }
            if (timeLab != null)
            {
                // The argument is listing time minus the player's current time, plus local seconds
                // since startup, plus 10: Time 5000, CurTime 4000 and 30 s since startup pass
                // 1040.
                timeLab.StartTimer(_info.Time-GameCenter.mainPlayerMng.CurTime+(int)Time.realtimeSinceStartup+10);
                timeLab.onTimeOut =  
                    (GameObject x)=>{
                    // When the countdown ends, the listing is dropped through the market manager
                    // by its shop id.
                    GameCenter.marketMng.TimeDownDeleteGoods(_info.ShopId);
                };

            }
            if (buttonObj != null)
            {
                UIEventListener.Get (buttonObj).onClick = 
                    (GameObject x)=>{
                    // Message 1019 gets two callbacks: the first sends the retrieve request for
                    // this shop id, and the second does nothing.
                    GameCenter.messageMng.AddClientMsg(1019,(object[] a)=>{
                        GameCenter.marketMng.C2S_ReqRetrieve(_info.ShopId);
                    },(object[] a)=>{

                        });
                };

            }

        }
    }
}
