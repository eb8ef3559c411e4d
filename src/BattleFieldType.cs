/// <summary>
/// Battlefield modes: None is 0, then Camp, Brawling and Cooperation are 1–3.
/// </summary>
public enum BattleFieldType
{
    None,
    Camp,
    Brawling,
    Cooperation
}
