/// <summary>
/// 随从卡品级(EntourageRef.type)
/// </summary>
public enum HeroCardType
{
    S = 1,
    SS,
}
