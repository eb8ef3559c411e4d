/// <summary>
/// 资源类型
/// </summary>
public enum ResourceType
{
	/// <summary>
	/// No member is numbered, so GUI is 0 and SOUND is 10.
	/// </summary>
	GUI,
	PLAYER,
	MONSTER,
	NPC,
	EFFECT,
	SCENEITEM,
	TEXT,
	TEXTURE,
	OTHER,
	FONT,
	SOUND,
}
