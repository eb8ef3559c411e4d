using System.Collections.Generic;

/// <summary>
/// 多活动表 
/// </summary>

public class ManyActivitiesRefTable : AssetTable {

	public List<ManyActivitiesRef> infoList = new List<ManyActivitiesRef>();
}

/// <summary>
/// One activity entry. systemIdOne and systemIdTwo are fixed columns, so a third function id needs
/// a new field.
/// </summary>
[System.Serializable]
public class ManyActivitiesRef
{

	public int id;			//id			
	public string name;			//名字			
	public string pic;			//图片文件			
	public int systemIdOne;			//功能id1			
	public int systemIdTwo;			//功能id2			
	public int function;			//开启功能类型			
	public string opendes;			//开启说明			
	public int instanceId;			//开启副本ID			
	public string des;			//二级页面			

}
