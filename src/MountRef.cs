using System.Collections.Generic;

/// <summary>
/// 坐骑表 
/// </summary>

public class MountRefTable : AssetTable {

	public List<MountRef> infoList = new List<MountRef>();
}

[System.Serializable]
public class MountRef
{

	/// <summary>
	/// The row key is named mountId, not id.
	/// </summary>
	public int mountId;			//官服ID			
	public string mountName;			//坐骑名字			
	public string mountModel;			//坐骑模型			
	public string text;			//坐骑说明			
	public int level;			//坐骑所需转生等级（历练）			
	public int feedID;			//喂养道具			
	public int explain;			//说明（幻化属性）			
	/// <summary>
	/// Whole percentage points. A value of 15 means fifteen percent faster.
	/// </summary>
	public int speedBuff;			//速度增加多少百分点			
	public int itemID;			//坐骑飞升道具			
	public float addNameHigh;			//外观名字高度			
	public UnityEngine.Vector3 frontPoint;			//绑定骑坐前			
	public UnityEngine.Vector3 behindPoint;			//绑定骑坐后			
	public RecastType recastType;			//绑骨方式			
	public int mountGs;			//初始战力			
	/// <summary>
	/// Both preview vectors start at Vector3.zero until the loaded data sets them.
	/// </summary>
	public UnityEngine.Vector3 previewPscale = UnityEngine.Vector3.zero;			//预览模式骑坐的坐标			
	public UnityEngine.Vector3 previewRscale = UnityEngine.Vector3.zero;			//预览模式骑坐的旋转角度			
	/// <summary>
	/// Each MountProp pairs a server property enum with a flat value.
	/// </summary>
	public List<MountProp> propList = new List<MountProp>();			//属性列表			

}

[System.Serializable]
public class MountProp 
{

	public ActorPropertyTag tag;			//服务器属性枚举			
	public int value;			//属性值			
};
