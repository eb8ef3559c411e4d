/// <summary>
/// 本地推送类型
/// </summary>
public enum LocalNotificationType
{
    箱子解锁通知 = 1,
    箱子剩余时间通知,
}
