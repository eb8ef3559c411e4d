/// <summary>
/// Holder of the mail request action codes (no caller shows the numbers: their own block 9551-9552, in order).
/// </summary>
public static class pk
{
    public enum Action
    {
        MAIL_LIST = 9551,
        MAIL_CONTENT = 9552,
    }
}
