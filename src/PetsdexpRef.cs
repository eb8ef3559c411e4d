using System.Collections.Generic;

/// <summary>
/// 宠物经验表 
/// </summary>

public class PetsdexpRefTable : AssetTable {

	public List<PetsdexpRef> infoList = new List<PetsdexpRef>();
}

[System.Serializable]
public class PetsdexpRef
{

	public int level;			//等级			
	public int petsExp;			//宠物经验			
	/// <summary>
	/// Property ids are plain ints. Each value is a whole percentage, so 10 means ten percent more.
	/// </summary>
	public int     propertyOne;			//出战属性1			
	public int       valueOne;			//属性1增加百分比			
	public int     propertyTwo;			//出战属性2			
	public int       valueTwo;			//属性2增加百分比			
	public int     propertyThree;			//出战属性3			
	public int       valueThree;			//属性3增加百分比			
	public int     propertyFour;			//出战属性4			
	public int       valueFour;			//属性4增加百分比			
	public int openPetId;			//打开面板宠物id			
	public int uplvDiamond;			//是否提示使用钻石升级			

}
