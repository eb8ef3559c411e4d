/// <summary>
/// Reminder kinds numbered from 1: Road is 1 and OpenWnd is 2.
/// </summary>
public enum ActiveMinderType
{
    Road = 1,
    OpenWnd
}
