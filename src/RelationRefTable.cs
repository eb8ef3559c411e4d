/*
 * AssetTable subclass that keeps RelationRef rows in infoList, which starts empty.
 */
using UnityEngine;
using System.Collections.Generic;



public class RelationRefTable : AssetTable
{
	public List<RelationRef> infoList = new List<RelationRef>();

}
