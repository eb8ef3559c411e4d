/// <summary>
/// Holder of the mail request action codes (numbered in order; no caller shows the numbers).
/// </summary>
public static class pk
{
    public enum Action
    {
        MAIL_LIST = 1,
        MAIL_CONTENT = 2,
    }
}
