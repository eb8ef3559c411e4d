/// <summary>
/// 英雄挑战中的玩家或佣兵（管理器只持有引用）
/// </summary>
public class HeroKillerPlayerInfo
{
}
