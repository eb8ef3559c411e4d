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
	// 以下请求码（签到、仓库、积分、天使、地宫、红包、副本组队、领地）没有调用方给出编号，自 9651 起一段，依次顺延
	SIGNINFO = 9651,
	SIGNNOW = 9652,
	SIGNREWARD = 9653,
	GUILD_STOREHOUSE_INFO = 9654,
	GUILDDONATION_RECORD = 9655,
	GUILD_POINT_INFO = 9656,
	GUILD_POINT_GET_REWAR = 9657,
	PUT_INTO_ITEM = 9658,
	GET_ITEM = 9659,
	GUILD_ANGEL_INFO = 9660,
	GUILD_ANGEL_PRAY = 9661,
	OPEN_GUILD_DRUGEN = 9662,
	ENTER_GUILD_DRUGEN = 9663,
	GUILD_DRUGEN_INFO = 9664,
	CATCH_RED_BAG = 9665,
	GUILD_RED_BAG_INFO = 9666,
	RECORD_INDEXID = 9667,
	GET_REWARD = 9668,
	GET_TEAMINFO = 9669,
	APPLYTEAM = 9670,
	ENTERTEAM = 9671,
	DISBANDTEAM = 9672,
	ARGEETEAM = 9673,
	LEAVETEAM = 9674,
	JOINTEAM = 9675,
	QUITTEAM = 9676,
	GUILD_HOMELAND_TIME = 9677,
	ENTER_GUILD_HOMELAND = 9678,
	GUILD_HOMELAND_MONSTER = 9679,
}
