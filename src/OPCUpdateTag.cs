/// <summary>
/// 更新标记
/// </summary>
public enum OPCUpdateTag
{
	NONE = 0,
	Level_Change = 1,               // 等级改变
	/// <summary>
	/// Values jump from 1 to 12 and 13; the gaps hold no members.
	/// </summary>
	Class_Change = 12,              // 职业改变
	Equip_Change = 13,              // 装备改变

	/// <summary>
	/// Cosmetic state tags form a separate run from 101 through 105.
	/// </summary>
	Cosmetic_Head_State = 101,
	Cosmetic_Sarmor_State = 102,
	Cosmetic_Body_State = 103,
	Cosmetic_Special_State = 104,
	Cosmetic_Weapon_State = 105,
}
