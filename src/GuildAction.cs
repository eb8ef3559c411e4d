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
	// 以下请求码（签到、仓库、积分、天使、地宫、红包、副本组队、领地）没有调用方给出编号，依 GUILDAPPLY 之后顺延
	SIGNINFO = 1294,
	SIGNNOW = 1295,
	SIGNREWARD = 1296,
	GUILD_STOREHOUSE_INFO = 1297,
	GUILDDONATION_RECORD = 1298,
	GUILD_POINT_INFO = 1299,
	GUILD_POINT_GET_REWAR = 1300,
	PUT_INTO_ITEM = 1301,
	GET_ITEM = 1302,
	GUILD_ANGEL_INFO = 1303,
	GUILD_ANGEL_PRAY = 1304,
	OPEN_GUILD_DRUGEN = 1305,
	ENTER_GUILD_DRUGEN = 1306,
	GUILD_DRUGEN_INFO = 1307,
	CATCH_RED_BAG = 1308,
	GUILD_RED_BAG_INFO = 1309,
	RECORD_INDEXID = 1310,
	GET_REWARD = 1311,
	GET_TEAMINFO = 1312,
	APPLYTEAM = 1313,
	ENTERTEAM = 1314,
	DISBANDTEAM = 1315,
	ARGEETEAM = 1316,
	LEAVETEAM = 1317,
	JOINTEAM = 1318,
	QUITTEAM = 1319,
	GUILD_HOMELAND_TIME = 1320,
	ENTER_GUILD_HOMELAND = 1321,
	GUILD_HOMELAND_MONSTER = 1322,
}
