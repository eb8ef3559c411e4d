/// <summary>
/// 秘境 message numbers: S2C are the hex suffixes of the messages the handlers read; C2S are request
/// action codes (no caller shows the numbers), in their own block 9451-9458, members in order.
/// </summary>
public static class GameCmd
{
    public enum S2C
    {
        SecretTeamInfo = 0xd539,
        SecretInfo = 0xd540,
        SecretScene = 0xd541,
    }

    public enum C2S
    {
        GetSecretInfo = 9451,
        CreateSecretTeam = 9452,
        GetSecretTeamInfo = 9453,
        GetSecretScene = 9454,
        RefreshSecretScene = 9455,
        EnterSecretScene = 9456,
        EnterSecret = 9457,
        ReqSecretTeamRef = 9458,
    }
}
