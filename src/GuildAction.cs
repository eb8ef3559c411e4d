/// <summary>
/// These are request codes, and each number is fixed by its code rather than by its order.
/// JOINBYNAME comes after NEWMEMBER even though 1097 lies far from 1075.
/// </summary>
public enum GuildAction
{
	// 点击搜索获取公会的列表
	GUILDLIST = 1036,
	// 公会通过/取消请求批准
	REPLY = 1037,
	// 公会捐献
	DONATE = 1038,
	// 退出公会
	OUTGUILD = 1039,
	// 职位变更
	POSITIONCHANGE = 1040,
	// 创建公会
	CREATEGUILD = 1041,
	// 请求加入公会
	JOINGUILD = 1045,
	// 请求查看公会详情
	CHECKDETAILS = 1048,
	// 搜索公会
	SEARCHGUILD = 1050,
	// 公会成员信息
	MEMBER = 1053,
	// 获取公会数据
	PUBLICINFO = 1054,
	// 公会技能升级
	BUILDINGUP = 1055,
	// 公会科技列表
	BUILDINGLIST = 1056,
	// 捐献记录
	DONATERECORD = 1057,
	// 公会入口列表
	DUNGEON = 1058,
	// 公会入口状态
	DUNGEONSTATE = 1059,
	// 公会战利品
	SPOILS = 1060,
	// 开启公会入口
	OPENDUNGEON = 1061,
	// 进入公会入口
	ENTERDUNGEON = 1062,
	// 公会入口关卡重置
	RESET = 1063,
	// 公会入口关卡输出统计
	DAMAGE = 1064,
	// 排队
	QUEUED = 1065,
	// 修改公告
	REVISENOTICE = 1066,
	// 请求新的公会成员信息
	NEWMEMBER = 1075,
	// 按公会名搜索
	JOINBYNAME = 1097,
	// 职位名称变更
	GUILDPOSITION = 1259,
	JoinUs = 1262,//精英招募
	RequireJoinGuilde = 1263,//公会邀请
	GUILDAPPLY = 1293,//公会申请
}
