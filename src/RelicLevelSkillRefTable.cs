/*
 * AssetTable subclass that keeps RelicLevelSkillRef rows in infoList, which starts empty.
 */
using UnityEngine;
using System.Collections.Generic;



public class RelicLevelSkillRefTable : AssetTable
{
	public List<RelicLevelSkillRef> infoList = new List<RelicLevelSkillRef>();

}
