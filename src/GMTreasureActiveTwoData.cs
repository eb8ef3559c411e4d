/*
 * Keeps the id of one all people entry, cast to int from the message.
 */
using st.net.NetBase;

/// <summary>
/// 宝藏活动2：全民数据
/// </summary>
public class GMTreasureActiveTwoData
{
    public int treasureTwoId;

    public GMTreasureActiveTwoData(all_people_info _info)
    {
        treasureTwoId = (int)_info.all_people_id;
    }
}
