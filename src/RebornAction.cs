public enum RebornAction
{
	/// <summary>
	/// GUILDDUNGEONREBORN is 1302, far from the other codes.
	/// </summary>
	ASKREBORN = 14, // 复活
	GETREBORNTIMES = 18, // 请求是否可进行免费复活
	GUILDDUNGEONREBORN = 1302, // 魔法副本复活
}
