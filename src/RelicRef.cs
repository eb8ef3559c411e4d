/*
 * Serializable relic definition: opening item needs, skill, combat power values, max level, names,
 * pictures and two RelicProp lists. Each RelicProp pairs an ActorPropertyTag with a base value and
 * a per-level growth value.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


//遗物参考数据
[Serializable]
public class RelicRef
{
    //遗物id
	public int id;
    //开启时需要的物品数量
	public int needed_item_num;
	public int item_id;
	public int skill;
    //加战力
	public int gs;
    //最大等级
	public int maxLev;
	public int actpropgs;
    //遗物的名字
	public List<string> nameList = new List<string>();
    //遗物的介绍
	public string intro;
    //遗物的icon
	public string icon;
	public List<string> relicPicList = new List<string>();
    //遗物的属性
	public List<RelicProp> propList = new List<RelicProp>();
	/// <summary>
	/// A second RelicProp list, kept apart from propList; like every list here it starts empty.
	/// </summary>
	public List<RelicProp> actPropup = new List<RelicProp>();
}

[Serializable]
public class RelicProp
{
    public ActorPropertyTag tag;
    //基础值
	public int baseValue;
    //每级成长值
	public int growsValue;
}
