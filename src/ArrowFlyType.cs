/// <summary>
/// Arrow flight modes: NONE is 0, SKY is 1, LAND is 2.
/// </summary>
public enum ArrowFlyType
{
    NONE,
    SKY,
    LAND,
}
