/// <summary>
/// 邮件操作类型（MailBoxMng.OperetaMail：0 删除，1 领取附件）
/// </summary>
public enum MailOperData
{
    DELETE = 0,
    GOT_ATTACHMENT = 1,
}
