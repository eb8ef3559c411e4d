using System.Collections.Generic;

/// <summary>
/// 被动技记录表格 
/// </summary>

public class PassiveSkillRefTable : AssetTable {

	public List<PassiveSkillRef> infoList = new List<PassiveSkillRef>();
}

[System.Serializable]
public class PassiveSkillRef
{

	public int id;			//技能ID			
	public string name;			//技能名称			
	public string des;			//说明			
	/// <summary>
	/// Stored as a double. exProbabilityProp is a separate int column.
	/// </summary>
	public double exProbability;			//技能加成概率			
	public int exProbabilityProp;			//技能加成概率属性			

}
