/*
 * Serializable row pairing an int id with a MsgRefData value.
 */
using UnityEngine;



[System.Serializable]
public class ServerMSGRef
{
	public int id;
	public MsgRefData refData;

}
