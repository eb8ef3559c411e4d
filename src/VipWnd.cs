/*
 * Shows the VIP tab: one row per VIP level, and the rewards and benefit text of the selected level
 * with a receive button. It also shows the player's level and experience bar, a countdown of
 * remaining VIP time, and up to three VIP cards bought with diamonds. Opening the tab requests VIP
 * and VIP-time data and refreshes from cached manager state, and the bound events refresh again
 * when replies arrive. Clicking a level row calls RefreshVipItem, which stores curVip for the
 * receive button. Rows, reward items and text lines sit in dictionaries keyed by position and are
 * reused.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class VipWnd : SubWnd
{
	#region 基本变量


	public UIScrollView view;
	public UIPanel panel;
	public float panelDiffValue = 0f;
	protected Vector3 panelLocalPosition;
	public UIGrid desGrid;
	public VipDesSingle vipDes;

	public UILabel vipBagLab;
	public UIGrid grid;
	public UIGrid itemGrid;
	public ItemUI itemui;
	public GameObject receiveBtn;
	public GameObject hasGot;
	public SingleVip prefab;
	/// <summary>
	/// Benefit text rows are keyed by their index in the selected level's VipDesList and reused
	/// from one selection to the next.
	/// </summary>
	private Dictionary<int, VipDesSingle> vipDesItems = new Dictionary<int, VipDesSingle>();
	public GameObject openRecharge;
	public GameObject rechargeTk;
	public GameObject closeTk;
	public UILabel vipLevel;
	public UILabel rechargeDiamond;
	public UILabel vipExpNum;
	public UISlider vipSlider;
	public UITimer vipEndTime;
	public System.Action OnOpenRechargeEvent;
	
	/// <summary>
	/// Holds the level last selected through RefreshVipItem, which is what OnClickReceive sends to
	/// the server.
	/// </summary>
	protected VipRechargeInfo curVip;
	/// <summary>
	/// A snapshot of the player's VIP level taken only in OnOpen. Refresh and RefreshVipItem
	/// compare against this snapshot, so it changes only when the tab reopens.
	/// </summary>
	protected int curVipLevel;
	
	Dictionary<int, SingleVip> allItems = new Dictionary<int, SingleVip>();
	Dictionary<int, ItemUI> vipItems = new Dictionary<int, ItemUI>();
	/// <summary>
	/// Holds the three card slots set in the inspector, and RefreshVipCard maps slot i to card
	/// config id i+1.
	/// </summary>
	public InvestmentUI[] vipCard = new InvestmentUI[3];
	Dictionary<int, InvestmentUI> vipCardItems = new Dictionary<int, InvestmentUI>();
	#endregion
	
	#region API
	
	// Use this for initialization
	void Awake()
	{
		if(openRecharge != null)
			UIEventListener.Get(openRecharge).onClick = OnClickOpenRecharge;
		if(closeTk != null)
			UIEventListener.Get(closeTk).onClick = OnClickCloseRecharge;
		if(receiveBtn != null)
			UIEventListener.Get(receiveBtn).onClick = OnClickReceive;
		
		// Awake reads the panel's transform, so panel must be assigned before this object wakes.
		panelLocalPosition = panel.transform.localPosition;
	}
	
	protected override void OnOpen()
	{
		base.OnOpen();
		GameCenter.vipRechargeMng.C2S_RequestVip();
		GameCenter.investmentMng.C2S_RequestVipTime();
		curVipLevel = GameCenter.mainPlayerMng.MainPlayerInfo.CurVipLevel;
		if(rechargeTk != null)
			rechargeTk.SetActive(false);

		Refresh();
		RefreshSlider();
		RefVipEndTime();
		RefreshVipCard ();
	}
	
	protected override void OnClose()
	{
		base.OnClose();
		// Setting VipReceiveID back to -1 makes the next Refresh choose its row from the player's
		// level instead of the last received reward.
		GameCenter.vipRechargeMng.VipReceiveID = -1;
	}
	
	protected override void HandEvent(bool _bind)
	{
		base.HandEvent(_bind);
		if(_bind)
		{
			// Removing each handler before adding it keeps one subscription per event, even if
			// binding runs twice.
			GameCenter.vipRechargeMng.OnVipRewardInfoEvent -= Refresh;
			GameCenter.vipRechargeMng.OnVIPReceiveSuccUpdate -= Refresh;
			GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate -= RefreshSlider;
			GameCenter.investmentMng.OnVipEntTimeUpdate -= RefVipEndTime;
			GameCenter.vipRechargeMng.OnVipRewardInfoEvent += Refresh;
			GameCenter.vipRechargeMng.OnVIPReceiveSuccUpdate += Refresh;
			GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate += RefreshSlider;
			GameCenter.investmentMng.OnVipEntTimeUpdate += RefVipEndTime;
		}
		else
		{
			GameCenter.vipRechargeMng.OnVipRewardInfoEvent -= Refresh;
			GameCenter.vipRechargeMng.OnVIPReceiveSuccUpdate -= Refresh;
			GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate -= RefreshSlider;
			GameCenter.investmentMng.OnVipEntTimeUpdate -= RefVipEndTime;
		}
	}
	
	/// <summary>
	/// rechargeTk is a popup that openRecharge shows and closeTk hides, and OnOpen also hides it.
	/// </summary>
	void OnClickOpenRecharge(GameObject _obj)
	{
		if(rechargeTk != null)
			rechargeTk.SetActive(true);
	}
	
	void OnClickCloseRecharge(GameObject _obj)
	{
		if(rechargeTk != null)
			rechargeTk.SetActive(false);
	}
	
	void OnClickReceive(GameObject _obj)
	{
		GameCenter.vipRechargeMng.C2S_RequestReceiveVIPReward(curVip);
	}
	
	void Refresh()
	{
		// The manager's list is sorted in place with VipComparer.
		GameCenter.vipRechargeMng.vipChargeList.Sort(VipComparer.Instance);
		List<VipRechargeInfo> alllist = GameCenter.vipRechargeMng.vipChargeList;
		if(GameCenter.vipRechargeMng.vipChargeList.Count != 0)
		{
			// The level 0 entry is removed from the manager's list itself, so level rows start at
			// level 1. If no such entry exists, Find returns null and Remove changes nothing.
			VipRechargeInfo Index = alllist.Find(temp=>{
				return temp.Level == 0;
			});
			alllist.Remove(Index);
		}
		List<VipRechargeInfo> recList = GameCenter.vipRechargeMng.vipChargeList;
		// The selection logic below treats row i as level i+1.
		for(int i = 0; i < recList.Count; ++i)
		{
			if(!allItems.ContainsKey(i))
			{
				// CreateNew ignores its info and callback arguments, so SetData is what wires the
				// click.
				SingleVip item = CreateNew(recList[i], grid.transform, RefreshVipItem);
				item.SetData(recList[i], RefreshVipItem);
				allItems.Add(i, item);
			}
			else
			{
				allItems[i].SetData(recList[i], RefreshVipItem);
				allItems[i].gameObject.SetActive(true);
			}
		}
		if(curVipLevel != 0)
		{
			// A VipReceiveID other than -1 reselects that level's row, using the level minus one
			// as the index. For example, VipReceiveID 3 selects allItems[2].
			if(GameCenter.vipRechargeMng.VipReceiveID != -1)
			{
				// Sends OnClick to the row's components with vipObj as the argument, and
				// DontRequireReceiver means nothing is raised if no component handles it.
				allItems[GameCenter.vipRechargeMng.VipReceiveID - 1].SendMessage("OnClick", allItems[GameCenter.vipRechargeMng.VipReceiveID - 1].vipObj, SendMessageOptions.DontRequireReceiver);
			}
			else 
			{
				// At the top level the last row, which is the player's own level, is selected.
				// Otherwise row curVipLevel is selected, which is the next level up. For example,
				// a level 3 player with 10 rows gets allItems[3], which is level 4.
				if(curVipLevel == recList.Count)
				{
					allItems[curVipLevel - 1].SendMessage("OnClick", allItems[curVipLevel - 1].vipObj, SendMessageOptions.DontRequireReceiver);
					UIToggle tog = allItems[curVipLevel - 1].GetComponent<UIToggle>();
					if(tog != null)
						tog.value = true;
				}
				else
				{
					allItems[curVipLevel].SendMessage("OnClick", allItems[curVipLevel].vipObj, SendMessageOptions.DontRequireReceiver);
					UIToggle tog = allItems[curVipLevel].GetComponent<UIToggle>();
					if(tog != null)
						tog.value = true;
				}
			}
		}
		else
		{
			// A player at level 0 gets the first row, which is level 1.
			allItems[0].SendMessage("OnClick", allItems[0].vipObj, SendMessageOptions.DontRequireReceiver);
			UIToggle tog = allItems[0].GetComponent<UIToggle>();
			if(tog != null)
				tog.value = true;
		}
		if(grid != null)
			grid.Reposition();
		SetPaneloffset();
	}
	
	public void RefreshVipItem(GameObject _go)
	{
		// The parameter is the VipRechargeInfo that SingleVip.SetData attached to the clicked row.
		VipRechargeInfo info = UIEventListener.Get(_go).parameter as VipRechargeInfo;
		curVip = info;
		if(vipBagLab != null)
			vipBagLab.text = "VIP" + info.Level;
		// Levels at or below the snapshot show the receive button unless they are in vipIDList, in
		// which case hasGot shows instead. Higher levels show neither.
		if(info.Level <= curVipLevel)
		{
			if(GameCenter.vipRechargeMng.vipIDList.Count != 0 && GameCenter.vipRechargeMng.vipIDList.Contains(info.Level))
			{
				if(receiveBtn != null)
					receiveBtn.SetActive(false);
				if(hasGot != null)
					hasGot.SetActive(true);
			}
			else
			{
				if(receiveBtn != null)
					receiveBtn.SetActive(true);
				if(hasGot != null)
					hasGot.SetActive(false);
			}
		}
		else
		{
			if(receiveBtn != null)
				receiveBtn.SetActive(false);
			if(hasGot != null)
				hasGot.SetActive(false);
		}
		// Every pooled reward item is hidden first, so a level with fewer rewards shows no
		// leftovers from the previous selection.
		HideItems();
		for(int i = 0; i < info.RewardList.Count; i++)
		{
			EquipmentInfo ef = info.RewardList[i];
			if(!vipItems.ContainsKey(i))
			{
				ItemUI item = GameObject.Instantiate(itemui) as ItemUI;
				item.transform.parent = itemGrid.transform;
				item.transform.localPosition = Vector3.zero;
				item.transform.localScale = Vector3.one;
				// ShowTooltip is set only when an item is created, and reused items keep it.
				item.ShowTooltip = true;
				item.FillInfo(ef);
				vipItems.Add(i, item);
			}
			else
			{
				vipItems[i].FillInfo(ef);
				vipItems[i].gameObject.SetActive(true);
			}
			if(itemGrid != null)
				itemGrid.Reposition();
		}
		HideVipDesItems();
		for(int i = 0; i < info.VipDesList.Count; ++i)
		{
			if(!vipDesItems.ContainsKey(i))
			{
				VipDesSingle item = CreateNewVipDes(info.VipDesList[i], desGrid.transform);
				item.SetData(info.VipDesList[i]);
				vipDesItems.Add(i, item);
			}
			else
			{
				vipDesItems[i].SetData(info.VipDesList[i]);
				vipDesItems[i].gameObject.SetActive(true);
			}
		}
		if(desGrid != null)
			desGrid.Reposition();
	}

	void HideItems()
	{
		// Using the loop counter as a key works because items are added only at index i, in order
		// from 0, so the keys are always 0 to Count-1.
		for(int i = 0; i < vipItems.Count; i++)
		{
			if(vipItems[i] != null)
				vipItems[i].gameObject.SetActive(false);
		}
	}
	public SingleVip CreateNew(VipRechargeInfo _info, Transform _parent, UIEventListener.VoidDelegate _callback)
	{
		SingleVip item = GameObject.Instantiate(prefab) as SingleVip;
		item.transform.parent = _parent;
		item.transform.localPosition = Vector3.zero;
		item.transform.localScale = Vector3.one;
		item.gameObject.SetActive(true);
		return item;
	}
	
	void HideVipDesItems()
	{
		for(int i = 0; i < vipDesItems.Count; i++)
		{
			if(vipDesItems[i] != null)
				vipDesItems[i].gameObject.SetActive(false);
		}
	}
	
	public VipDesSingle CreateNewVipDes(string _info, Transform _parent)
	{
		VipDesSingle item = GameObject.Instantiate(vipDes) as VipDesSingle;
		item.transform.parent = _parent;
		item.transform.localPosition = Vector3.zero;
		item.transform.localScale = Vector3.one;
		item.gameObject.SetActive(true);
		return item;
	}
	
	void SetPaneloffset()
	{
	}
	
	/// <summary>
	/// Only VipExp updates the bar here, and other tags are ignored.
	/// </summary>
	void RefreshSlider(ActorBaseTag _tag, int _i, bool _a)
	{
		switch(_tag)
		{
		case ActorBaseTag.VipExp:
			RefreshSlider();
			break;
		default:
			break;
		}
	}
	
	void RefreshSlider()
	{
		int vipLv = GameCenter.mainPlayerMng.MainPlayerInfo.CurVipLevel;
		int vipCurExp = GameCenter.mainPlayerMng.MainPlayerInfo.CurVipExp;
		int MAXLEVEL = ConfigMng.Instance.GetVipRefTable().Count-1;
		if(vipLevel != null)
			vipLevel.text = "[b]" + vipLv.ToString();
		
		if(vipLv < MAXLEVEL)
		{
			if(vipExpNum != null)
			{
				vipExpNum.gameObject.SetActive(true);
			}
			if(rechargeDiamond != null)
			{
				rechargeDiamond.gameObject.SetActive(true);
			}
			VIPexpRef vipInfo = ConfigMng.Instance.GetVipRef(vipLv);
			if(vipInfo != null)
			{
				if(vipSlider != null)
					vipSlider.value = (float)vipCurExp / (float)vipInfo.vipexp;
				if(vipExpNum != null)
					vipExpNum.text = vipCurExp.ToString() + "/" + vipInfo.vipexp;
				if(rechargeDiamond != null)
				{
					TextReplaceConfigRef trRef = ConfigMng.Instance.GetTextReplaceConfigRef(19);
					if(trRef != null)
					{
						// Text config 19 gets #0# replaced with the experience still needed and
						// #1# with the next level. For example, level 2 with 300 of 1000 yields
						// 700 and 3.
						rechargeDiamond.text = "[b]" + trRef.textReplace.Replace("#0#", (vipInfo.vipexp - vipCurExp).ToString()).Replace("#1#", (vipLv + 1).ToString());
					}
				}
			}
			else
			{
				Debug.LogError("Vip表中找不到id为：" + vipLv + " 的配置");
			}
		}
		else
		{
			if(vipExpNum != null)
			{
				vipExpNum.gameObject.SetActive(false);
			}
			if(rechargeDiamond != null)
			{
				rechargeDiamond.gameObject.SetActive(false);
			}
			if(vipSlider != null)
				vipSlider.value = 1f;
		}
	}
	
	//倒计时
	void RefVipEndTime()
	{
		if(vipEndTime != null)
		{
			// The remaining time is the end time minus the current time. Only a positive remainder
			// starts the countdown; zero or a negative value hides it.
			if(GameCenter.investmentMng.vipEndTime - GameCenter.mainPlayerMng.CurTime > 0)
			{
				vipEndTime.gameObject.SetActive(true);
				vipEndTime.StartIntervalTimer(GameCenter.investmentMng.vipEndTime - GameCenter.mainPlayerMng.CurTime);
				// Each call replaces the timeout handler, which hides the timer when the countdown
				// runs out.
				vipEndTime.onTimeOut = (x)=>
				{
					vipEndTime.gameObject.SetActive(false);
				};
			}
			else
			{
				vipEndTime.gameObject.SetActive(false);
			}
		}
	}

	//月绯季卡
	void RefreshVipCard()
	{
		for(int i = 0; i < vipCard.Length; ++i )
		{
			// A slot whose config id i+1 has no entry is skipped and left as it is.
			VipCardRef VipRef = ConfigMng.Instance.GetVipCardRef(i+1);
			if(VipRef != null)
			{
				if(!vipCardItems.ContainsKey(i))
				{
					if(vipCard[i] != null && i < vipCard.Length)
					{
						// The first open configures the inspector slot and records it, and later
						// opens reconfigure it through the dictionary and reactivate it.
						vipCard[i].SetVipMenber(VipRef, VipCardCallBack);
					}
					vipCardItems.Add(i, vipCard[i]);
				}
				else
				{
					vipCardItems[i].SetVipMenber(VipRef, VipCardCallBack);
					vipCardItems[i].gameObject.SetActive(true);
				}
			}
		}
	}

	void VipCardCallBack(GameObject go)
	{
		// Any parameter that is not a VipCardRef makes the click do nothing.
		VipCardRef refDate = UIEventListener.Get(go).parameter as VipCardRef;
		if (refDate != null)
		{
			// Having exactly the price is enough. The confirm callback of message 1056 sends the
			// buy request and closes the rechargeTk popup.
			if (GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount >= refDate.buyPrice)
			{
				GameCenter.messageMng.AddClientMsg(1056, new string[]{refDate.buyPrice.ToString(), refDate.name},
				                                  new MessageST.MessDel(delegate(object[] a) 
				                                  {
					GameCenter.investmentMng.C2S_RequestBuyVipCard(refDate.id);
					if(null != rechargeTk)
						rechargeTk.SetActive(false);
				}),
				new MessageST.MessDel(delegate(object[] a) 
				{
					
				}));
			}
			else
			{
				// With too few diamonds, message 1011 is shown with the name of equipment config
				// entry 2.
				EquipmentRef jewelRef = ConfigMng.Instance.GetEquipmentRef(2);
				if(null != jewelRef)
				{
					GameCenter.messageMng.AddClientMsg(1011, new string[]{ jewelRef.name });
				}
			}
		}
	}

	#endregion
}
