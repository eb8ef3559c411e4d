/// <summary>
/// 参数表ID
/// </summary>
public enum HeadDataType
{
    invest_limittiem_reward = 1202, //八十八投资限时奖励
}
