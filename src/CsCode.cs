/// <summary>
/// Server message numbers; each is the hex suffix of the message class its handler reads.
/// </summary>
public enum CsCode
{
    _SC_HERO_CHALLENGE_INFO = 0xd415,
}
