/*
 * AssetTable subclass that keeps RelicRecoveredRef rows in infoList, which starts empty.
 */
using UnityEngine;
using System.Collections.Generic;



public class RelicRecoveredRefTable : AssetTable
{
	public List<RelicRecoveredRef> infoList = new List<RelicRecoveredRef>();

}
