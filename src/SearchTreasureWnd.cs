/*
 * Window for treasure search tasks. RefreshSearch sorts the manager's task list and fills one
 * singleSearchUI row per task. A row button click goes to RefreshSingle, which toggles the popup
 * through style and fills it through Refresh. The popup shows either the clicked task's rewards
 * with an accept button, or the active curAdventureInfo with its reward multiple details. The
 * first flag chooses between them: it is set before a fresh show and cleared by Refresh, so later
 * manager updates show the active info. Paid actions first check diamonds plus bound diamonds, and
 * on a shortfall offer to open recharge.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SearchTreasureWnd : GUIBase
{
	public UIGrid grid;

	public singleSearchUI prefab;

	public GameObject closeBtn;

	public GameObject refreshObj;

	public UILabel timesLabel;

	public UILabel refreshCost;

	public GameObject popups;

	/// <summary>
	/// Scale tween on popups, fetched on every open; style needs both popups and this tween.
	/// </summary>
	private TweenScale tScale;

	/// <summary>
	/// Direction toggle for style: false means the next call plays forward over 0.75s, true means
	/// it plays in reverse over 0.33s, and every call flips it.
	/// </summary>
	private bool isReverse;

	public GameObject closeSingleSearch;

	public UILabel mapPoint;

	public int maxCoin;

	public GameObject haveObj;

	public GameObject noneObj;

	public GameObject gotoObj;

	public GameObject hireTeamObj;

	public UILabel multiple;

	public UILabel nextMultiple;

	public UILabel refreshmultipleTimes;

	public UILabel multipleSuccessRate;

	public UILabel multipleFee;

	public TweenPosition multipleShow;

	public UILabel multipleShowLabel;

	public GameObject multipleObj;

	public GameObject refreshmultipleTimesObj;

	public GameObject multipleSuccessRateObj;

	public UILabel curMultipTip;

	public UILabel nextMultipTip;

	public GameObject arrowObj;

	public ItemUI[] itemList;

	public GameObject desBtn;

	public GameObject desObj;

	protected int cost;

	private Dictionary<int, singleSearchUI> allItems = new Dictionary<int, singleSearchUI>();

	/// <summary>
	/// When true, the next Refresh may show the clicked task's own rewards instead of curInfo;
	/// Refresh sets it back to false.
	/// </summary>
	protected bool first = true;

	protected List<SearchTaskData> searchTaskDataList = new List<SearchTaskData>();

	/// <summary>
	/// Task whose row was clicked last; Refresh and GetSearchTask both read it, and it stays null
	/// until a row is clicked.
	/// </summary>
	private SearchTaskData searchTaskData;

	/// <summary>
	/// Read from the manager on every access rather than cached, so each use sees its current
	/// adventure.
	/// </summary>
	protected SearchTreasureInfo curInfo
	{
		get
		{
			return GameCenter.searchTreasureMng.curAdventureInfo;
		}
	}

	private void Awake()
	{
		this.mutualExclusion = true;
		this.layer = GUIZLayer.TOPWINDOW;
		if (this.gotoObj != null)
		{
			UIEventListener.Get(this.gotoObj).onClick = new UIEventListener.VoidDelegate(this.GoToPoint);
		}
		if (this.closeSingleSearch != null)
		{
			UIEventListener.Get(this.closeSingleSearch).onClick = new UIEventListener.VoidDelegate(this.CloseSingleSearch);
		}
		if (this.noneObj != null)
		{
			UIEventListener.Get(this.noneObj).onClick = new UIEventListener.VoidDelegate(this.GetSearchTask);
		}
		if (this.desBtn != null)
		{
			UIEventListener.Get(this.desBtn).onClick = new UIEventListener.VoidDelegate(this.DisPlayDes);
		}
		if (this.desObj != null)
		{
			UIEventListener.Get(this.desObj).onClick = new UIEventListener.VoidDelegate(this.CloseDes);
		}
		if (this.closeBtn != null)
		{
			UIEventListener.Get(this.closeBtn).onClick = new UIEventListener.VoidDelegate(this.TryClose);
		}
	}

	protected override void OnOpen()
	{
		base.OnOpen();
		// Reset on open so the next row click can show that task's own rewards.
		this.first = true;
		if (this.popups != null)
		{
			this.tScale = this.popups.GetComponent<TweenScale>();
		}
		this.RefreshSearch();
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
			// One update event drives three handlers in subscription order: the row list, then the
			// popup, then the multiple effect. Refresh only logs and returns while no row has been
			// clicked.
			GameCenter.searchTreasureMng.UpdataSearchTreasureInfoEvent += new Action(this.RefreshSearch);
			GameCenter.searchTreasureMng.UpdataSearchTreasureInfoEvent += new Action(this.Refresh);
			GameCenter.searchTreasureMng.UpdataSearchTreasureInfoEvent += new Action(this.MultipleEffecrShow);
		}
		else
		{
			GameCenter.searchTreasureMng.UpdataSearchTreasureInfoEvent -= new Action(this.RefreshSearch);
			GameCenter.searchTreasureMng.UpdataSearchTreasureInfoEvent -= new Action(this.Refresh);
			GameCenter.searchTreasureMng.UpdataSearchTreasureInfoEvent -= new Action(this.MultipleEffecrShow);
		}
	}

	private void style()
	{
		this.popups.SetActive(true);
		if (!this.isReverse)
		{
			this.tScale.duration = 0.75f;
		}
		else
		{
			this.tScale.duration = 0.33f;
		}
		this.tScale.Play(!this.isReverse);
		this.isReverse = !this.isReverse;
	}

	private void CloseSingleSearch(GameObject obj)
	{
		// The flag is re-armed before style toggles the popup, so the next row click starts from
		// the task view.
		this.first = true;
		this.style();
	}

	/// <summary>
	/// Reuses row widgets keyed by list position; rows beyond the new count are hidden.
	/// </summary>
	private void RefreshSearch()
	{
		this.searchTaskDataList = GameCenter.searchTreasureMng.SearchTaskDataList;
		// Rows are keyed by position after sorting by id, so a row widget may show a different
		// task after a refresh.
		this.searchTaskDataList.Sort(SearchCompare.Instance);
		for (int i = 0; i < this.searchTaskDataList.Count; i++)
		{
			if (!this.allItems.ContainsKey(i))
			{
				singleSearchUI searchUI = this.CreatNew(this.grid.transform);
				// Rows are numbered from 1; singleSearchUI gives index 1, the first sorted row,
				// special handling.
				searchUI.SetData(this.searchTaskDataList[i], i + 1, new UIEventListener.VoidDelegate(this.RefreshSingle));
				this.allItems.Add(i, searchUI);
			}
			else
			{
				this.allItems[i].SetData(this.searchTaskDataList[i], i + 1, new UIEventListener.VoidDelegate(this.RefreshSingle));
				this.allItems[i].gameObject.SetActive(true);
			}
		}
		foreach (KeyValuePair<int, singleSearchUI> item in this.allItems)
		{
			if (item.Key >= this.searchTaskDataList.Count)
			{
				item.Value.gameObject.SetActive(false);
			}
		}
		this.SetVisuial();
	}

	private void RefreshSingle(GameObject go)
	{
		this.searchTaskData = (UIEventListener.Get(go).parameter as SearchTaskData);
		// While an adventure is active, clicking a different task only posts a client message;
		// clicking its own row opens the popup.
		if (this.curInfo != null && this.curInfo.id != this.searchTaskData.id)
		{
			GameCenter.messageMng.AddClientMsg(0x3EA, null, null);
			return;
		}
		// The popup tween starts before first is re-armed and Refresh fills the content.
		this.style();
		this.first = true;
		this.Refresh();
	}

	private void Refresh()
	{
		if (this.searchTaskData == null)
		{
			UnityEngine.Debug.LogError("searchTaskData=null");
			return;
		}
		if (this.first)
		{
			this.first = false;
			// Example: a clicked task in state None while first is true shows its MapPointDes and
			// RewardList with the accept button, and returns without touching the multiple
			// widgets; any other state falls through to curInfo.
			if (this.searchTaskData.state == SearchTaskType.None)
			{
				if (this.haveObj != null)
				{
					this.haveObj.SetActive(false);
				}
				if (this.noneObj != null)
				{
					this.noneObj.SetActive(true);
				}
				if (this.mapPoint != null)
				{
					this.mapPoint.text = "[b]" + this.searchTaskData.MapPointDes;
				}
				// Every slot is hidden first and only slots within the reward count are refilled;
				// for example, 4 slots and 2 rewards leave slots 2 and 3 hidden.
				for (int i = 0; i < this.itemList.Length; i++)
				{
					if (this.itemList[i] != null)
					{
						this.itemList[i].gameObject.SetActive(false);
					}
					if (i < this.searchTaskData.RewardList.Count && this.itemList[i] != null && this.searchTaskData.RewardList[i] != null)
					{
						this.itemList[i].gameObject.SetActive(true);
						this.itemList[i].FillInfo(this.searchTaskData.RewardList[i]);
						this.itemList[i].ShowName();
						if (this.itemList[i].itemCount != null)
						{
							this.itemList[i].itemCount.gameObject.SetActive(true);
							this.itemList[i].itemCount.text = this.searchTaskData.RewardList[i].StackCurCount.ToString();
						}
					}
				}
				return;
			}
		}
		// From here the popup reflects the active adventure rather than the clicked task.
		if (this.curInfo == null)
		{
			UnityEngine.Debug.LogError("curinfo=null");
			return;
		}
		if (this.haveObj != null)
		{
			this.haveObj.SetActive(true);
		}
		if (this.noneObj != null)
		{
			this.noneObj.SetActive(false);
		}
		if (this.mapPoint != null)
		{
			this.mapPoint.text = "[b]" + this.curInfo.MapPointDes;
		}
		for (int j = 0; j < this.itemList.Length; j++)
		{
			if (this.itemList[j] != null)
			{
				this.itemList[j].gameObject.SetActive(false);
			}
			if (j < this.curInfo.RewardList.Count && this.itemList[j] != null && this.curInfo.RewardList[j] != null)
			{
				this.itemList[j].gameObject.SetActive(true);
				this.itemList[j].FillInfo(this.curInfo.RewardList[j]);
				this.itemList[j].ShowName();
				if (this.itemList[j].itemCount != null)
				{
					this.itemList[j].itemCount.gameObject.SetActive(true);
					this.itemList[j].itemCount.text = this.curInfo.RewardList[j].StackCurCount.ToString();
				}
			}
		}
		// The multiple tip, then the texts, then the hide step run in that order; the hide step
		// turns the multiple parts off once IsStopMultipleRefresh is set.
		this.SetVisuial();
		this.SetMultipleBtn();
		this.SetMultipleDes();
		this.HideSetMultipleDes();
	}

	public void GoToPoint(GameObject obj)
	{
		this.style();
		// The move starts 0.35s after the popup tween begins, just past the 0.33s reverse
		// duration; Invoke finds DealyGoTo by its name string, so renaming the method breaks this
		// call.
		base.Invoke("DealyGoTo", 0.35f);
	}

	private void DealyGoTo()
	{
		// Clears task, NPC and boss focus before the manager's GoToPoint runs.
		GameCenter.taskMng.CurfocusTask = null;
		PathFindUtility.CurfocusNpc = 0;
		PathFindUtility.CurfocusBoss = 0;
		GameCenter.searchTreasureMng.GoToPoint();
	}

	public void HireAdventureTeam()
	{
		// The hire request is sent, and the popup is reset to the accept view and its tween
		// toggled without waiting for a reply.
		GameCenter.searchTreasureMng.C2S_HireSearchTreasureTeam();
		this.first = true;
		if (this.haveObj != null)
		{
			this.haveObj.SetActive(false);
		}
		if (this.noneObj != null)
		{
			this.noneObj.SetActive(true);
		}
		this.style();
	}

	public void ReloadAdventure()
	{
		// Fixed price of 10. On a shortfall, message 0x89's confirm callback records this window
		// as the next one and switches to recharge.
		if (this.CoinIsEnough(10))
		{
			GameCenter.searchTreasureMng.C2S_RefreshSearchTreasure();
		}
		else
		{
			GameCenter.messageMng.AddClientMsg(0x89, delegate(object[] a)
			{
				InventoryUtility.SetNextWndType(GUIType.SEARCHTREASURE, SubGUIType.NONE);
				GameCenter.uIMng.SwitchToUI(GUIType.NEWRECHARGEWND, SubGUIType.RECHARGE, GUIType.NONE);
			}, delegate(object[] a)
			{
			});
		}
		// This runs on both branches, so the refresh button ignores clicks for one second either
		// way.
		this.ForbidContinueClick();
	}

	private void ForbidContinueClick()
	{
		// Needs refreshObj to be set; delay, found by its name string, re-enables the collider
		// after one second.
		BoxCollider boxCollider = this.refreshObj.GetComponent<BoxCollider>();
		if (boxCollider != null)
		{
			boxCollider.enabled = false;
			base.Invoke("delay", 1f);
		}
	}

	private void delay()
	{
		BoxCollider boxCollider = this.refreshObj.GetComponent<BoxCollider>();
		if (boxCollider != null)
		{
			boxCollider.enabled = true;
		}
	}

	public void RefreshSearchTreasure()
	{
		// The price of 20 is checked before IsCanReceiveSearch; the request is sent only when both
		// pass.
		if (this.CoinIsEnough(20))
		{
			if (GameCenter.searchTreasureMng.IsCanReceiveSearch)
			{
				GameCenter.searchTreasureMng.C2S_RefreshSurplusSearchTreasure();
			}
			else
			{
				GameCenter.messageMng.AddClientMsg(0x413, null, null);
			}
		}
		else
		{
			GameCenter.messageMng.AddClientMsg(0x89, delegate(object[] a)
			{
				InventoryUtility.SetNextWndType(GUIType.SEARCHTREASURE, SubGUIType.NONE);
				GameCenter.uIMng.SwitchToUI(GUIType.NEWRECHARGEWND, SubGUIType.RECHARGE, GUIType.NONE);
			}, delegate(object[] a)
			{
			});
		}
	}

	public void AskRewardMultiple(GameObject _obj)
	{
		// The fee is read from curInfo.RefreshMultipleFee, so this needs an active adventure.
		if (this.CoinIsEnough(this.curInfo.RefreshMultipleFee))
		{
			GameCenter.searchTreasureMng.C2S_AskRewardMultiple();
		}
		else
		{
			GameCenter.messageMng.AddClientMsg(0x89, delegate(object[] a)
			{
				InventoryUtility.SetNextWndType(GUIType.SEARCHTREASURE, SubGUIType.NONE);
				GameCenter.uIMng.SwitchToUI(GUIType.NEWRECHARGEWND, SubGUIType.RECHARGE, GUIType.NONE);
			}, delegate(object[] a)
			{
			});
		}
	}

	protected bool CoinIsEnough(int _maxCoin)
	{
		// Bound and unbound diamonds are pooled: 6 plus 5 covers a price of 10, while 4 plus 5
		// does not.
		int diamondCount = GameCenter.curMainPlayer.actorInfo.DiamondCount;
		int bindDiamondCount = GameCenter.curMainPlayer.actorInfo.BindDiamondCount;
		return diamondCount + bindDiamondCount >= _maxCoin;
	}

	protected void SetVisuial()
	{
		// The refresh button is visible exactly while IsCanReceiveSearch holds.
		if (GameCenter.searchTreasureMng.IsCanReceiveSearch)
		{
			if (this.refreshObj != null)
			{
				this.refreshObj.SetActive(true);
			}
		}
		else if (this.refreshObj != null)
		{
			this.refreshObj.SetActive(false);
		}
	}

	protected void SetMultipleBtn()
	{
		if (this.curInfo != null)
		{
			// Before the multiple button has been clicked, the current-multiple tip shows; after
			// the click, the next-multiple tip shows.
			bool isAlreadyClickMultipleBtn = this.curInfo.IsAlreadyClickMultipleBtn;
			if (this.curMultipTip != null)
			{
				this.curMultipTip.gameObject.SetActive(!isAlreadyClickMultipleBtn);
			}
			if (this.nextMultipTip != null)
			{
				this.nextMultipTip.gameObject.SetActive(isAlreadyClickMultipleBtn);
			}
		}
	}

	protected void SetMultipleDes()
	{
		if (this.curInfo != null)
		{
			if (this.multiple != null)
			{
				// Once multiple refresh has stopped, the label shows RewardMutiple plus one, so 2
				// appears as 3; otherwise it shows the raw value.
				if (this.curInfo.IsStopMultipleRefresh)
				{
					this.multiple.text = (this.curInfo.RewardMutiple + 1).ToString();
				}
				else
				{
					this.multiple.text = this.curInfo.RewardMutiple.ToString();
				}
			}
			if (this.nextMultiple != null)
			{
				this.nextMultiple.text = this.curInfo.NextRewardMutiple.ToString();
			}
			if (this.refreshmultipleTimes != null)
			{
				this.refreshmultipleTimes.text = this.curInfo.CurRefreshTimesText;
			}
			if (this.multipleSuccessRate != null)
			{
				this.multipleSuccessRate.text = this.curInfo.RefreshSuccessRate;
			}
			if (this.multipleFee != null)
			{
				this.multipleFee.text = this.curInfo.RefreshMultipleFee.ToString();
			}
		}
	}

	public void SetMultipleEffecrShow()
	{
		// Rewinds and hides the effect so the next PlayForward starts from the beginning.
		this.multipleShow.ResetToBeginning();
		this.multipleShow.gameObject.SetActive(false);
	}

	protected void MultipleEffecrShow()
	{
		if (this.multipleShow != null && this.multipleShowLabel != null && this.curInfo != null)
		{
			// The effect plays only for a successful refresh with a nonzero multiple. A failed
			// refresh after at least one attempt posts a client message instead. Both checks run
			// on every manager update.
			if (this.curInfo.RewardMutiple != 0 && this.curInfo.RefreshMultipleSuceesss)
			{
				this.multipleShow.gameObject.SetActive(true);
				this.multipleShow.PlayForward();
				this.multipleShowLabel.text = this.curInfo.RewardMutiple.ToString();
			}
			if (!this.curInfo.RefreshMultipleSuceesss && this.curInfo.curRefreshTimes > 0)
			{
				GameCenter.messageMng.AddClientMsg(0x17A, null, null);
			}
		}
	}

	protected void HideSetMultipleDes()
	{
		if (this.curInfo != null)
		{
			if (this.refreshmultipleTimesObj != null)
			{
				// All five multiple widgets share one switch and are hidden once
				// IsStopMultipleRefresh is true.
				this.refreshmultipleTimesObj.gameObject.SetActive(!this.curInfo.IsStopMultipleRefresh);
			}
			if (this.multipleSuccessRateObj != null)
			{
				this.multipleSuccessRateObj.gameObject.SetActive(!this.curInfo.IsStopMultipleRefresh);
			}
			if (this.multipleObj != null)
			{
				this.multipleObj.SetActive(!this.curInfo.IsStopMultipleRefresh);
			}
			if (this.arrowObj != null)
			{
				this.arrowObj.SetActive(!this.curInfo.IsStopMultipleRefresh);
			}
			if (this.nextMultiple != null)
			{
				this.nextMultiple.gameObject.SetActive(!this.curInfo.IsStopMultipleRefresh);
			}
		}
	}

	private void GetSearchTask(GameObject obj)
	{
		// Asks the server for the task whose row was clicked last.
		GameCenter.searchTreasureMng.C2S_AskGetSearchTask(this.searchTaskData.id);
	}

	private void DisPlayDes(GameObject obj)
	{
		if (this.desObj != null)
		{
			this.desObj.SetActive(true);
		}
	}

	private void CloseDes(GameObject obj)
	{
		if (this.desObj != null)
		{
			this.desObj.SetActive(false);
		}
	}

	private void OnClickClose(GameObject obj)
	{
		GameCenter.uIMng.HideGUI(GUIType.SEARCHTREASURE);
	}

	private singleSearchUI CreatNew(Transform parent)
	{
		// Each copy is placed under the given parent with zero position and unit scale, and forced
		// active.
		singleSearchUI searchUI = UnityEngine.Object.Instantiate<singleSearchUI>(this.prefab);
		searchUI.transform.parent = parent;
		searchUI.transform.localPosition = Vector3.zero;
		searchUI.transform.localScale = Vector3.one;
		searchUI.gameObject.SetActive(true);
		return searchUI;
	}
}
