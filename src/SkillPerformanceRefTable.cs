/*
 * AssetTable subclass that keeps SkillPerformanceRef rows in infoList, which starts empty.
 */
using UnityEngine;
using System.Collections.Generic;



public class SkillPerformanceRefTable : AssetTable
{
	public List<SkillPerformanceRef> infoList = new List<SkillPerformanceRef>();

}
