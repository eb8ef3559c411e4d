/*
 * AssetTable subclass that keeps SceneRef rows in infoList, which starts empty.
 */
using UnityEngine;
using System.Collections.Generic;



public class SceneRefTable : AssetTable
{
	public List<SceneRef> infoList = new List<SceneRef>();

}
