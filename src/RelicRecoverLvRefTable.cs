/*
 * AssetTable subclass that keeps RelicRecoverLvRef rows in infoList, which starts empty.
 */
using UnityEngine;
using System.Collections.Generic;



public class RelicRecoverLvRefTable : AssetTable
{
	public List<RelicRecoverLvRef> infoList = new List<RelicRecoverLvRef>();

}
