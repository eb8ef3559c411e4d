/*
 * AssetTable subclass that keeps RoyalBoxRef rows in infoList, which starts empty.
 */
using UnityEngine;
using System.Collections.Generic;



public class RoyalBoxRefTable : AssetTable
{
	public List<RoyalBoxRef> infoList = new List<RoyalBoxRef>();

}
