/*
 * Hub window for cross-server activities. Opening it refreshes every activity card, picks which
 * collect and city-experience cards to show by the player's camp, simulates a click on the escort
 * card and shows the count of item 9. Escort info updates re-run the escort card through a bound
 * event. The rank button only sends a request; the list arrives through the ranking manager's
 * update event, which opens and fills the rank panel. The store button opens the cross-server mall
 * in place of this window, and the help button toggles an extra panel.
 */
using UnityEngine;
using System.Collections.Generic;


public class CrossServerMainWnd : GUIBase
{
	public UIButton				closeBtn;	
	public UIButton				helpBtn;	//帮助
	public GameObject			tkGo;		//帮助板砖
	public UIButton				storeBtn;	//商店
	public UILabel					storeCoinLab;	//跨服币
	public UIButton				rankBtn;	//排行榜
	public CrossServerRankUI	crossServerRankUI;
	public CrossServerCommonUI crossServerDartUI;		//护送财产
	public CrossServerCommonUI crossServerBossUI;		//定制BOSS
	public CrossServerCommonUI crossServerAlexUI;		//艾利克斯入侵
	public CrossServerCommonUI crossServerCollectShengUI;		//采集资源(胜)
	public CrossServerCommonUI crossServerCollectDuoUI;		//采集资源(多)
	public CrossServerCommonUI crossServerCityShengUI;	//王城采集经验(胜)
	public CrossServerCommonUI crossServerCityDuoUI;	//王城采集经验(多)


	void Awake()
	{
		// Registered as a normal window that excludes other mutually exclusive windows while it is
		// open.
		layer		=	GUIZLayer.NORMALWINDOW;
		mutualExclusion		=	true;
		if (closeBtn != null)		UIEventListener.Get(closeBtn.gameObject).onClick		=	TryClose;
		if (helpBtn != null)		UIEventListener.Get(helpBtn.gameObject).onClick		=	OnClickHelpBtn;
		if (storeBtn != null)		UIEventListener.Get(storeBtn.gameObject).onClick		=	OnClickStoreBtn;
		if (rankBtn != null)		UIEventListener.Get(rankBtn.gameObject).onClick		=	OnClickRankBtn;
	}

	protected override void OnOpen()
	{
		base.OnOpen();
		RefreshDart();
		RefershBoss();
		RefreshAlex();
		RefreshCollect();
		RefreshCityExp();
		if (crossServerDartUI != null)
		{
			// Sends an "OnClick" message to the escort card's own object so any click handler on
			// it runs as if tapped; DontRequireReceiver avoids an error when no component handles
			// it.
			crossServerDartUI.SendMessage("OnClick",crossServerDartUI.gameObject,SendMessageOptions.DontRequireReceiver);
		}
		if (storeCoinLab != null)
		{
			storeCoinLab.text = GameCenter.inventoryMng.GetNumberByID(9).ToString();
		}
	}

	protected override void OnClose ()
	{
		base.OnClose();
	}
	protected override	void	HandEvent(bool _bind)
	{
		base.HandEvent(_bind);
		// Subscriptions are removed on unbind, so a closed window gets no escort or ranking
		// callbacks.
		if (_bind)
		{
			GameCenter.dartMng.OnGetDartCarAlongInfoEvent	+=	RefreshDart;
			GameCenter.rankingMng.OnRankUpdate	+=	RefreshRank;
		}else{
			GameCenter.dartMng.OnGetDartCarAlongInfoEvent	-=	RefreshDart;
			GameCenter.rankingMng.OnRankUpdate	-=	RefreshRank;
		}
	}

	void OnClickHelpBtn(GameObject _go)
	{
		if (tkGo != null)
		{
			tkGo.SetActive(!tkGo.activeSelf);
		}
	}

	void OnClickStoreBtn(GameObject _go)
	{
		GameCenter.uIMng.SwitchToUI(GUIType.CROSSSERVERMALL,GUIType.CROSSSERVERMAINWND);
	}

	void OnClickRankBtn(GameObject _go)
	{
		// The panel does not open here; it opens in RefreshRank when the ranking manager raises
		// OnRankUpdate.
		GameCenter.rankingMng.C2S_RequestRankDate(NewRankType.CrossServerKill);
	}

	void RefreshRank(List<RankingInfo> _list)
	{
		if (crossServerRankUI != null)
		{
			crossServerRankUI.gameObject.SetActive(true);
			crossServerRankUI.RefreshRank(_list);
		}
	}


	//自走镖
	void RefreshDart()
	{
		if (crossServerDartUI != null)
		{
			crossServerDartUI.RefreshDartData();
		}
	}

	//定制Boss
	void RefershBoss()
	{
		if (crossServerBossUI != null)
		{
			crossServerBossUI.RefeshBossData();
		}
	}

	//艾利克斯入侵
	void RefreshAlex()
	{
		if (crossServerAlexUI != null)
		{
			crossServerAlexUI.RefeshAlexData();
		}
	}

	//采集资源
	void RefreshCollect()
	{
		// Camp 2 sees only the Sheng collect card and camp 3 only the Duo card; any other camp
		// hides both and refreshes neither.
		if (crossServerCollectShengUI != null)
		{
			crossServerCollectShengUI.gameObject.SetActive(GameCenter.curMainPlayer.Camp == 2);
		}
		if (crossServerCollectDuoUI != null)
		{
			crossServerCollectDuoUI.gameObject.SetActive(GameCenter.curMainPlayer.Camp == 3);
		}
		switch (GameCenter.curMainPlayer.Camp)
		{
			case	2:
				{
					if (crossServerCollectShengUI != null)
					{
						crossServerCollectShengUI.RefreshCollectShengData();
					}
				}
				break;
			case	3:
				{
					if (crossServerCollectDuoUI != null)
					{
						crossServerCollectDuoUI.RefreshCollectDuoData();
					}
				}
				break;
		}
	}

	//王城采集经验
	void RefreshCityExp()
	{
		// There is no default branch: for a camp other than 2 or 3, both city cards keep whatever
		// active state they already had and are not refreshed.
		switch (GameCenter.curMainPlayer.Camp)
		{
			case	2:
				{
					if (crossServerCityShengUI != null)
					{
						crossServerCityShengUI.gameObject.SetActive(true);
						crossServerCityShengUI.RefreshCityExpSheng();
					}
					if (crossServerCityDuoUI != null)
					{
						crossServerCityDuoUI.gameObject.SetActive(false);
					}
				}
				break;
			case	3:
				{
					if (crossServerCityShengUI != null)
					{
						crossServerCityShengUI.gameObject.SetActive(false);
					}
					if (crossServerCityDuoUI != null)
					{
						crossServerCityDuoUI.gameObject.SetActive(true);
						crossServerCityDuoUI.RefreshCityExpDuo();
					}
				}
				break;
		}
	}
}
