/// <summary>
/// Chooses who drives the hit animation: ByClient 0 or ByServer 1.
/// </summary>
public enum AbilityHitAnimType
{
    ByClient,
    ByServer
}
