/*
 * AssetTable subclass that keeps RelicExpRef rows in infoList, which starts empty.
 */
using UnityEngine;
using System.Collections.Generic;



public class RelicExpRefTable : AssetTable
{
	public List<RelicExpRef> infoList = new List<RelicExpRef>();

}
