/// <summary>
/// Map-change handling for a buff: NONE, KEEP, CLEAN, HOMECLEAN, numbered 0–3.
/// </summary>
public enum BuffMapCleanType
{
    NONE,
    KEEP,
	CLEAN,
	HOMECLEAN
}
