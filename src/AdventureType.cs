public enum AdventureType
{
    None,
    Dungeon,	//	主城地下城
    BoxClub,	//	活动开兑换会
    SearchTreasure,	//	活动寻找宝物
    PostReward,	//	打开除恶悬赏任务面板
    OpenHeroChallengeWnd,	//打开英雄挑战面板
    OpenTrialsWnd,	//	打开挑战副本面板
    ABYSS,			//打开深渊面板
    /// <summary>
    /// From here the values are explicit and not in declaration order; 10 has no member.
    /// </summary>
    HeroExpedition = 9,			//打开远征面板   原Horseracelamp
    LordRing = 8, //戒指
    Arena = 12,

    OpenWildbossWnd = 11,// Trialroad试炼之路
    OpenGebulingWnd = 12,//轮轮大转盘

    Horsefood = 13,		//	活动驿马喂草	坐骑喂草
};
