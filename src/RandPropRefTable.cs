/*
 * AssetTable subclass that keeps RandPropRef rows in infoList, which starts empty.
 */
using UnityEngine;
using System.Collections.Generic;



public class RandPropRefTable : AssetTable
{
	public List<RandPropRef> infoList = new List<RandPropRef>();

}
