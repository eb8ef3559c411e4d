/// <summary>
/// 职业
/// </summary>
public enum EPROF
{
    ZHS = 1,
    YHZ,
    XY,
    ZY,
}
