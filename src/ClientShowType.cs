/// <summary>
/// Client display effects: NONE is 0 plus three named effects 1–3.
/// </summary>
public enum ClientShowType
{
	NONE,
	Invinciblechop,
	Lightingskill,
	Noturn
}
