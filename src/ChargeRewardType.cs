/// <summary>
/// Charge reward kinds with explicit values running from 1 through 6.
/// </summary>
public enum ChargeRewardType
{
    Week = 1,
    Month = 2,
    ChargeLoginReward = 3,
    ChargeGrowReward = 4,
    ContinueReward = 5,
    DaysCharge = 6,
}
