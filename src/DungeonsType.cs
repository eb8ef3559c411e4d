public enum DungeonsType
{
    /// <summary>
    /// NONE is 0; SMALLRIFT ends the list at 18.
    /// </summary>
    NONE,
    NORMAL, //日常
    GUILD,  //公会
    EXP,  //经验
    GOLD,  //金币
    HERO,  //英雄
    ARENA,  //竞技场
    GRASS,	//异界
    STORY,	//剧情
    STORYDUNGEONS,	//故事副本
    CLIMBTOWER,	//试炼塔
    HARD,	//皇家冠冕
    TOPPK,	//巅峰对决
	RING,	//戒指副本
    DEVIL,	//恶魔之塔
    GUILDHOME,	//家族家园
	DAY,	//天界
    BIGRIFT, //大裂口
    SMALLRIFT,//小裂口
};
