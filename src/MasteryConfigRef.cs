/*
 * Holds rows of a mastery config table; each row gives a mastery type's name, icon and the player
 * level that opens it, plus a list of property grants.
 */
using System.Collections.Generic;

/// <summary>
/// 熟练度 
/// </summary>

public class MasteryConfigRefTable : AssetTable {

	public List<MasteryConfigRef> infoList = new List<MasteryConfigRef>();
}

[System.Serializable]
public class MasteryConfigRef
{

	public string name;			//特质名称			
	public string icon;			//特质图标			
	public int id;			//熟练度类型			
	public int openPlyLvl;			//开启玩家等级			
	/// <summary>
	/// Each entry adds growsValue to the property named by tag; typeUnlockLv is carried per entry.
	/// </summary>
	public List<MasteryProp> propList = new List<MasteryProp>();			//增加属性			

}

[System.Serializable]
public class MasteryProp 
{

	public ActorPropertyTag tag;			//服务器属性枚举			
	public int growsValue;			//属性增加的数值			
	public int typeUnlockLv;			//二级熟练度等级			
};
