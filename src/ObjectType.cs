/// <summary>
/// Object kinds; members without a value count on from the previous explicit one.
/// </summary>
public enum ObjectType
{
	Unknown = 0,
	Player = 1,
	PreviewPlayer = 2,
	Mount = 3,
	MOB = 4,
	NPC,
	SceneItem,
	Entourage,
	DropItem,
	Pet,
	FlyPoint = 10,	
	/// <summary>
	/// Continues after FlyPoint = 10, so CGObject is 11, Trap 12, Model 13.
	/// </summary>
	CGObject,//cg物体
	Trap,//陷阱
	Model,//模型类型
}
