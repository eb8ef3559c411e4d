using System.Collections.Generic;

/// <summary>
/// 强化熔炉表 
/// </summary>

public class PowerFurnRefTable : AssetTable {

	public List<PowerFurnRef> infoList = new List<PowerFurnRef>();
}

[System.Serializable]
public class PowerFurnRef
{

	public int id;			//ID			
	public int furn;			//强化熔炉			
	public int req_prof;			//基础等级			
	public int quality;			//熔炉品质			
	public int reqLv;			//熔炉转生段数			
	public int unlock;			//熔炉转生段数			
	/// <summary>
	/// Per the column notes, unlockNum is the unlock cost and unPrice the amount returned.
	/// </summary>
	public int unlockNum;			//解锁消耗			
	public int unPrice;			//解锁返还			
	public int furnace;			//熔炉类型			
	public int baseatt;			//熔炉基础属性			
	public int baseGS;			//基础GS			
	/// <summary>
	/// Slot position as an EquipSlot enum value.
	/// </summary>
	public EquipSlot equipment;			//槽号位置			
	public string name;			//熔炉名称			

}
