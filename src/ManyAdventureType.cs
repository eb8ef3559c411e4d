/// <summary>
/// Activity entry codes 1 to 8, with None = 0 as the default.
/// </summary>
public enum ManyAdventureType
{
	None = 0,
	OpenWildbossWnd = 1,
	DEVILPLAYERWND = 2,
	BATTLEFIELD = 3,
	TOPPK = 4,
	HONOURBATTLE = 5,
	ANGELTRIAL = 6,
	ARENA = 7,
	CROSSSERVER = 8,
}
