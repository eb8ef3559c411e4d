/*
 * Builds a recent-contact record from a relation_info message, casting its numbers to int, with
 * the friend state supplied by the caller rather than read from the message.
 */
using st.net.NetBase;

/// <summary>
/// 最近接触过的玩家
/// </summary>
public class HistoryData
{
    public ulong uid;
    public string historyName = string.Empty;
    public int historyProf;
    public int lv;
    public int vip;
    /// <summary>
    /// 1 还不是好友（显示添加按钮），0 已是好友
    /// </summary>
    public int friendState;

    public HistoryData(relation_info _info, int _friendState)
    {
        uid = _info.uid;
        historyName = _info.name;
        historyProf = (int)_info.prof;
        lv = (int)_info.lev;
        vip = (int)_info.vip;
        friendState = _friendState;
    }
}
