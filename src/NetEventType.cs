/// <summary>
/// 网络事件
/// </summary>
public enum NetEventType
{
	/// <summary>
	/// Connect is first, so it is the default 0. None is 2.
	/// </summary>
	Connect, // 连接
	Send, // 发送
	None, // 空,不走协议
}
