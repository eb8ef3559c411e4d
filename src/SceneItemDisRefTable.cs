/*
 * AssetTable subclass that keeps SceneItemDisRef rows in infoList, which starts empty.
 */
using UnityEngine;
using System.Collections.Generic;



public class SceneItemDisRefTable : AssetTable
{
	public List<SceneItemDisRef> infoList = new List<SceneItemDisRef>();

}
