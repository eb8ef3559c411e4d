/// <summary>
/// Area colours numbered from 1: Green 1, Blue 2, Red 3.
/// </summary>
public enum FightOnePointArea
{
    Green=1,
    Blue,
    Red
}
