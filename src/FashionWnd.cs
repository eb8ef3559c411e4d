/*
 * Drives a fashion sub-window that lists every cosmetic config as a clickable item and shows the
 * selected one's name, description, stats, wear state and upgrade cost. OnOpen sets firstOpen and
 * asks the fashion manager for all cosmetics. When the manager raises OnGetFashionEvent,
 * RefreshItem creates or reuses one FashionItem per entry of dressConfigRefList, passing Show as
 * each item's callback. It then sends "OnClick" to item 0 on the first reply, or to the last
 * selected index on later replies. Show stores the selection in curFashion, indexId and curInfo,
 * redraws through RefreshData, and raises OnPreviewFashionEvent so a model preview can follow.
 */
using System.Collections.Generic;
using st.net.NetBase;
using UnityEngine;

public class FashionWnd : SubWnd
{
	/// <summary>
	/// Four stat slots for the final-level view; RefreshData indexes them by property count, so a
	/// config should have at most four properties.
	/// </summary>
	public SuitPropUI[] finalProp = new SuitPropUI[4];

	/// <summary>
	/// Four stat slots for the current/next-level view, used only while the owned cosmetic is below
	/// its max level.
	/// </summary>
	public SuitPropUI[] curProp = new SuitPropUI[4];

	public UIGrid parent;

	public UILabel fashionName;

	public GameObject finalPropGrid;

	public GameObject curPropGrid;

	public GameObject noGotObj;

	public UILabel condition;

	public GameObject hasGotObj;

	public GameObject takeon;

	public GameObject takeoff;

	public GameObject upgradeObj;

	public ItemUI costItem;

	public UILabel costName;

	public UILabel costNum;

	protected FashionInfo curInfo;

	protected DressConfigRef curFashion;

	protected int indexId;

	/// <summary>
	/// Items keyed by their index in dressConfigRefList, so a later reply updates existing items
	/// instead of creating duplicates.
	/// </summary>
	private Dictionary<int, FashionItem> allItem = new Dictionary<int, FashionItem>();

	private List<FashionItem> list = new List<FashionItem>();

	private FDictionary dic;

	/// <summary>
	/// True until the first RefreshItem after opening, which then selects item 0 instead of
	/// indexId.
	/// </summary>
	protected bool firstOpen = true;

	/// <summary>
	/// Null checks let prefabs that lack one of these buttons still load.
	/// </summary>
	private void Awake()
	{
		if (takeon != null)
		{
			UIEventListener.Get(takeon).onClick = ClickWear;
		}
		if (takeoff != null)
		{
			UIEventListener.Get(takeoff).onClick = ClickTakeOff;
		}
		if (upgradeObj != null)
		{
			UIEventListener.Get(upgradeObj).onClick = ClickUpgrade;
		}
	}

	protected override void OnOpen()
	{
		base.OnOpen();
		// Reset before the request so the coming reply auto-selects the first item.
		firstOpen = true;
		GameCenter.fashionMng.C2S_AskAllCosmetic();
	}

	protected override void OnClose()
	{
		base.OnClose();
		// When nothing is worn, raising OnChangeFashionEvent lets listeners such as
		// FittingRoomWnd.RefreshView redraw the model without a cosmetic, dropping any previewed
		// one.
		if (GameCenter.fashionMng.CurWearCosInfo == null && GameCenter.fashionMng.OnChangeFashionEvent != null)
		{
			GameCenter.fashionMng.OnChangeFashionEvent();
		}
	}

	protected override void HandEvent(bool _bind)
	{
		base.HandEvent(_bind);
		// On a missing manager this logs and binds nothing.
		if (!(GameCenter.fashionMng != null))
		{
			Debug.LogError("时装管理未初始化成功");
			return;
		}
		if (_bind)
		{
			GameCenter.fashionMng.OnGetFashionEvent += RefreshItem;
			GameCenter.fashionMng.OnChangeFashionEvent += RefreshData;
			// Only the curInfo present at bind time is subscribed; Show later replaces curInfo
			// without moving this subscription.
			if (curInfo != null)
			{
				curInfo.OnFashionChangeEvent += RefreshData;
			}
		}
		else
		{
			GameCenter.fashionMng.OnGetFashionEvent -= RefreshItem;
			GameCenter.fashionMng.OnChangeFashionEvent -= RefreshData;
			if (curInfo != null)
			{
				curInfo.OnFashionChangeEvent -= RefreshData;
			}
		}
	}

	private void OnDisable()
	{
		GameCenter.fashionMng.OnGetFashionEvent -= RefreshItem;
		if (curInfo != null)
		{
			curInfo.OnFashionChangeEvent -= RefreshData;
		}
	}

	public void ClickUpgrade(GameObject go)
	{
		if (curInfo == null)
		{
			Debug.LogError("当前引用数据：curInfo 为空");
			return;
		}
		// Example: holding 3 of the cost item with CostNumber 5 shows client message 12 with the
		// item's name, and no request is sent.
		int numberByType = GameCenter.inventoryMng.GetNumberByType(curInfo.UpgradeCostItemID);
		if (numberByType < curInfo.CostNumber)
		{
			// A PREVIEW EquipmentInfo is built only to read the cost item's display name.
			GameCenter.messageMng.AddClientMsg(12, new string[] { new EquipmentInfo(curInfo.UpgradeCostItemID, EquipmentBelongTo.PREVIEW).ItemName });
		}
		else
		{
			GameCenter.fashionMng.C2S_AskUpgrade(curInfo.ConfigID);
		}
	}

	public void ClickWear(GameObject go)
	{
		if (curInfo == null)
		{
			Debug.LogError("当前引用数据：curInfo 为空");
		}
		else
		{
			GameCenter.fashionMng.C2S_AskWear(curInfo.ConfigID);
		}
	}

	public void ClickTakeOff(GameObject go)
	{
		if (curInfo == null)
		{
			Debug.LogError("当前引用数据：curInfo 为空");
		}
		else
		{
			GameCenter.fashionMng.C2S_AskTakeOff(curInfo.ConfigID);
		}
	}

	private void RefreshItem()
	{
		// Items beyond the current list length are never removed or hidden here.
		for (int i = 0; i < GameCenter.fashionMng.dressConfigRefList.Count; i++)
		{
			if (!allItem.ContainsKey(i))
			{
				FashionItem fashionItem = FashionItem.CreateNew(parent.transform);
				fashionItem.SetData(GameCenter.fashionMng.dressConfigRefList[i], i, Show);
				allItem[i] = fashionItem;
				list.Add(fashionItem);
			}
			else
			{
				allItem[i].SetData(GameCenter.fashionMng.dressConfigRefList[i], i, Show);
			}
		}
		if (null != parent)
		{
			parent.Reposition();
		}
		if (firstOpen)
		{
			if (allItem.Count > 0)
			{
				// SendMessage calls any OnClick method on the item's components;
				// DontRequireReceiver suppresses the error if none exists.
				allItem[0].SendMessage("OnClick", allItem[0], SendMessageOptions.DontRequireReceiver);
			}
			firstOpen = false;
		}
		else if (allItem.ContainsKey(indexId))
		{
			allItem[indexId].SendMessage("OnClick", allItem[indexId], SendMessageOptions.DontRequireReceiver);
		}
	}

	protected void Show(DressConfigRef info, int index)
	{
		curFashion = ConfigMng.Instance.GetCosmeticRef(info.id);
		indexId = index;
		// The as cast yields null when the entry is not a FashionInfo, and RefreshData then draws
		// the not-owned layout.
		curInfo = (GameCenter.fashionMng.FashionDic[info.id] as FashionInfo);
		RefreshData();
		if (GameCenter.fashionMng.OnPreviewFashionEvent != null)
		{
			GameCenter.fashionMng.OnPreviewFashionEvent(info.id);
		}
	}

	private void RefreshData()
	{
		if (curFashion != null)
		{
			if (fashionName != null)
			{
				if (curInfo != null)
				{
					fashionName.text = "[b]" + curFashion.dressName + " Lv." + curInfo.CurLev;
				}
				else
				{
					fashionName.text = "[b]" + curFashion.dressName;
				}
			}
			if (condition != null)
			{
				condition.text = "[b]" + curFashion.des;
			}
		}
		// Not-owned layout: shows max-level stats as a preview and returns before any curInfo
		// access.
		if (curInfo == null)
		{
			if (hasGotObj != null)
			{
				hasGotObj.SetActive(value: false);
			}
			if (noGotObj != null)
			{
				noGotObj.SetActive(value: true);
			}
			if (finalPropGrid != null)
			{
				finalPropGrid.SetActive(value: true);
			}
			if (curPropGrid != null)
			{
				curPropGrid.SetActive(value: false);
			}
			for (int i = 0; i < finalProp.Length; i++)
			{
				finalProp[i].gameObject.SetActive(value: false);
			}
			if (curFashion != null)
			{
				for (int j = 0; j < curFashion.baseProp.Count; j++)
				{
					finalProp[j].gameObject.SetActive(value: true);
					// Final value is base plus (maxLv - 1) upgrades; e.g. base 100, upgrade 20,
					// maxLv 5 gives 100 + 4 * 20 = 180. upgradeProp needs at least as many entries
					// as baseProp.
					finalProp[j].FinalPropSet(curFashion.baseProp[j].tag, curFashion.baseProp[j].value + (curFashion.maxLv - 1) * curFashion.upgradeProp[j].value);
				}
			}
			return;
		}
		if (curInfo.IsActive)
		{
			if (noGotObj != null)
			{
				noGotObj.SetActive(value: false);
			}
			if (hasGotObj != null)
			{
				hasGotObj.SetActive(value: true);
			}
			if (upgradeObj != null)
			{
				upgradeObj.SetActive(curInfo.CurLev < curInfo.MaxLev);
			}
		}
		// Runs after the active branch, so a missing curFashion overrides it and shows the not-got
		// state even for an active cosmetic.
		if (curFashion == null || !curInfo.IsActive)
		{
			if (noGotObj != null)
			{
				noGotObj.SetActive(value: true);
			}
			if (hasGotObj != null)
			{
				hasGotObj.SetActive(value: false);
			}
			if (upgradeObj != null)
			{
				upgradeObj.SetActive(value: false);
			}
		}
		if (takeon != null && takeoff != null)
		{
			if (curInfo.isWear)
			{
				takeon.SetActive(value: false);
				takeoff.SetActive(value: true);
			}
			else
			{
				takeon.SetActive(value: true);
				takeoff.SetActive(value: false);
			}
		}
		// Below max level, current and next values appear side by side; at max level only the
		// final values appear.
		if (curInfo.CurLev < curInfo.MaxLev)
		{
			if (finalPropGrid != null)
			{
				finalPropGrid.SetActive(value: false);
			}
			if (curPropGrid != null)
			{
				curPropGrid.SetActive(value: true);
			}
			for (int k = 0; k < curProp.Length; k++)
			{
				curProp[k].gameObject.SetActive(value: false);
			}
			for (int num = 0; num < curInfo.Prop.Count; num++)
			{
				curProp[num].gameObject.SetActive(value: true);
				// NextProp is read at the same index as Prop, so it needs at least as many
				// entries.
				curProp[num].CurPropSet(curInfo.Prop[num].tag, curInfo.Prop[num].value, curInfo.NextProp[num].value);
			}
		}
		else
		{
			if (finalPropGrid != null)
			{
				finalPropGrid.SetActive(value: true);
			}
			if (curPropGrid != null)
			{
				curPropGrid.SetActive(value: false);
			}
			for (int l = 0; l < finalProp.Length; l++)
			{
				finalProp[l].gameObject.SetActive(value: false);
			}
			for (int m = 0; m < curInfo.FinalProp.Count; m++)
			{
				finalProp[m].gameObject.SetActive(value: true);
				finalProp[m].FinalPropSet(curInfo.FinalProp[m].tag, curInfo.FinalProp[m].value);
			}
		}
		EquipmentInfo equipmentInfo = new EquipmentInfo(curInfo.UpgradeCostItemID, EquipmentBelongTo.PREVIEW);
		// A constructor result is never null, so this block always runs.
		if (equipmentInfo != null)
		{
			if (costItem != null)
			{
				costItem.FillInfo(equipmentInfo);
			}
			if (costName != null)
			{
				costName.text = "[b]" + equipmentInfo.ItemName;
			}
			int numberByType = GameCenter.inventoryMng.GetNumberByType(equipmentInfo.EID);
			if (costNum != null)
			{
				// The count takes the first color tag when enough is held and the second
				// otherwise; e.g. 3 of 5 renders as "[DC5839FF]3[-]/5".
				if (numberByType >= curInfo.CostNumber)
				{
					costNum.text = $"[B3EE3A]{numberByType}[-]/{curInfo.CostNumber}";
				}
				else
				{
					costNum.text = $"[DC5839FF]{numberByType}[-]/{curInfo.CostNumber}";
				}
			}
		}
	}
}
