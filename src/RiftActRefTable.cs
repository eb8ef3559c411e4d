/*
 * AssetTable subclass that keeps RiftActRef rows in infoList, which starts empty.
 */
using UnityEngine;
using System.Collections.Generic;



public class RiftActRefTable : AssetTable
{
	public List<RiftActRef> infoList = new List<RiftActRef>();

}
