/*
 * AssetTable subclass that keeps SkillBuffRef rows in infoList, which starts empty.
 */
using UnityEngine;
using System.Collections.Generic;



public class SkillBuffRefTable : AssetTable
{
	public List<SkillBuffRef> infoList = new List<SkillBuffRef>();

}
