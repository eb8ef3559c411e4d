/*
 * AssetTable subclass that keeps RetrieveRewardRef rows in infoList, which starts empty.
 */
using UnityEngine;
using System.Collections.Generic;



public class RetrieveRewardRefTable : AssetTable
{
	public List<RetrieveRewardRef> infoList = new List<RetrieveRewardRef>();

}
