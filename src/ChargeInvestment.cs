/// <summary>
/// Charge panel categories numbered 1–6, with TitalConsume set apart at 11.
/// </summary>
public enum ChargeInvestment
{
    Vip=1,
    Diamond=2,
    Month=3,
    Cumulative=4,
    EveryDays=5,
    Eighty=6,
    TitalConsume=11,
}
