/*
 * AssetTable subclass that keeps RingGhostRef rows in infoList, which starts empty.
 */
using UnityEngine;
using System.Collections.Generic;



public class RingGhostRefTable : AssetTable
{
	public List<RingGhostRef> infoList = new List<RingGhostRef>();

}
