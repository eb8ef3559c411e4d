public enum ChatUpdateTag
{
    /// <summary>
    /// Values are explicit, 0 to 6.
    /// </summary>
    NONE = 0,
    NEWMSG = 1,//新消息
    INPUTRECEIVERNAME = 2,//接受人变化
    INPUTCONTENT = 3,
    TABCTRL=4,//切换频道
    NAMEPOP=5,//有新的名字
    VOICEPLAY=6,
}
