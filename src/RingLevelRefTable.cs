/*
 * AssetTable subclass that keeps RingLevelRef rows in infoList, which starts empty.
 */
using UnityEngine;
using System.Collections.Generic;



public class RingLevelRefTable : AssetTable
{
	public List<RingLevelRef> infoList = new List<RingLevelRef>();

}
