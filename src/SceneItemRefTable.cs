/*
 * AssetTable subclass that keeps SceneItemRef rows in infoList, which starts empty.
 */
using UnityEngine;
using System.Collections.Generic;



public class SceneItemRefTable : AssetTable
{
	public List<SceneItemRef> infoList = new List<SceneItemRef>();

}
