/*
 * Table asset of recruitable units; each row ties a model id, scene and npc to the item and
 * quantity spent to recruit.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EmployRefTable : AssetTable
{
	public List<EmployRef> infoList = new List<EmployRef>();
}
[Serializable]
public class EmployRef
{
    //ID
    public int id;
    //模型ID
    public int monsterId;
    //类别
    public int type;
    //地图场景ID
    public int SceneID;
    //招募需要的物品ID
    public int employmentItem;
    //招募物品的数量
    public int employmentquantity;
    //npc的id
    public int npcId;
}
