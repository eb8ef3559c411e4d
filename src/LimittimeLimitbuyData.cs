/*
 * When constructed, copies the six fields of one server limited_purchase entry into plain ints,
 * casting item_type to int, with no validation.
 */
using st.net.NetBase;

/// <summary>
/// 限时限购的一件道具
/// </summary>
public class LimittimeLimitbuyData
{
    public int itemId;//道具类型
    public int itemNum;//道具个数
    public int originalPrice;//原价
    public int presentPrice;//现价
    public int discount;//折扣
    public int canBuyNum;//可购买数量

    public LimittimeLimitbuyData(limited_purchase _info)
    {
        itemId = (int)_info.item_type;
        itemNum = _info.item_num;
        originalPrice = _info.orig_price;
        presentPrice = _info.pres_price;
        discount = _info.discount;
        canBuyNum = _info.buy_num;
    }
}
