/// <summary>
/// 英雄挑战的一关（管理器只按关卡保存）
/// </summary>
public class HeroKillerInfo
{
}
