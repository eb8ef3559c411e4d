/// <summary>
/// 七日登录奖励枚举
/// </summary>
public enum SevenLoginReward
{
    /// <summary>
    /// Values run 1 to 7 with no 0 member, matching day numbers.
    /// </summary>
    One = 1,
    Two = 2,
    Three = 3,
    Four = 4,
    Five = 5,
    Six = 6,
    Seven = 7
} 
