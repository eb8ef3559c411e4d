/*
 * Confirmation window that clears the dungeon manager's IsNeedOpenToppkReady flag when opened and
 * closes itself five seconds later through its timer.
 */
using UnityEngine;

public class ToppkSureWnd : GUIBase 
{
	//定时自动关闭
	public UITimer time;

	#region Method ( Private )

	void Awake()
	{
		mutualExclusion = true;
		layer = GUIZLayer.NORMALWINDOW;
	}

	protected override void OnOpen()
	{
		base.OnOpen();
		GameCenter.dungeonMng.IsNeedOpenToppkReady = false;
		//定时自动关闭
		Sure();
	}

	protected override void OnClose()
	{
		base.OnClose();
	}

	void Sure()
	{
		if(time != null)
		{
			// With no timer assigned the window stays open until closed some other way.
			time.StartIntervalTimer(5);
			time.onTimeOut = (GameObject a) =>
			{
				CloseUI();
			};
		}
	}
	#endregion
}
