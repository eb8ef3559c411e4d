/// <summary>
/// Reward claim states numbered 1–4; zero is not a member of this enum.
/// </summary>
public enum ChargeRewardState
{
    CanNotGet = 1,
    CanGet = 2,
    HasGot = 3,
	CannotGetAdvanceReward = 4,
}
