/// <summary>
/// Dungeon request codes: 15–18 in sequence, 21–23 for match windows, sweep at 8036.
/// </summary>
public enum DungeonActionType
{
    AskForDGFreeNum = 15,
    AskForSingleIntoDG,
    ASkForQuitDG,
    AskForResetDG,
    AskMatchQueueCancle = 21,
    AskMatchReadyWndCancle,
    AskMatchReadyWndReady,
    AskSweepDungeon = 8036,
}
