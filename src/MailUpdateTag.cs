/// <summary>
/// 更新标记
/// </summary>
public enum MailUpdateTag
{
	/// <summary>
	/// NONE is numbered 0 and the rest follow it. INPUTCONTENT is 11.
	/// </summary>
	NONE = 0,			// 无
	AllCHANGE,			// 整体改变
	NEWMAIL,            // 更新增加了新数据
	DELETEMAIL,			// 更新减少了新数据
	DELETEITEM,         // 更新减少了附件
	MARKREAD,			// 更新阅读状态
	HASITEM,			// 是否拥有附件
	NOMONEY,			// 金币未达到邮费金额
	FLUSHMAIL,			// 刷新邮件状态
	INPUTRECEIVERNAME,	// 收件人姓名
	INPUTTITLE,			// 邮件标题
	INPUTCONTENT,		// 邮件内容
}
