/// <summary>
/// Ability movement modes; MoveBack is -1, so Normal is 0, MoveON 1, STOP 2.
/// </summary>
public enum AbilityType
{
    MoveBack = -1,
    Normal,
    MoveON,    //mobe远离
    STOP,
};
