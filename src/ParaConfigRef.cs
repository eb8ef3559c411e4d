/*
 * Holds rows of the activity parameter table; each row keys a parameter by id with a float value,
 * an int value, a name and a description.
 */
using System.Collections.Generic;

/// <summary>
/// ActivityConfig	 活动参数表
/// </summary>

public class ParaConfigRefTable : AssetTable {

	public List<ParaConfigRef> infoList = new List<ParaConfigRef>();
}

[System.Serializable]
public class ParaConfigRef
{

	public int id;			//ID			
	public float val;			
	public string name;			
	public string des;			
	public int intVal;			

}
