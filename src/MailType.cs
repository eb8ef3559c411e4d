/// <summary>
/// 类型
/// </summary>
public enum MailType
{
	System = 1,		// 系统发送
	Vip	= 3,			// 指定VIP
	Normal = 2, 		// 指定角色
	Trade = 3, 		// 玩家交易（暂不处理）
}
