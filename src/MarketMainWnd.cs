/*
 * Runs the market window with two tabs, the market and the player's own goods. Each tab switches
 * to its matching sub-window and shows the matching description label. The window starts on the
 * market tab, with description label 0 showing and the description panel hidden. When the base
 * class sets up the sub-window state, the toggle matching the current sub-window is switched on.
 */
using UnityEngine;
using st.net.NetBase;
using st;

public class MarketMainWnd : GUIBase {
	// 按钮
	public GameObject closeBtn;
	public UIToggle marketToggle;
	public UIToggle myGoodsToggle;
	public GameObject desBtn;
	public GameObject desObj;
	public GameObject[] desLab = new GameObject[2];
	protected bool isOpen;
	void Awake()
	{
		layer = GUIZLayer.TOPWINDOW;								// 窗口在UI的层级
		mutualExclusion = true;										// 是否需与其他窗口互斥
		if (closeBtn != null)
			UIEventListener.Get (closeBtn.gameObject).onClick = OnClickClose;
		if (marketToggle != null)
			UIEventListener.Get (marketToggle.gameObject).onClick = OnClickChange;
		if (myGoodsToggle != null)
			UIEventListener.Get (myGoodsToggle.gameObject).onClick = OnClickChange;
		if (desBtn!=null)
			UIEventListener.Get (desBtn).onClick = OnClickDes;
		isOpen=false;
		if(desObj!=null)desObj.SetActive(false);
		for(int i=0;i<desLab.Length;i++)
		{
			if(desLab[i]!=null)desLab[i].SetActive(false);
		}
		// Label 0 is shown because the window starts on the MARKET sub-window, set on the next
		// line.
		if(desLab[0]!=null)desLab[0].SetActive(true);
		InitSubGUIType = SubGUIType.MARKET;
	}
	protected override void OnOpen ()
	{
		base.OnOpen ();

	}
	protected override void OnClose ()
	{
		base.OnClose ();

	}
	protected override void HandEvent (bool _bind)
	{
		base.HandEvent (_bind);				// 注册事件，必须实现
	}

	protected override void InitSubWndState ()
	{
		base.InitSubWndState ();
		// The toggle is driven from curSubGUIType, so opening straight into MYGOODS highlights
		// that tab.
		switch (curSubGUIType) {
		case SubGUIType.MARKET:
			if(marketToggle!=null)marketToggle.value = true;
			break;
		case SubGUIType.MYGOODS:
			if(myGoodsToggle!=null)myGoodsToggle.value = true;
			break;
		}
	}
	void OnClickChange(GameObject obj)
	{
		isOpen=false;
		for(int i=0;i<desLab.Length;i++)
		{
			if(desLab[i]!=null)desLab[i].SetActive(false);
		}
		// The market toggle is checked first. If neither toggle is on, the labels stay hidden and
		// no switch happens.
		if (marketToggle.value) 
		{
			if(desLab[0]!=null)desLab[0].SetActive(true);
			SwitchToSubWnd (SubGUIType.MARKET);
		} 
		else if(myGoodsToggle.value)
		{
			if(desLab[1]!=null)desLab[1].SetActive(true);
			SwitchToSubWnd (SubGUIType.MYGOODS);
		}

	}
	void OnClickClose(GameObject obj)
	{
		// The class is both MARKETWND and AUCTION: the window closes as the type it was opened as.
		TryClose();
	}
	void OnClickDes(GameObject obj)
	{
		// Only shows the description panel; nothing in this class hides it again.
		if(desObj!=null)desObj.SetActive(true);
	}
	#region SubRefresh
	void Refresh()
	{
	}
	#endregion
}
