using st.net.NetBase;

/// <summary>
/// 宝藏活动2：全民数据
/// </summary>
public class GMTreasureActiveTwoData
{
    public int treasureTwoId;
    public int treasureTwoTime;
    public int treasureTwoState;

    public GMTreasureActiveTwoData(all_people_info _info)
    {
        treasureTwoId = (int)_info.all_people_id;
        treasureTwoTime = (int)_info.all_people_data_time;
        treasureTwoState = (int)_info.all_people_state;
    }
}
