/*
 * Window that lists goal cards built from config list 2. Opening it sends a request to
 * sevenTargetMng. The list is drawn by Refresh, which runs when OnSevenTargetInfoUpdate fires and
 * builds or reuses one FifteenTarMainUI card per config row in the grid. A card button click comes
 * back through RefreshTargetMain, which fills and shows the detail sub-window and requests that
 * goal's data by id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FifteenTarWnd : GUIBase
{
	public GameObject closeBtn;

	public UIGrid grid;

	public GameObject tarPrefab;

	public TargetItemSubWnd fifteenEveryDayUI;

	/// <summary>
	/// Cards are keyed by config row id and created once; nothing here removes them, so a row that
	/// leaves the list keeps its last card.
	/// </summary>
	private Dictionary<int, FifteenTarMainUI> allItems = new Dictionary<int, FifteenTarMainUI>();

	private void Awake()
	{
		this.mutualExclusion = true;
		this.layer = GUIZLayer.NORMALWINDOW;
		if (this.closeBtn != null)
		{
			UIEventListener.Get(this.closeBtn).onClick = new UIEventListener.VoidDelegate(this.TryClose);
		}
	}

	protected override void OnOpen()
	{
		base.OnOpen();
		// Drawing waits for OnSevenTargetInfoUpdate, which HandEvent binds to Refresh.
		GameCenter.sevenTargetMng.C2S_RequestTargetMainInfo();
	}

	protected override void OnClose()
	{
		base.OnClose();
	}

	protected override void HandEvent(bool _bind)
	{
		base.HandEvent(_bind);
		if (_bind)
		{
			// Removing a freshly made Action of the same method still works, because delegate
			// removal matches by target and method.
			GameCenter.sevenTargetMng.OnSevenTargetInfoUpdate += new Action(this.Refresh);
		}
		else
		{
			GameCenter.sevenTargetMng.OnSevenTargetInfoUpdate -= new Action(this.Refresh);
		}
	}

	private void Refresh()
	{
		List<TargetMainRef> list = ConfigMng.Instance.GetTargetMainRefList(2);
		for (int i = 0; i < list.Count; i++)
		{
			TargetMainRef targetMainRef = list[i];
			if (targetMainRef != null)
			{
				if (!this.allItems.ContainsKey(targetMainRef.id))
				{
					// New cards are parented to the grid with zero position and unit scale so that
					// Reposition at the end places them; a prefab without the component gets one
					// added.
					GameObject itemObj = UnityEngine.Object.Instantiate<GameObject>(this.tarPrefab);
					itemObj.transform.parent = this.grid.transform;
					itemObj.transform.localPosition = Vector3.zero;
					itemObj.transform.localScale = Vector3.one;
					FifteenTarMainUI targetMainUI = itemObj.GetComponent<FifteenTarMainUI>();
					if (targetMainUI == null)
					{
						targetMainUI = itemObj.AddComponent<FifteenTarMainUI>();
					}
					this.allItems.Add(targetMainRef.id, targetMainUI);
				}
				if (this.allItems.ContainsKey(targetMainRef.id))
				{
					// Every refresh rebinds each card with the latest row and with
					// RefreshTargetMain as its click callback.
					this.allItems[targetMainRef.id].SetData(targetMainRef, new Action<TargetMainRef>(this.RefreshTargetMain));
					this.allItems[targetMainRef.id].gameObject.SetActive(true);
				}
			}
		}
		if (this.grid != null)
		{
			this.grid.Reposition();
		}
	}

	public void RefreshTargetMain(TargetMainRef _refData)
	{
		if (_refData != null && this.fifteenEveryDayUI != null)
		{
			this.fifteenEveryDayUI.UpdataInfo(_refData);
			this.fifteenEveryDayUI.gameObject.SetActive(true);
			// The sub-window is shown first with the config row, then the per-goal data is
			// requested by id.
			GameCenter.sevenTargetMng.C2S_RequestEveryTargetInfo(_refData.id);
		}
	}
}
