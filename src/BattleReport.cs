public enum BattleReport
{
    None,
    /// <summary>
    /// Values are explicit and unordered: None 0, Melee 3, Moba 7, Resource 12.
    /// </summary>
    Resource = 12,//RTSOBE
    Melee = 3,//动作
    Moba = 7,//八卦
}
