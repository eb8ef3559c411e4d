/*
 * Wraps the config record for an adventure id and exposes its name, picture and lock description,
 * each falling back to an empty string when no record exists.
 */
using UnityEngine;
//副本数据类
public class AdventureInfo{
	public enum State
	{
		None=0,
		Process=1,
		AlwaysProcess=2,
		NotOpen=3,
		Finish=4
	}
	protected State curState;
	protected AdventureRef curRef;
	public AdventureInfo(int _id)
	{
		// The lookup may return null; every property below checks for it instead of throwing.
		curRef=ConfigMng.Instance.GetAdventureRef(_id);
	}
	public string Name
	{
		get
		{
			return curRef==null?string.Empty:curRef.name;
		}
	}
	public string PicName
	{
		get
		{
			return curRef==null?string.Empty:curRef.pic;
		}
	}
	public State CurState
	{
		get
		{
			return curState;
		}
	}
	public string LockDes
	{
		get
		{
			return curRef==null?string.Empty:curRef.opendes;
		}
	}
}
