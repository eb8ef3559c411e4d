/// <summary>
/// 坐骑进阶所有接口
/// </summary>
public enum MountAction
{
	/// <summary>
	/// CHANGEMOUNTUP is 145, outside the 8005 to 8009 run of the other codes.
	/// </summary>
	GETMOUNT = 8005,        //获得坐骑 
	FEEDMOUNT = 8006,       //坐骑摄取 
	CHANGEMOUNT = 8007,     //更换坐骑
	CHANGEMOUNTUP = 145, 	//切换坐骑
	UPEQ = 8008,            //坐骑装备升级
	MOUNT_RIDE_STATE = 8009,//坐骑骑乘状态
}
