/*
 * AssetTable subclass that keeps SignsRef rows in infoList, which starts empty.
 */
using UnityEngine;
using System.Collections.Generic;



public class SignsRefTable : AssetTable
{
	public List<SignsRef> infoList = new List<SignsRef>();

}
