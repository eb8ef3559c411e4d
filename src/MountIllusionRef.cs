using System.Collections.Generic;

/// <summary>
/// 坐骑幻化表 
/// </summary>

public class MountIllusionRefTable : AssetTable {

	public List<MountIllusionRef> infoList = new List<MountIllusionRef>();
}

[System.Serializable]
public class MountIllusionRef
{

	public string illusionName;			//坐骑名字			
	public string mountModel;			//坐骑模型			
	public int id;			//ID			
	public int illusionltem;			//幻化材料			
	/// <summary>
	/// Front and back seat bind points. The plain mount table calls the back point behindPoint, not
	/// backPoint.
	/// </summary>
	public UnityEngine.Vector3 frontPoint;			//绑定坐骑坐前			
	public UnityEngine.Vector3 backPoint;			//绑定坐骑坐后			
	public RecastType recastType;			//绑骨方式			
	public bool haveEffect;			//是否有粒子特效			
	public int gs;			//初始战力			
	public int upGradeItem;			//升阶材料			
	public int baseupgradeNum;			//升阶基本消耗			
	public int incUpgradeNum;			//升阶加成计数器			
	public int upgradeGs;			//升阶战力			
	public int maxLv;			//最大阶数			
	/// <summary>
	/// Both preview vectors start at Vector3.zero until the loaded data sets them.
	/// </summary>
	public UnityEngine.Vector3 previewPscale = UnityEngine.Vector3.zero;			//预览模式骑坐的坐标			
	public UnityEngine.Vector3 previewRscale = UnityEngine.Vector3.zero;			//预览模式骑坐的旋转角度			
	/// <summary>
	/// Base and upgrade properties use EntourageProp here, not the MountProp used by the mount
	/// table.
	/// </summary>
	public List<EntourageProp> propertyList = new List<EntourageProp>();			//属性列表			
	public List<EntourageProp> upgradePropList = new List<EntourageProp>();			//升阶+属性列表			

}
