/*
 * AssetTable subclass that keeps SetsWordRef rows in infoList, which starts empty.
 */
using UnityEngine;
using System.Collections.Generic;



public class SetsWordRefTable : AssetTable
{
	public List<SetsWordRef> infoList = new List<SetsWordRef>();

}
