/*
 * AssetTable subclass that keeps SceneNPCRef rows in infoList, which starts empty.
 */
using UnityEngine;
using System.Collections.Generic;



public class SceneNPCRefTable : AssetTable
{
	public List<SceneNPCRef> infoList = new List<SceneNPCRef>();

}
