/// <summary>
/// Opening day: Everyday is 0, then Monday is 1 through Sunday 7.
/// </summary>
public enum BattleOpenDays
{
    Everyday,
    Monday,
    Tuesday,
    Wednesday,
    Thursday,
    Friday,
    Saturday,
    Sunday
}
