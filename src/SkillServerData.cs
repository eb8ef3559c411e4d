/*
 * A plain holder of a skill's id, level, rune list and the rune in use.
 */
using System.Collections.Generic;
using st.net.NetBase;
using UnityEngine;
public class SkillServerData
{
	public int id;

	public int Lv;

	public List<int> rune_list;

	public int rune_use;

	public SkillServerData()
	{
	}
}
