/// <summary>
/// Inbox is 0 and is the default tab.
/// </summary>
public enum MailTab
{
	Inbox, // 收件箱
	WriteMail, // 写邮件
}
