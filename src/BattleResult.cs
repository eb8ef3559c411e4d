/// <summary>
/// Battle outcome codes: None is 0, Win is 1, Fail is 2.
/// </summary>
public enum BattleResult
{
    None,
    Win,
    Fail
}
