/// <summary>
/// Bag panel modes with implicit values: Normal 0, Recycle 1, Synthesis 2.
/// </summary>
public enum BagFunType
{
    Normal,
    Recycle,
    Synthesis
};
