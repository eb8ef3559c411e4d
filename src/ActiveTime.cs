/// <summary>
/// Three timing phases numbered 0–2: before, within and after a time.
/// </summary>
public enum ActiveTime
{
    TIMEFRONT,
    INTIME,    //单位毫秒
    TIMEAFTER,
}
