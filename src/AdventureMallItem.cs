/*
 * Fills one shop row from an AdventureStoreInfo and routes its click to a callback supplied by the
 * caller. SetData is the only entry point: it writes the two prices and the item count, builds a
 * preview EquipmentInfo from ItemId to get the name, icon and quality colour, then replaces the
 * row's click handler.
 */
using System;
using UnityEngine;

public class AdventureMallItem : MonoBehaviour {

    #region 控件
    public UILabel nameLab;
    public UILabel prizeLabel;
    public UILabel costPriceLab;
    public UISprite itemIcon;
    public UISprite itemQuailty;
    public UILabel itemNum;
    #endregion

    public void SetData(AdventureStoreInfo info,int _index, Action<AdventureStoreInfo,int> _callback)
    {
        // A null info changes nothing, so the labels and the click handler from an earlier call
        // remain.
        if (info != null)
        {
            if (prizeLabel != null)
            {
                // prizeLabel gets NewCostNum while costPriceLab gets CostNum.
                prizeLabel.text = info.NewCostNum.ToString();
            }
            if (costPriceLab != null)
            {
                costPriceLab.text = info.CostNum.ToString();
            }
            EquipmentInfo temp = new EquipmentInfo(info.ItemId, EquipmentBelongTo.PREVIEW);
            if (temp != null)
            {
                if (nameLab != null)
                {
                    nameLab.text = temp.ItemName;
                }
                if (itemIcon !=null)
                {
                    itemIcon.spriteName = temp.IconName;
                }
                if (itemQuailty!=null)
                {
                    itemQuailty.color = temp.ItemColor;
                }
            }
            if (itemNum != null)
            {
                itemNum.text = info.ItemNum.ToString();
            }
            // The closure captures this call's info and _index, so a reused row reports its latest
            // data; assigning onClick drops any earlier handler, and a null _callback makes clicks
            // do nothing.
            UIEventListener.Get(gameObject).onClick = (x) =>
                {
                    if (_callback != null)
                    {
                        _callback(info,_index);
                    }
                };
        }
    }
   
}
