/*
 * Config row for a story chapter: its open level, reward item, name, icon, task text per entry and
 * condition counts.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class ChapterRef
{
	public int      id;
	public int      lev;//章节开放等级
	public ItemValue chapRewardItem;
	public string   chapName;
	public string   chapDes;//简单描述
	public string    chapIcon;
	public string   chapTaskName;
	public int      camp;
	public List<int> maxConditionNum = new List<int>();
	public List<string>   chapTaskDes = new List<string>();//详细描述

}
