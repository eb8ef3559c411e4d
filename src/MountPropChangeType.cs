/// <summary>
/// 坐骑属性变化类型
/// </summary>
public enum MountPropChangeType
{
	/// <summary>
	/// The six equipment codes, 103 to 108, follow the slot order 0 to 5 of MountEqPosition. The
	/// value 109 is not used.
	/// </summary>
	ID = 101,         //ID 
	EXP = 102,        //经验 
	EQONE = 103,      //装备鞍 
	EQTWO = 104,      //装备蹄 
	EQTHREE = 105,    //装备饰 
	EQFOUR = 106,     //装备甲 
	EQFIVE = 107,     //装备缰 
	EQSIX = 108,      //装备马靴
	RIDINGSTATE = 110,//骑乘状态 
	MOUNTCHANGE = 111,//切换坐骑 
	CRITTIP = 112,	  //暴击提示
}
