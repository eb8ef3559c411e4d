/*
 * Holds one tier of the accumulated-consume activity, built either from a server
 * accumulate_consume_list entry or from values given directly; each reward item becomes a preview
 * EquipmentInfo built from its item id and count.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 累计消费活动的一个档次
/// </summary>
public class TotalConsumeData
{
    public int id;//档次
    public bool hasReceive;//是否已领取
    public int diamond;//需要消费的钻石
    public List<EquipmentInfo> rewardItemList = new List<EquipmentInfo>();

    public TotalConsumeData(accumulate_consume_list _info)
    {
        id = (int)_info.sort;
        // A stat of 1 marks the tier as claimed; any other value leaves it unclaimed.
        hasReceive = _info.stat == 1;
        diamond = (int)_info.sort;
        for (int i = 0; i < _info.items.Count; i++)
        {
            rewardItemList.Add(new EquipmentInfo((int)_info.items[i].item_id, (int)_info.items[i].item_num, EquipmentBelongTo.PREVIEW));
        }
    }

    public TotalConsumeData(int _id, int _state, int _diamond, List<EquipmentInfo> _rewardItemList)
    {
        id = _id;
        hasReceive = _state == 1;
        diamond = _diamond;
        rewardItemList = _rewardItemList;
    }
}
