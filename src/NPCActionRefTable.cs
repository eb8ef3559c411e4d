/*
 * Holds the NPC action set table as a serializable list of rows.
 */
using System.Collections.Generic;

/// <summary>
/// NPC动作集 
/// </summary>

public class NPCActionRefTable : AssetTable {

	public List<NPCActionRef> infoList = new List<NPCActionRef>();
}
