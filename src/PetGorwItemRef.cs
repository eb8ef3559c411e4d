/*
 * Holds rows that map an item id to the growth aptitude it adds to a pet.
 */
using System.Collections.Generic;

/// <summary>
/// 宠物成长道具表 
/// </summary>

public class PetGorwItemRefTable : AssetTable {

	public List<PetGorwItemRef> infoList = new List<PetGorwItemRef>();
}

[System.Serializable]
public class PetGorwItemRef
{

	public int id;			//宠物成长道具ID			
	public int itemId;			//道具ID			
	public int grow;			//所加成长资质			

}
