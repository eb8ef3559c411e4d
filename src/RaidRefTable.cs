/*
 * Holds the raid table as a serializable list of RaidRef rows.
 */
using System.Collections.Generic;

/// <summary>
/// 突袭表 
/// </summary>

public class RaidRefTable : AssetTable {

	public List<RaidRef> infoList = new List<RaidRef>();
}
