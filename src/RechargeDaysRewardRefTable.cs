/*
 * AssetTable subclass that keeps RechargeDaysRewardRef rows in infoList, which starts empty.
 */
using UnityEngine;
using System.Collections.Generic;



public class RechargeDaysRewardRefTable : AssetTable
{
	public List<RechargeDaysRewardRef> infoList = new List<RechargeDaysRewardRef>();

}
