/*
 * Holds the NPC behaviour table as a serializable list of rows.
 */
using System.Collections.Generic;

/// <summary>
/// NPC逻辑行为 
/// </summary>

public class NPCAIRefTable : AssetTable {

	public List<NPCAIRef> infoList = new List<NPCAIRef>();
}
