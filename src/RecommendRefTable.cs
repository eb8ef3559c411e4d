/*
 * AssetTable subclass that keeps RecommendRef rows in infoList, which starts empty.
 */
using UnityEngine;
using System.Collections.Generic;



public class RecommendRefTable : AssetTable
{
	public List<RecommendRef> infoList = new List<RecommendRef>();

}
