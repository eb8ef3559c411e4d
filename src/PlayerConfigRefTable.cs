/*
 * Holds the player parameter table as a list of PlayerConfig rows.
 */
using System.Collections.Generic;

/// <summary>
/// 角色参数表 
/// </summary>

public class PlayerConfigRefTable : AssetTable {

	public List<PlayerConfig> infoList = new List<PlayerConfig>();
}
