/// <summary>
/// Cross-map move kinds set explicitly: CrossMapDeliver 1 and ReturnCity 2.
/// </summary>
public enum CrossMapType
{
    CrossMapDeliver = 1,
    ReturnCity = 2
}
