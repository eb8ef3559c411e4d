/*
 * AssetTable subclass that keeps SkillMainConfigRef rows in infoList, which starts empty.
 */
using UnityEngine;
using System.Collections.Generic;



public class SkillMainConfigRefTable : AssetTable
{
	public List<SkillMainConfigRef> infoList = new List<SkillMainConfigRef>();

}
