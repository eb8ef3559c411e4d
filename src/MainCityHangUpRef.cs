using System.Collections.Generic;

/// <summary>
/// 主城挂机奖励 
/// </summary>

public class MainCityHangUpRefTable : AssetTable {

	public List<MainCityHangUpRef> infoList = new List<MainCityHangUpRef>();
}

/// <summary>
/// One hang-up reward row. item holds a drop id, not an item count.
/// </summary>
[System.Serializable]
public class MainCityHangUpRef
{

	public int id;			//ID			
	public int item;			//掉落ID			
	public int times;			//次数			
	public int loadingTimes;			//loading次数			
	public int exp;			//转生等级(历练)			
	public string showEffect;			//buff特效显示			

}
