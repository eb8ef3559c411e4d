/*
 * AssetTable subclass that keeps SkillGroupConfigRef rows in infoList, which starts empty.
 */
using UnityEngine;
using System.Collections.Generic;



public class SkillGroupConfigRefTable : AssetTable
{
	public List<SkillGroupConfigRef> infoList = new List<SkillGroupConfigRef>();

}
