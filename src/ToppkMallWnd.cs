/*
 * Shows a mall window for the current MallType. On open it asks the mall manager for a refresh,
 * and when the matching refresh event arrives it rebuilds a pooled list of NormalMallItem rows
 * from the server cell data, filtered by the main player's profession. The currency label shows
 * the inventory count of the mall's main resource item and is updated again whenever the main
 * player's base info changes. A row's buy callback fills and shows the popup box.
 */
#region MemberComparer
using System;
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;
#endregion

public class ToppkMallWnd : GUIBase
{
	#region Data Field ( Private )

	[SerializeField]
	public UIGrid uiFather;
	public UIScrollView scrollView;
	public GameObject itemPrefab;
	public UILabel moneyNum;
	public GameObject closeBtn;
	protected StoreRef curMallRef;
	public PopupBox popupBox;

	public MallType curWndType = MallType.TOPPK;//显示两类，一是土豪商城，二是社团商城
	/// <summary>
	/// Pool of row items keyed by display position 0..n-1, not by cell id; rows are reused across
	/// refreshes and created only when a position has none yet.
	/// </summary>
	protected Dictionary<int, NormalMallItem> allItems = new Dictionary<int, NormalMallItem>();
	#endregion

	#region Method ( Private )

	void Awake()
	{
		if(closeBtn != null)
		{
			UIEventListener.Get(closeBtn.gameObject).onClick = CloseWnd;
		}
		mutualExclusion = true;
	}

	protected override void OnOpen()
	{
		base.OnOpen();

		// The mall type is sent as the second argument; RefreshMallList later drops any refresh
		// whose mall id differs from it.
		GameCenter.mallMng.C2S_AskRefresh(2007, (int)curWndType);
	}

	protected override void OnClose()
	{
		base.OnClose();
	}

	protected override void HandEvent(bool _bind)
	{
		//获得数据
		base.HandEvent(_bind);
		if(_bind)
		{
			GameCenter.mallMng.OnRefreshMallEvent += RefreshMallList;
			GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate+= RefProp;
		}
		else
		{
			GameCenter.mallMng.OnRefreshMallEvent -= RefreshMallList;
			GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate -= RefProp;
		}

	}


	private void RefreshMallList(int mallID)
	{
		// Refresh events for other malls are ignored, so one manager event can serve windows of
		// either mall type.
		if(mallID != (int)curWndType)
		{
			return;
		}
		MallMngData curMallMng = GameCenter.mallMng.GetMallDicByMallId((int)curWndType);
		StoreRef data = ConfigMng.Instance.GetMallRef((int)curWndType);
		curMallRef = data;

		if(moneyNum != null)
		{
			moneyNum.text = GameCenter.inventoryMng.GetNumberByID(curMallRef.mianRes).ToString();
		}

		// Every pooled row is hidden first and only rows filled below are shown again, so
		// leftovers from a longer previous list stay hidden.
		for(int i = 0;i<allItems.Count;i++)
		{
			if(allItems[i] != null)
			{
				allItems[i].gameObject.SetActive(false);
			}
		}
		int num  = 0;
		for(int j= 0 ; j < curMallMng.mallCellDic.Count;j++)
		{
			StoreCellRef cellRef = ConfigMng.Instance.GetStoreCellRef((int)curMallMng.mallCellDic[j].config_id);
			// A profession of 0 shows the cell to everyone; otherwise the cell is skipped unless
			// it matches the main player's. Skipped cells use no position: with cells 0–3 and cell
			// 1 filtered out, cells 0, 2 and 3 fill positions 0, 1 and 2.
			if(cellRef != null && cellRef.prof!=0 )
			{
				if(cellRef.prof !=GameCenter.mainPlayerMng.MainPlayerInfo.Prof)
					continue;
			}
			if(!allItems.ContainsKey(num))
			{
				NormalMallItem _item = NormalMallItem.CreateNew(itemPrefab, uiFather.transform);
				_item.SetData(curMallMng.mallCellDic[j], data.discountLimit, num, SetBuy);
				allItems.Add(num, _item);
			}
			else
			{
				allItems[num].SetData(curMallMng.mallCellDic[j], data.discountLimit, num, SetBuy);
			}
			allItems[num].gameObject.SetActive(true);
			num++;
		}
		if(uiFather != null)
		{
			// Repositioned after all rows are toggled so the layout follows this refresh's rows.
			uiFather.Reposition();
		}
	}

	private void SetBuy(store_cell_info info, int _index)
	{
		if(popupBox != null)
		{
			popupBox.SetData(info);
			popupBox.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// 关闭窗口
	/// </summary>
	/// <param name="_obj">Object.</param>
	void CloseWnd(GameObject _obj)
	{
		GameCenter.uIMng.HideGUI(GUIType.TOPPKMALLWND);
		GameCenter.uIMng.SwitchToUI(GUIType.TOPPK, GUIType.MANYACTIVITIES);
	}
	#endregion

	#region Method ( Public )
	/// <summary>
	/// The arguments are ignored; any base update of the main player refreshes the money label.
	/// </summary>
	public void RefProp(ActorBaseTag _tag,int _i,bool _a)
	{
		MoneyNumChange();
	}
	private void MoneyNumChange()
	{
		// curMallRef stays null until the first matching refresh, so base updates before then
		// change nothing.
		if(curMallRef != null && moneyNum != null)
		{
			moneyNum.text = GameCenter.inventoryMng.GetNumberByID(curMallRef.mianRes).ToString();
		}
	}

	#endregion
}
