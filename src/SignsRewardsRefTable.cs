/*
 * AssetTable subclass that keeps SignsRewardsRef rows in infoList, which starts empty.
 */
using UnityEngine;
using System.Collections.Generic;



public class SignsRewardsRefTable : AssetTable
{
	public List<SignsRewardsRef> infoList = new List<SignsRewardsRef>();

}
