/*
 * Serializable row with name, description, sceneId, needRiftStone, needLv, two entry thresholds
 * and a riftType with its name.
 */
using UnityEngine;



[System.Serializable]
public class RiftActRef
{
	public int id;
	public string riftName;
	public int sceneId;
	public int needRiftStone;
	public string riftDes;
	public int needLv;
	public int deaufltEnterLv;
	public int deaufltEnterGs;
	public int riftType;
	public string riftTypeName;

}
