/*
 * AssetTable subclass that keeps RingConfigRef rows in infoList, which starts empty.
 */
using UnityEngine;
using System.Collections.Generic;



public class RingConfigRefTable : AssetTable
{
	public List<RingConfigRef> infoList = new List<RingConfigRef>();

}
