/// <summary>
/// 坐骑装备方位
/// </summary>
public enum MountEqPosition
{
	/// <summary>
	/// The slots run 0 to 5. Each slot maps to EQONE through EQSIX in MountPropChangeType.
	/// </summary>
	SADDLE = 0,    //鞍
	HORSESHOE = 1, //蹄
	HEAD = 2,      //饰
	ARMOR = 3,     //甲
	REINS = 4,     //缰
	FOOT = 5,      //马靴
}
