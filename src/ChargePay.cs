/// <summary>
/// Payment state with explicit values: Not is 0 and HasAct is 1.
/// </summary>
public enum ChargePay
{
    Not=0,
    HasAct=1
}
