/// <summary>
/// 公会申请的回复
/// </summary>
public enum GuildReplyType
{
    AGREE = 1,
    REFUSE = 2,
}
