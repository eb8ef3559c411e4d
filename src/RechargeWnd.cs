/*
 * Shows the recharge offers from the recharge manager as a grid of SingleRecharge rows, with one
 * reusable row per list position. Opening the window asks the server for the double-bonus state.
 * The manager's double-update and recharge-success events, bound in HandEvent, are the only
 * callers of Refresh, which sorts the shared list and fills the rows. The VIP button closes this
 * window and then raises OnOpenVipEvent so the owning window can switch tabs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
//充值界面
public class RechargeWnd : SubWnd
{
	public UIGrid grid;
	public SingleRecharge prefab;
	public GameObject vipBtn;
	public UISprite bg;
	public GameObject daliy;
	public System.Action OnOpenVipEvent;
	
	/// <summary>
	/// Rows are keyed by sorted list position, not by recharge ID, so each row shows whatever entry
	/// sorts to that index on the latest refresh.
	/// </summary>
	Dictionary<int, SingleRecharge> allItems = new Dictionary<int, SingleRecharge>();
	
	// Use this for initialization
	void Awake()
	{
		if(vipBtn != null)
			UIEventListener.Get(vipBtn.gameObject).onClick = OnClickOpenVip;
	}
	
	protected override void OnOpen()
	{
		base.OnOpen();
		// Rows appear only after the manager raises OnRechargeDoubleUpdate or OnRechargeSuccEvent
		// in reply, because Refresh runs only from those events.
		GameCenter.rechargeMng.C2S_RequestRechargeIsDouble();
	}
	
	protected override void OnClose()
	{
		base.OnClose();
	}
	
	protected override void HandEvent(bool _bind)
	{
		base.HandEvent(_bind);
		if(_bind)
		{
			GameCenter.rechargeMng.OnRechargeDoubleUpdate += Refresh;
			GameCenter.rechargeMng.OnRechargeSuccEvent += Refresh;
		}
		else
		{
			GameCenter.rechargeMng.OnRechargeDoubleUpdate -= Refresh;
			GameCenter.rechargeMng.OnRechargeSuccEvent -= Refresh;
		}
	}
	
	void OnClickOpenVip(GameObject _obj)
	{
		CloseUI();
		if(OnOpenVipEvent != null)
			OnOpenVipEvent();
	}
	
	void Refresh()
	{
		// The manager's own list is sorted in place, so every other reader of rechargeInfoList
		// sees the new order too.
		GameCenter.rechargeMng.rechargeInfoList.Sort(RechargeComparer.Instance);
		List<RechargeInfo> recList = GameCenter.rechargeMng.rechargeInfoList;
		for(int i = 0; i < recList.Count; ++i)
		{
			if(!allItems.ContainsKey(i))
			{
				// CreateNew does not use its info argument, so SetData is what fills the new row.
				SingleRecharge item = CreateNew(recList[i], grid.transform);
				item.SetData(recList[i]);
				allItems.Add(i, item);
			}
			else
			{
				allItems[i].SetData(recList[i]);
				allItems[i].gameObject.SetActive(true);
			}
		}
		if(null != grid)
			grid.Reposition();
	}
	
	public SingleRecharge CreateNew(RechargeInfo _info, Transform _parent)
	{
		SingleRecharge item = GameObject.Instantiate(prefab) as SingleRecharge;
		item.transform.parent = _parent;
		// Position and scale are reset after parenting so that grid.Reposition can lay the clone
		// out from a known origin.
		item.transform.localPosition = Vector3.zero;
		item.transform.localScale = Vector3.one;
		item.gameObject.SetActive(true);
		return item;
	}
}
