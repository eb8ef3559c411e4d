/*
 * Holds the turntable gamble records from one server reply. The list is the message's own list,
 * not a copy.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 转盘抽奖记录
/// </summary>
public class PlayCircleInfo
{
    protected List<gamble_record> playCheckRecordList = new List<gamble_record>();

    public PlayCircleInfo(pt_ret_gamble_record_e12a _pt)
    {
        playCheckRecordList = _pt.infos;
    }

    public List<gamble_record> PlayCheckRecordList { get { return playCheckRecordList; } }
}
