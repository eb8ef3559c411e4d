/*
 * Wraps one server scene line entry and exposes its line id and player count as ints, reading the
 * stored server object on each access.
 */
using UnityEngine;

using st.net.NetBase;

/// <summary>
/// 换线的数据信息
/// </summary>
public class ChangeLineInfo
{
    protected scene_branching_info serverData;

    public ChangeLineInfo(scene_branching_info _serverData)
    {
        serverData = _serverData;
    }

    /// <summary>
    /// 分线ID
    /// </summary>
    public int LineID
    {
        get
        {
            return (int)serverData.branching_id;
        }
    }

    /// <summary>
    /// 分线人数
    /// </summary>
    public int LinePlayerNum
    {
        get
        {
            return (int)serverData.people_number;
        }
    }
}
