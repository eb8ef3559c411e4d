/// <summary>
/// Battle request codes with explicit values: four in the 8000s, three at 54–56.
/// </summary>
public enum BattlecActionType
{
    AskBattleTimes = 8035,
    AskMatchBattle = 8026,
    AskCancleBattle = 8027,
    AskBattleSure = 8037,
    AskBattleDamage = 54,
    TeamLeaderEnter = 55,
    TeamateConfirm = 56,
}
