/// <summary>
/// Buff display styles: NONE is 0 and CHAIN is 1, nothing more.
/// </summary>
public enum BuffDisplayType
{
    NONE,
    CHAIN,
}
