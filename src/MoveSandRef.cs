using System.Collections.Generic;

/// <summary>
/// 活动搬砖表 
/// </summary>

public class MoveSandRefTable : AssetTable {

	public List<MoveSandRef> infoList = new List<MoveSandRef>();
}

[System.Serializable]
public class MoveSandRef
{

	public int id;			//ID			
	public string handingName;			//名字			
	public int times;			//可接任务次数			
	public int taskid;			//对应活动任务			
	public int taskstep;			//对应活动任务step			
	/// <summary>
	/// Two quality rewards, each an item id paired with its own count.
	/// </summary>
	public int itemIdOne;			//品质item1			
	public int numOne;			//品质num1			
	public int itemIdTwo;			//品质item2			
	public int numTwo;			//品质num2			
	/// <summary>
	/// Four fixed buff slots, each with a skill id, a probability and a quality. A fifth slot needs
	/// new fields.
	/// </summary>
	public int buffOne;			//技能id1			
	public int probabilityOne;			//了几率1			
	public int qualityOne;			//品质1			
	public int buffTwo;			//技能id2			
	public int probabilityTwo;			//了几率2			
	public int qualityTwo;			//品质2			
	public int buffThree;			//技能id3			
	public int probabilityThree;			//了几率3			
	public int qualityThree;			//品质3			
	public int buffFour;			//技能id4			
	public int probabilityFour;			//了几率4			
	public int qualityFour;			//品质4			
	public int npcID;			//接态NPC			

}
