public enum EntourageTalkType
{
	/// <summary>
	/// NONE is 0; REWARDLEGEND ends the list at 7.
	/// </summary>
	NONE,
	CALL,		//	拜访界面
	IDLE,		//	闲暇时平时
	BATTLE,		//战斗
	BOSS,		//BOSS战
	PK,			//PK
	REWARDEPIC,	//获得史诗时
	REWARDLEGEND,//	获得传说级时

}
