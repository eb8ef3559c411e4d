/// <summary>
/// Unity stores this by its numeric value. SINGLE is 0 and GUILD is 3.
/// </summary>
[System.Serializable]
public enum ParType
{
	SINGLE, //孤军奋战		
	TEAM,	//和队友组队		
	PUBLIC,//玩家等待加入队伍	
	GUILD, //会长组队，公会招人
}
