public enum ChatType
{
    /// <summary>
    /// Default is -1 so All stays 0; Notice here is 4, not the 5 of ChatChannel.
    /// </summary>
    Default=-1,
    All,
    Team,
    Union,//公会
    PrivateChat,//私聊
    Notice,//系统消息
}
