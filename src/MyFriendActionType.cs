public enum MyFriendActionType
{
	//请求好友列表
	AskForFriends = 1044,
	//查询添加好友
	AskForAddSearchFriend = 1032,
	//请求推荐列表
	AskForRecommend = 1034,
	//请求添加某好友
	AskForAddFriend = 1027,
	//请求添加全部
	AskForAddAll = 1028,
	//请求删除好友
	AskForDelFriend = 1029,
	//请求添加仇人
	AskForRevenge = 1031,
	//请求删除某条仇人
	AskForDelRevenge = 1035,
	//请求点赞
	AskForPraise = 1030,
	//请求历史记录列表
	AskForHistoryAdd = 1049,
	//请求获取仇敌信息
	AskForEnemyInfo = 1261,
	// 添加黑名单 by id
	AddBlackListForId = 1270,
	// 添加黑名单 by 角色名
	AddBlackListForName = 1271,
	// 请求黑名单列表
	AskForBalckListData = 1272,
	//删除黑名单
	DelBlackListForId = 1273,
	//请求好友场景信息
	AskFriendsScene = 1274,
	//按角色名请求点赞
	AskNamePriase = 1326,
	//请求点赞列表
	AskPriaseList = 1343,
	//添加仇敌
	AskAddEnemy = 1400,

	//好友和点赞和组合发送
	AskFriendAndParise = 4000,

	//请求忽略历史记录
	AskIngoreHistory = 4001
}
