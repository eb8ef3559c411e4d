using System.Collections.Generic;

/// <summary>
/// 坐骑装备表 
/// </summary>

public class MountequipRefTable : AssetTable {

	public List<MountequipRef> infoList = new List<MountequipRef>();
}

[System.Serializable]
public class MountequipRef
{

	public int id;			//ID			
	/// <summary>
	/// Holds the English name, per its column note.
	/// </summary>
	public string mountequipmentName;			//英文			
	public int position;			//查找需要			
	public int quality;			//坐骑品质			
	public int upGradeMaterial;			//升阶材料			
	public int number;			//升阶消耗数量			
	public int itemID;			//道具id			
	public int gs;			//战力			
	/// <summary>
	/// Holds an id from the mount table, per its column note, not another equipment row.
	/// </summary>
	public int nextEquipment;			//对应坐骑表的ID			
	public float sliderVal;			//骨骼绑定高度			
	public string res;			//模型路径名			
	/// <summary>
	/// Each MountequipProp pairs a server property enum with its bonus value.
	/// </summary>
	public List<MountequipProp> mountequipPropList = new List<MountequipProp>();			//坐骑装备属性字段			

}

[System.Serializable]
public class MountequipProp 
{
	
	public ActorPropertyTag tag;			//服务器属性枚举			
	public int value;			//属性加成的值			
};
