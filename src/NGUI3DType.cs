/// <summary>
/// NGUI3D物体展示类型(Model为NGUI3DModel独立版本)
/// </summary>
public enum NGUI3DType
{
	/// <summary>
	/// Unkown (0) is the value any unset field of this type holds.
	/// </summary>
	Unkown = 0,
	Player = 1,
	NPC = 2,
	Monster = 3,
	Mount = 4,
	Entourage = 5,
	Equipment = 6,
}
