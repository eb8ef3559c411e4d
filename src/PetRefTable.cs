/*
 * Holds the pet table as a serializable list of PetRef rows.
 */
using System.Collections.Generic;

/// <summary>
/// 宠物表 
/// </summary>

public class PetRefTable : AssetTable {

	public List<PetRef> infoList = new List<PetRef>();
}
