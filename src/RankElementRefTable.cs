/*
 * AssetTable subclass that keeps RankElementRef rows in infoList, which starts empty.
 */
using UnityEngine;
using System.Collections.Generic;



public class RankElementRefTable : AssetTable
{
	public List<RankElementRef> infoList = new List<RankElementRef>();

}
