/// <summary>
<<<<<<< HEAD
/// Holder of the mail request action codes (no caller shows the numbers: their own block 9551-9552, in order).
=======
/// Holder of the mail request action codes (their own block, from 9551, so no other request shares a number).
>>>>>>> gd
/// </summary>
public static class pk
{
    public enum Action
    {
        MAIL_LIST = 9551,
        MAIL_CONTENT = 9552,
    }
}
