/*
 * Wraps one flash gift bag entry from the server, keeping only its bag ID.
 */
using st.net.NetBase;

/// <summary>
/// 限时礼包（按礼包id）
/// </summary>
public class TimeLimitBagData
{
    public int bagId;//礼包ID

    public TimeLimitBagData(flash_gift_bag_list _info)
    {
        bagId = (int)_info.gift_bag_id;
    }
}
