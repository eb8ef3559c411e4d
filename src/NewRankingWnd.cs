/*
 * Paged leaderboard window: rank-type toggles request one board, and camp toggles switch between
 * the manager's all, camp-one and camp-two lists. Each list passed to RefreshRank is copied, its
 * first entries fill the top-three widgets, and the list is shown five rows per page through
 * reused RankingSingle rows. The player's own rank and the column headers for the chosen board are
 * shown as well. On open the toggle for needOpenRankType is clicked in code; on close that type is
 * reset to FIGHTTOTAL and the update handler is removed.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 新排行榜UI
/// </summary>
public class NewRankingWnd : GUIBase
{
	public UILabel rankLab, nameLab, levLab, belong, fighting, myRank, myRankNum, noMyRank;

	public GameObject formerPage, nextPage;

	public UIScrollView view;

	public UIGrid clanGrid;

	public GameObject downNoData;

	public UIButton closeBtn;

	protected int myCampId;

	/// <summary>
	/// Index of the selected rank toggle; the board type is ReturnType(curType), and the config and
	/// top-three ids are curType + 1.
	/// </summary>
	protected int curType;

	protected NewRankType newRankType;

	public UIToggle[] togCamp = new UIToggle[2];

    public List<UIToggle> togList = new List<UIToggle>();

	public List<NewRankingThreeUI> rankThreeList = new List<NewRankingThreeUI>();

	protected List<RankingInfo> curRankList = new List<RankingInfo>();

    protected List<RankingInfo> curPageRankList = new List<RankingInfo>();

	protected int curPage = 1;

	protected Dictionary<int, RankingSingle> uiItems = new Dictionary<int, RankingSingle>();

	protected int CurPage
	{
		get
		{
			return curPage;
		}
		// Setting the page also updates the flip buttons. The page count is the ceiling of the
		// entry count over 5, so 12 entries give 3 pages and page 3 hides the next button; an
		// empty list gives 0 pages and hides both buttons.
		set
		{
			curPage = value;
			int count = curRankList.Count;
			int pageCount = ((count % 5 != 0) ? (count / 5 + 1) : (count / 5));
			if (formerPage != null)
			{
				formerPage.gameObject.SetActive(curPage > 1);
			}
			if (nextPage != null)
			{
				nextPage.gameObject.SetActive(curPage < pageCount);
			}
		}
	}

	private void Awake()
	{
		mutualExclusion = true;
		layer = GUIZLayer.NORMALWINDOW;
		for (int i = 0; i < togCamp.Length; i++)
		{
			if (togCamp[i] != null)
			{
				UIEventListener.Get(togCamp[i].gameObject).onClick = OnClickCampToggle;
				// The toggle's index is stored as the listener parameter and read back to pick the
				// camp list.
				UIEventListener.Get(togCamp[i].gameObject).parameter = i;
			}
		}
		for (int j = 0; j < togList.Count; j++)
		{
			if (togList[j] != null)
			{
				UIEventListener.Get(togList[j].gameObject).onClick = OnClickRankToggle;
				UIEventListener.Get(togList[j].gameObject).parameter = j;
			}
		}
		if (closeBtn != null)
		{
			UIEventListener.Get(closeBtn.gameObject).onClick = TryClose;
		}
		if (formerPage != null)
		{
			UIEventListener.Get(formerPage.gameObject).onClick = OnclickFormerFlip;
		}
		if (nextPage != null)
		{
			UIEventListener.Get(nextPage.gameObject).onClick = OnclickNextFlip;
		}
	}

	protected override void OnOpen()
	{
		base.OnOpen();
		int id = GetIdFormType(GameCenter.rankingMng.needOpenRankType);
		FirstOpenRefresh(id);
		// Removed in OnClose so that updates stop reaching a closed window.
		GameCenter.rankingMng.OnRankUpdate += RefreshRank;
	}

	protected override void OnClose()
	{
		base.OnClose();
		GameCenter.rankingMng.needOpenRankType = NewRankType.FIGHTTOTAL;
		GameCenter.rankingMng.OnRankUpdate -= RefreshRank;
	}

	/// <summary>
	/// Maps a rank type to a 1-based toggle id: values up to 8 pass through, 14 gives 9, 13 gives
	/// 10, and anything else falls back to 1.
	/// </summary>
	private int GetIdFormType(NewRankType _type)
	{
		int typeId = (int)_type;
		if (typeId <= 8)
		{
			return typeId;
		}
		switch (typeId)
		{
		case 14:
			return 9;
		case 13:
			return 10;
		default:
			return 1;
		}
	}

	private void FirstOpenRefresh(int _id)
	{
		int index = _id - 1;
		if (togList.Count > index)
		{
			// Sending OnClick makes the toggle and the listener set in Awake react as to a real
			// click, which sets curType and requests that board; an id past the list end is
			// ignored.
			togList[index].SendMessage("OnClick", togList[index], SendMessageOptions.DontRequireReceiver);
		}
		// The camp filter is reset to its first toggle, which stands for the manager's
		// curRankList.
		if (togCamp.Length >= 1 && togCamp[0] != null)
		{
			togCamp[0].value = true;
		}
	}

	private void OnClickCampToggle(GameObject _go)
	{
		int camp = (int)UIEventListener.Get(_go).parameter;
		if (camp == 0)
		{
			RefreshRank(GameCenter.rankingMng.curRankList);
		}
		else if (camp == 1)
		{
			RefreshRank(GameCenter.rankingMng.curOneRankList);
		}
		else
		{
			RefreshRank(GameCenter.rankingMng.curTwoRankList);
		}
	}

	private void OnClickRankToggle(GameObject _go)
	{
		curType = (int)UIEventListener.Get(_go).parameter;
		if (togCamp.Length >= 1 && togCamp[0] != null)
		{
			togCamp[0].value = true;
		}
		GameCenter.rankingMng.C2S_RequestRankDate(ReturnType(curType));
	}

	private NewRankType ReturnType(int _curType)
	{
		newRankType = NewRankType.NONE;
		switch (_curType)
		{
		case 0:
			newRankType = NewRankType.FIGHTTOTAL;
			break;
		case 1:
			newRankType = NewRankType.LEVTOTAL;
			break;
		case 2:
			newRankType = NewRankType.MOUNTTOTAL;
			break;
		case 3:
			newRankType = NewRankType.PETTOTAL;
			break;
		case 4:
			newRankType = NewRankType.ENTOUREAGETOTAL;
			break;
		case 5:
			newRankType = NewRankType.HONOURETOTAL;
			break;
		case 6:
			newRankType = NewRankType.TOWERTOTAL;
			break;
		case 7:
			newRankType = NewRankType.ACHIEVETOTAL;
			break;
		case 8:
			newRankType = NewRankType.ARENA;
			break;
		case 9:
			newRankType = NewRankType.WING;
			break;
		}
		return newRankType;
	}

	private void OnclickFormerFlip(GameObject _obj)
	{
		CurPage--;
		ShowRankingList();
	}

	private void OnclickNextFlip(GameObject _obj)
	{
		CurPage++;
		ShowRankingList();
	}

	private void RefreshRank(List<RankingInfo> _list)
	{
		// Entries are copied into curRankList, which paging reads from.
		curRankList.Clear();
		if (_list.Count > 0)
		{
			for (int i = 0; i < _list.Count; i++)
			{
				curRankList.Add(_list[i]);
			}
		}
		// Any new list restarts at page 1; the top three always come from the head of the full
		// list, not from the current page.
		CurPage = 1;
		RefreshRankThree(_list);
		ShowRankingList();
		RefreshMyRank();
		RefRankElement(curType + 1);
	}

	private void RefreshRankThree(List<RankingInfo> _list)
	{
		for (int i = 0; i < rankThreeList.Count; i++)
		{
			if (rankThreeList[i] != null)
			{
				if (_list.Count > i)
				{
					rankThreeList[i].RefreshThree(_list[i], curType + 1);
				}
				else
				{
					rankThreeList[i].RefreshThree(null, curType + 1);
				}
			}
		}
	}

	private void ShowRankingList()
	{
		curPageRankList.Clear();
		// Keeps indices from (page-1)*5 up to page*5-1, so page 2 takes entries 5 to 9.
		for (int i = 0; i < curRankList.Count; i++)
		{
			if (i < (CurPage - 1) * 5)
			{
				continue;
			}
			if (i >= CurPage * 5)
			{
				break;
			}
			curPageRankList.Add(curRankList[i]);
		}
		if (view != null)
		{
			view.ResetPosition();
		}
		Refresh();
	}

	protected void Refresh()
	{
		// Rows are keyed 0..n-1 in the order they are added, so this loop hides every existing row
		// before the current page reuses as many as it needs.
		for (int i = 0; i < uiItems.Count; i++)
		{
			if (uiItems[i] != null)
			{
				uiItems[i].gameObject.SetActive(false);
			}
		}
		// Absolute index of the page's first entry; RankingSingle shows it plus 1, so the first
		// row of page 2 reads 6.
		int rank = (CurPage - 1) * 5;
		for (int j = 0; j < curPageRankList.Count; j++)
		{
			if (!uiItems.ContainsKey(j))
			{
				RankingSingle value = RankingSingle.CreateNewUnion(curPageRankList[j], rank, clanGrid.transform);
				uiItems.Add(j, value);
			}
			else
			{
				uiItems[j].SetData(curPageRankList[j], rank);
				uiItems[j].gameObject.SetActive(true);
			}
			rank++;
		}
		if (clanGrid != null)
		{
			clanGrid.Reposition();
		}
		if (downNoData != null)
		{
			downNoData.SetActive(curPageRankList.Count == 0);
		}
	}

	private void RefreshMyRank()
	{
		// A MyRanking of 0 is treated as unranked, and the noMyRank label is shown instead.
		if (GameCenter.rankingMng.MyRanking == 0)
		{
			if (myRank != null)
			{
				myRank.gameObject.SetActive(false);
			}
			if (noMyRank != null)
			{
				noMyRank.gameObject.SetActive(true);
			}
		}
		else
		{
			if (myRank != null)
			{
				myRank.gameObject.SetActive(true);
			}
			if (noMyRank != null)
			{
				noMyRank.gameObject.SetActive(false);
			}
			if (myRankNum != null)
			{
				myRankNum.text = string.Empty;
				myRankNum.text = "[b]" + GameCenter.rankingMng.MyRanking;
			}
		}
	}

	private void RefRankElement(int _type)
	{
		RankElementRef rankElementRef = ConfigMng.Instance.GetRankElementRef(_type);
		if (rankElementRef != null)
		{
			if (rankLab != null)
			{
				rankLab.text = rankElementRef.rank;
			}
			if (nameLab != null)
			{
				nameLab.text = rankElementRef.name;
			}
			if (levLab != null)
			{
				levLab.text = rankElementRef.level;
			}
			if (belong != null)
			{
				belong.text = rankElementRef.profession;
			}
			if (fighting != null)
			{
				fighting.text = rankElementRef.fighting;
			}
		}
		else
		{
			UnityEngine.Debug.LogError("排行榜显示元素表中找不到id为：" + _type + " 的配置");
		}
	}
}
