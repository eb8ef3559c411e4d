/*
 * Holds rows of a config table; each row has an id, one top tab number and name, and lists of
 * sub-tab numbers and sub-tab names.
 */
using System.Collections.Generic;

/// <summary>
/// 多倍产出系统 
/// </summary>

public class MarketRefTable : AssetTable {

	public List<MarketRef> infoList = new List<MarketRef>();
}

[System.Serializable]
public class MarketRef
{

	public int id;			//ID			
	public int tabmessage;			//多倍顶部页签			
	public string Tabname;			//多倍顶部页签名称			
	public List<int> Paessage = new List<int>();			//多倍页签			
	public List<string> Pagename = new List<string>();			//多倍页签			

}
