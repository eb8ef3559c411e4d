/*
 * AssetTable subclass that keeps SkillLvDataRef rows in infoList, which starts empty.
 */
using UnityEngine;
using System.Collections.Generic;



public class SkillLvDataRefTable : AssetTable
{
	public List<SkillLvDataRef> infoList = new List<SkillLvDataRef>();

}
