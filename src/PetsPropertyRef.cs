using System.Collections.Generic;

/// <summary>
/// 宠物属性表 
/// </summary>

public class PetsPropertyRefTable : AssetTable {

	public List<PetsPropertyRef> infoList = new List<PetsPropertyRef>();
}

[System.Serializable]
public class PetsPropertyRef
{

	public int id;			//ID			
	public string petsName;			//宠物名字			
	public int petId;			//宠物ID			
	/// <summary>
	/// Four fixed slots, each a tag with a base and a growth value. Tags are ActorPropertyTag here,
	/// but PetsdexpRef uses plain ints.
	/// </summary>
	public ActorPropertyTag propertyOne;			//宠物属性1			
	public int basevalOne;			//宠物基础值1			
	public int growvalOne;			//宠物成长值1			
	public ActorPropertyTag propertyTwo;			//宠物属性2			
	public int basevalTwo;			//宠物基础值2			
	public int growvalTwo;			//宠物成长值2			
	public ActorPropertyTag propertyThree;			//宠物属性3			
	public int basevalThree;			//宠物基础值3			
	public int growvalThree;			//宠物成长值3			
	public ActorPropertyTag propertyFour;			//宠物属性4			
	public int basevalFour;			//宠物基础值4			
	public int growvalFour;			//宠物成长值4			

}
