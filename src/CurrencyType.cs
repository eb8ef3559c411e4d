/// <summary>
/// Currency kinds with implicit values: YUENAN is 0 and DOLLAR is 1.
/// </summary>
public enum CurrencyType
{
    YUENAN,
    DOLLAR
};
