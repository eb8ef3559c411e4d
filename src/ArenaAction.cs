public enum ArenaAction
{
    /// <summary>
    /// Codes are explicit, 33 to 37; the number is what counts, not the position.
    /// </summary>
    ARENAINFO = 33,   //竞技场自己信息
    CHALLENGERS = 34, //竞技场
    RECORD = 35, //战斗记录
    ARENACD = 36,//竞技场复仇
    ASKCHALLENGE = 37,//主动向对方发起竞技场挑战
    ASK_BUY_ARENA_TIMES = 38,//购买挑战次数
}
