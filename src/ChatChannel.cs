/// <summary>
/// Chat channels numbered 0–5 in order, from World up to Notice.
/// </summary>
public enum ChatChannel
{
    World,
    Team,
    Union,
    PrivateChat,
    Channel,//频道
    Notice,//系统消息
}
