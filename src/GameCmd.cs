/// <summary>
/// 秘境 message numbers: S2C are the hex suffixes of the messages the handlers read; C2S are request
/// action codes, numbered in order (no caller shows the numbers).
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
        GetSecretInfo = 1,
        CreateSecretTeam = 2,
        GetSecretTeamInfo = 3,
        GetSecretScene = 4,
        RefreshSecretScene = 5,
        EnterSecretScene = 6,
        EnterSecret = 7,
        ReqSecretTeamRef = 8,
    }
}
