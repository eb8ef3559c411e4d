/*
 * Serializable row with name, icon, type, needtime, reward and item ids, a description and model,
 * plus preview scale, position and rotation.
 */
using UnityEngine;



[System.Serializable]
public class RoyalBoxRef
{
	public int id;
	public string boxname;
	public string icon;
	public int type;
	public int needtime;
	public int rewardID;
	public int itemType;
	public string des;
	public string showModel;
	/// <summary>
	/// A float with no initializer, so it is 0 unless set, like the vectors below that start at
	/// Vector3.zero.
	/// </summary>
	public float previewScale;
	public Vector3 previewPostion = Vector3.zero;
	public Vector3 previewRotation = Vector3.zero;

}
