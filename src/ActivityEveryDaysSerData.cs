/*
 * Holds one integer, CurActivityDot, which starts at zero and is replaced by each
 * UpdateCurActivityDot call.
 */
using UnityEngine;

public class ActivityEveryDaysSerData 
{
		protected int curActivityDot;

	public int CurActivityDot
	{
		get {
			return curActivityDot;
		}
	}




	public ActivityEveryDaysSerData()
	{
		curActivityDot = 0;
	}
		
	public void UpdateCurActivityDot(int _curActivityDot)
	{
		curActivityDot = _curActivityDot;
	}
		



}
