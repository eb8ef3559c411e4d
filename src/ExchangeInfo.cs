/// <summary>
/// 兑换活动数据（界面只看活动时间）
/// </summary>
public class ExchangeInfo
{
    protected int startTime;
    protected int endTime;

    /// <summary> 还没收到活动信息：没有活动 </summary>
    public ExchangeInfo()
    {
    }

    public ExchangeInfo(pt_exchange_info_d30a _pt)
    {
        startTime = (int)_pt.startTime;
        endTime = (int)_pt.endTime;
    }

    /// <summary>
    /// 开始时间戳（0 表示没有活动）
    /// </summary>
    public int HasStart { get { return startTime; } }
    public int HasEnd { get { return endTime; } }
}
