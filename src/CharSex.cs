/// <summary>
/// Character sex codes set explicitly: Female 0, Male 1, Unknow 2.
/// </summary>
public enum CharSex
{
    Female = 0,
    Male = 1,
    Unknow = 2
};
