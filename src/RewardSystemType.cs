/// <summary>
/// Implicitly numbered from None = 0 up to PHONEGIFT = 11.
/// </summary>
public enum RewardSystemType
{
	None,
	SevenDaysReward,
	PlayerLevelReward,
	OnlineReward,
	SDKReward,
	Sign,
	HeroAwake,
	EquipImp,
	Gs,
	ShareGame,
	PassWordRed,
	PHONEGIFT,
}
