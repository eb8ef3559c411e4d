/*
 * Holds the NPC type table as a serializable list of rows.
 */
using System.Collections.Generic;

/// <summary>
/// NPC仅逻辑 
/// </summary>

public class NPCTypeRefTable : AssetTable {

	public List<NPCTypeRef> infoList = new List<NPCTypeRef>();
}
