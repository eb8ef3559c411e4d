/*
 * List-row view for one priceless-prize winner. SetData shows the prize as a preview item, formats
 * the int timestamp as a day string and shows the winner's name, and it skips any widget that is
 * not assigned.
 */
using UnityEngine;

public class HappyBuyerPricelessRecord : MonoBehaviour {

    /// <summary>
    /// 无价之宝的物品
    /// </summary>
    public ItemUI PriceLessItem;

    /// <summary>
    /// 无价之宝的获取时间
    /// </summary>
    public UILabel GetTimeLabel;

    /// <summary>
    /// 无价之宝获取者名字
    /// </summary>
    public UILabel getUserNameLabel;

   
    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="_info"></param>
    public void SetData(HappyBuyerPricelessRecordInfo _info)
    {
        // A null record leaves the row's previous contents as they were.
        if (_info == null)
        {
            Debug.LogError("Method----->SetData:_info is null");
            return;
        }

        //物品
        if (PriceLessItem != null)
        {
            // Built from the item id alone, with no count, unlike the reward slots.
            PriceLessItem.FillInfo(new EquipmentInfo(_info.ItemID, EquipmentBelongTo.PREVIEW));
        }

        if (GetTimeLabel != null)
        {
            GetTimeLabel.text = TimeStamp.TimeToDayString(_info.GetTime);
        }

        if (getUserNameLabel != null)
        {
            getUserNameLabel.text =  _info.UserName;
        }
    }
}
