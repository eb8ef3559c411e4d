/// <summary>
/// Nine map ids numbered from 1, so MapNine ends up as 9.
/// </summary>
public enum BattleMap
{
    MapOne=1,
    MapTwo,
    MapThree,
    MapFour,
    MapFive,
    MapSix,
    MapSeven,
    MapEight,
    MapNine

}
