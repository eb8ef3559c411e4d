/// <summary>
/// Obtain and fight state set explicitly: NOTGET 0, GET 1, FIGHTING 2.
/// </summary>
public enum FightType
{
    NOTGET = 0,
    GET = 1,
    FIGHTING = 2,
}
