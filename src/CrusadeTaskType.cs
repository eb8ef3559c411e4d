/// <summary>
/// Crusade task state with implicit values: None is 0, Doing is 1.
/// </summary>
public enum CrusadeTaskType
{
    None,
    Doing
}
