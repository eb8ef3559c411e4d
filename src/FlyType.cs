/// <summary>
/// Teleport source kinds with implicit values, None 0 through Archaeology 7.
/// </summary>
public enum FlyType
{
    None,
    Task,
    NPC,
    WildBoss,
    Scene,
    Adventure,
    AbyssBox,
    Archaeology
}
