/// <summary>
/// Area shape codes 0 to 4; the default value 0 is CYCLE.
/// </summary>
public enum ImpactArea
{
	CYCLE = 0,
	RECT = 1,
	SECTOR = 2,
	RING = 3,
	POINT = 4,
}
