/*
 * Combines one open-server ranking config row with the server's live state for that activity. The
 * constructor keeps the row, and UpdateOpenServiceInfo overwrites value, rank, end time and the
 * claimed reward list from each d523 message. The getters pass row fields through as they are.
 * Days come from openTime: [3, 7] gives days 3 to 7, a single [3] gives day 3 only, and an empty
 * list gives 0 for both.
 */
using System.Collections.Generic;

/// <summary>
/// 开服冲榜活动：配置行加服务器的战绩、排行、已领奖励与结束时间
/// </summary>
public class OpenServiceInfo
{
    protected OpenServiceActRef refData;
    protected int myValue;
    protected int myRank;
    /// <summary>
    /// Absolute end time from the server. ServerEndTime subtracts the player's current time, so the
    /// result turns negative once the end has passed.
    /// </summary>
    protected int serverEndTime;
    protected List<int> haveGetRewardList = new List<int>();
    /// <summary>
    /// 红点，由 OpenServiceMng 计算后写入
    /// </summary>
    public bool ShowRedPoint = false;

    public OpenServiceInfo(OpenServiceActRef _ref)
    {
        refData = _ref;
    }

    public void UpdateOpenServiceInfo(pt_open_svr_punch_top_d523 _pt)
    {
        myValue = (int)_pt.my_num;
        myRank = (int)_pt.my_rank;
        serverEndTime = (int)_pt.end_time;
        // Cleared first, so the list holds only the finish entries of the latest message.
        haveGetRewardList.Clear();
        for (int i = 0; i < _pt.finish.Count; i++)
        {
            haveGetRewardList.Add((int)_pt.finish[i].id);
        }
    }

    public int Type { get { return refData.type; } }
    public string PicIcon { get { return refData.pic; } }
    public string Des1 { get { return refData.des1; } }
    public string Des2 { get { return refData.des2; } }
    public string Des3 { get { return refData.des3; } }
    /// <summary>
    /// 开启天数（开服第几天）
    /// </summary>
    public int OpenTime { get { return refData.openTime.Count > 0 ? refData.openTime[0] : 0; } }
    /// <summary>
    /// 结束天数
    /// </summary>
    public int EndTime { get { return refData.openTime.Count > 1 ? refData.openTime[1] : OpenTime; } }
    public List<OpenServiceNeedType> Parameter { get { return refData.parameter; } }
    public List<string> RewardDes { get { return refData.rewardDes; } }
    public List<int> GoType { get { return refData.goType; } }
    public List<OpenServiceIconType> IconType { get { return refData.goTypeDes; } }
    public int MyValue { get { return myValue; } }
    public int MyRank { get { return myRank; } }
    /// <summary>
    /// 活动剩余秒数
    /// </summary>
    public int ServerEndTime { get { return serverEndTime - GameCenter.mainPlayerMng.CurTime; } }
    /// <summary>
    /// 已领取的奖励编号
    /// </summary>
    public List<int> HaveGetRewardList { get { return haveGetRewardList; } }
}
