/// <summary>
/// 捐献兑换状态(present_entourage_scrolls.stat)
/// </summary>
public enum ExchangeState
{
    UN_EXCHANGE = 0,
    EXCHANGED = 1,
}
