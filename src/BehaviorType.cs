/// <summary>
/// Behaviour kinds numbered from 1: FlyScene 1, TurnToNpc 2, OpenWnd 3.
/// </summary>
public enum BehaviorType
{
    FlyScene = 1,
    TurnToNpc,
    OpenWnd,
};
