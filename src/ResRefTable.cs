/*
 * AssetTable subclass that keeps ResRef rows in infoList, which starts empty.
 */
using UnityEngine;
using System.Collections.Generic;



public class ResRefTable : AssetTable
{
	public List<ResRef> infoList = new List<ResRef>();

}
