/// <summary>
/// Buff area shapes: NONE is 0, then CYCLE, RECT, SECTOR, RING, POINT as 1–5.
/// </summary>
public enum BuffImpactAreaType
{
    NONE,
    CYCLE,
    RECT,
    SECTOR,
    RING,
    POINT
}
