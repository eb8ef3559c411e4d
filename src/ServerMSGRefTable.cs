/*
 * AssetTable subclass that keeps ServerMSGRef rows in infoList, which starts empty.
 */
using UnityEngine;
using System.Collections.Generic;



public class ServerMSGRefTable : AssetTable
{
	public List<ServerMSGRef> infoList = new List<ServerMSGRef>();

}
