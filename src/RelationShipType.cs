/// <summary>
/// 关系类型(点击他人查看信息时代表关系)
/// </summary> 
public enum RelationShipType
{
	/// <summary>
	/// None is 0 and is the default.
	/// </summary>
	None = 0,   //无关系(查看好友列表之外的他人) 
	Friend = 1, //好友
	Enemy = 2,  //仇敌
	Black = 3,  //黑名单
}
