/*
 * AssetTable subclass that keeps SkillMainLvRef rows in infoList, which starts empty.
 */
using UnityEngine;
using System.Collections.Generic;



public class SkillMainLvRefTable : AssetTable
{
	public List<SkillMainLvRef> infoList = new List<SkillMainLvRef>();

}
