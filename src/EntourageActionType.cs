public enum EntourageActionType
{
    /// <summary>
    /// Codes count up from 1000, so ASKUPGRADE is 1005; ASKALLDETEILS follows ASKTOFIGHT at 1018,
    /// and REDUCELINK is 1222.
    /// </summary>
    ASKALL = 1000,//请求所有宠物信息,
    ASKSINGLEENTOURAGE,//查看宠物详情",
    ASKACTIVE,//激活宠物概念，
    ASKWEAREQ,  //请求穿装备,
    ASKSKILLUP, //请求技能升级
    ASKUPGRADE, //请求升级品级,
    ASKTOFIGHT = 1017,//请求切换boss/出战,
    ASKALLDETEILS, //请求详细清单
    CANCELFIGHT = 1052,//取消出战

    FETTERINFO = 1218,//buff信息
    FETTERUP,//升级buff信息
    SOULLINK, //灵魂链接
    ADDLINK,//添加灵魂链接
    REDUCELINK,//减少灵魂链接
    CHANGESTONE = 1257, //转换符石

    ENTOURAGEADDEXP = 1264, //添加随从经验

	//新繁星手册
	USEITEMLOCKLINK = 1307,	//点击精灵进度图标，消耗道具加锁
	ALLMASTERY = 1309, //请求掌握加成信息
	UPMASTERY = 1308,  //精通
	RESETMASTERY=1311,  //重置
}
