/*
 * Hosts the recharge and VIP sub-windows under a shared header that shows VIP level and experience
 * progress. On each tab switch, whether from InitSubWndState or from a child window's event, the
 * window first requests that tab's server data and then switches. The header refreshes on open and
 * whenever a base update from the main player carries a VIP-related tag.
 */
using UnityEngine;

public class VipRechargeMainWnd : GUIBase
{
	#region property

	public RechargeWnd rechargeWnd;
	public VipWnd vipWnd;
	public UILabel vipLevel;
	public UILabel rechargeDiamond;
	public UILabel vipExpNum;
	public UISlider vipSlider;
	public GameObject closeBtn;

	#endregion

	#region api
	
	void Awake()  
	{
		layer = GUIZLayer.TOPWINDOW;
		mutualExclusion = true;
		InitSubGUIType = SubGUIType.RECHARGE;
		if(closeBtn != null)
			UIEventListener.Get(closeBtn).onClick = ClickCloseBtn;
	}
	
	protected override void OnOpen()
	{
		base.OnOpen();

		Refresh();
	}
	
	protected override void OnClose()
	{
		base.OnClose();
		InventoryUtility.SetNextWndType(GUIType.NONE, SubGUIType.NONE);
	}
	
	protected override void HandEvent(bool _bind)
	{
		base.HandEvent(_bind);
		if(_bind)
		{
			// The child windows raise these events from their own buttons, which lets each tab
			// hand control to the other through this window.
			rechargeWnd.OnOpenVipEvent += OpenVip;
			vipWnd.OnOpenRechargeEvent += OpenRecharge;
			GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate += Refresh;
		}
		else
		{
			rechargeWnd.OnOpenVipEvent -= OpenVip;
			vipWnd.OnOpenRechargeEvent -= OpenRecharge;
			GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate -= Refresh;
		}
	}

	protected override void InitSubWndState()
	{
		base.InitSubWndState();
		switch(curSubGUIType)
		{
		case SubGUIType.RECHARGE:
			GameCenter.rechargeMng.C2S_RequestRechargeIsDouble();
			SwitchToSubWnd (SubGUIType.RECHARGE);
			break;
		case SubGUIType.VIP:
			GameCenter.vipRechargeMng.C2S_RequestVip();
			SwitchToSubWnd (SubGUIType.VIP);
			break;
		default:
			break;
		}
	}
	
	#endregion
	#region function
	
	void OpenRecharge()
	{
		// The data request goes out before the switch, so the sub-window's own event handlers pick
		// up the reply once it arrives.
		GameCenter.rechargeMng.C2S_RequestRechargeIsDouble();
		SwitchToSubWnd(SubGUIType.RECHARGE);
	}
	
	void OpenVip()
	{
		GameCenter.vipRechargeMng.C2S_RequestVip();
		SwitchToSubWnd(SubGUIType.VIP);
	}
	
	void ClickCloseBtn(GameObject go)
	{
		GameCenter.uIMng.HideGUI(GUIType.CHARGEVIP);
	}

	/// <summary>
	/// Base updates with any other tag are ignored, so only changes to VIP experience, level or
	/// state redraw the header.
	/// </summary>
	void Refresh(ActorBaseTag _tag, int _i, bool _a)
	{
		if(_tag ==  ActorBaseTag.VipExp ||
			_tag == ActorBaseTag.VipLevel || 
			_tag == ActorBaseTag.VipState)
		{
			Refresh();
		}
	}
	
	void Refresh()
	{
		int vipLv = GameCenter.mainPlayerMng.MainPlayerInfo.CurVipLevel;
		int vipCurExp = GameCenter.mainPlayerMng.MainPlayerInfo.CurVipExp;
		// The top level is the table row count minus one. For example, with an 11-row table
		// MAXLEVEL is 10, so a level 10 player gets a full bar and no number.
		int MAXLEVEL = ConfigMng.Instance.GetVipRefTable().Count-1;
		if(vipLevel != null)
			vipLevel.text = "[b]" + vipLv.ToString();

		if(vipLv < MAXLEVEL)
		{
			if(vipExpNum != null)
			{
				vipExpNum.gameObject.SetActive(true);
			}
			VIPexpRef vipInfo = ConfigMng.Instance.GetVipRef(vipLv);
			if(vipInfo != null)
			{
				if(vipSlider != null)
					vipSlider.value = (float)vipCurExp / (float)vipInfo.vipexp;
				if(vipExpNum != null)
					vipExpNum.text = vipCurExp.ToString() + "/" + vipInfo.vipexp;
			}
			else
			{
				// With no config row for the level, the slider and text keep their previous values
				// and only an error is logged.
				Debug.LogError("Vip表中找不到id为：" + vipLv + " 的配置");
			}
		}
		else
		{
			if(vipExpNum != null)
			{
				vipExpNum.gameObject.SetActive(false);
			}
			if(vipSlider != null)
				vipSlider.value = 1f;
		}

	}
	
	#endregion
}
