using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 限时礼包
/// </summary>
public class TimeLimitBagData
{
    public int bagId;//礼包ID
    public List<EquipmentInfo> items = new List<EquipmentInfo>();//物品
    public int bagTime;//出现时间戳
    public int alreadyTime;//已经出现时间
    public int costDiamond;//钻石价格

    public TimeLimitBagData(flash_gift_bag_list _info)
    {
        bagId = (int)_info.gift_bag_id;
        for (int i = 0; i < _info.items.Count; i++)
        {
            items.Add(new EquipmentInfo((int)_info.items[i].item_id, (int)_info.items[i].item_num, EquipmentBelongTo.PREVIEW));
        }
        bagTime = (int)_info.gift_bag_time;
        alreadyTime = (int)_info.gift_bag_already_time;
        costDiamond = (int)_info.cost_diamond;
    }
}
