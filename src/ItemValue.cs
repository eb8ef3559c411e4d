/// <summary>
/// 物品id与数量（配置表与任务奖励共用）
/// </summary>
[System.Serializable]
public class ItemValue
{
    public int eid;
    public int count;
}
