/*
 * Ranking panel showing five entries per page. RefreshRank copies the incoming list, resets to
 * page 1, fills the top-three slots, then slices and draws the current page and the player's own
 * rank. Setting CurPage also updates which flip buttons are visible, so the flip handlers call the
 * setter before ShowRankingList. Row widgets are kept per on-page slot and reused across pages.
 */
using UnityEngine;
using System.Collections.Generic;
public class CrossServerRankUI : MonoBehaviour
{
	//  前三名
	public List<NewRankingThreeUI> rankThreeList = new List<NewRankingThreeUI>();

	// 排行榜列表
	protected List<RankingInfo> curRankList = new List<RankingInfo>();
	protected List<RankingInfo> curPageRankList = new List<RankingInfo>();

	//  自己排名
	public UILabel myRank;//排名
	public UILabel myRankNum;// 排名数值
	public UILabel noMyRank; //未上榜
	//翻页
	public GameObject formerPage;     //上一页按钮
	public GameObject nextPage;       //下一页按钮
	protected int myCampId=0;                   //玩家自己的阵营id

	protected int CurPage
	{
		get { return curPage; }
		set
		{
			curPage = value;
			int curPages = curRankList.Count;
			// Rounds up: 12 entries give 2 full pages plus a remainder, so maxPage is 3; an empty
			// list gives 0 and hides the next button.
			int maxPage = (curPages % 5 == 0) ? (curPages / 5) : ((curPages / 5) + 1);
			if (formerPage != null)
			{
				formerPage.gameObject.SetActive((curPage > 1));
			}
			if (nextPage != null)
			{
				nextPage.gameObject.SetActive((curPage < maxPage));
			}
		}
	}
	protected int curPage = 1;                 //当前页数

	// 排行标
	protected Dictionary<int, RankingSingle> uiItems = new Dictionary<int, RankingSingle>();
	// 排行榜ScrollView
	public UIScrollView view;
	public UIGrid clanGrid;
	// 没有排行提示
	public GameObject downNoData;

	//关闭按钮
	public UIButton				closeBtn;	

	void	Awake()
	{

		if (closeBtn != null)		UIEventListener.Get(closeBtn.gameObject).onClick		=	OnClickCloseBtn;
		if (formerPage != null)		UIEventListener.Get(formerPage.gameObject).onClick		=	OnclickFormerFlip;
		if (nextPage	!= null)	UIEventListener.Get(nextPage.gameObject).onClick		=	OnclickNextFlip;
	}

	void	OnClickCloseBtn(GameObject _go)
	{
		this.gameObject.SetActive(false);
	}


	//翻上一页
	protected	void	OnclickFormerFlip(GameObject _obj)
	{
		CurPage--;
		ShowRankingList();
	}

	//翻下一页
	protected	void	OnclickNextFlip(GameObject _obj)
	{
		CurPage++;
		ShowRankingList();
	}

	//刷新数据接口
	public void	RefreshRank(List<RankingInfo> _list)
	{
		// Entries are copied into the panel's own list, so clearing or changing _list afterwards
		// does not alter the pages shown.
		curRankList.Clear();
		if (_list.Count > 0)
		{
			for (int i=0;i<_list.Count;i++)
			{
				curRankList.Add(_list[i]);
			}
		}
		CurPage = 1;
		RefreshRankThree(_list);
		ShowRankingList();
		RefreshMyRank();
	}
	/// <summary>
	/// 刷新前三名数据接口
	/// </summary>
	void	RefreshRankThree(List<RankingInfo>	_list)
	{
		for (int	i=0;i<rankThreeList.Count;i++)
		{
			if (rankThreeList[i] != null)
			{
				if (_list.Count > i)
				{
					// Slots past the list length get null so stale top-three entries are cleared.
					rankThreeList[i].RefreshThree(_list[i],0);
				}else{
					rankThreeList[i].RefreshThree(null, 0);
				}
			}
		}
	}

	protected void ShowRankingList()
	{
		curPageRankList.Clear();
		for (int i = 0; i < curRankList.Count; ++i)
		{
			// Keeps indices from (CurPage-1)*5 up to CurPage*5-1; page 2 takes indices 5 through
			// 9.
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

		if (null != view)
		{
			view.ResetPosition();
		}

		Refresh();
	}

	protected void Refresh()
	{
		// Keys are on-page slot numbers 0 to 4, so every created row is hidden before the current
		// page turns the used ones back on.
		for (int i = 0; i < uiItems.Count; ++i)
		{
			if (uiItems[i] != null)
				uiItems[i].gameObject.SetActive(false);
		}
		
		// The rank passed to each row starts at the page's first list index, e.g. 5 on page 2, and
		// rises by one per row.
		int trueRank = (CurPage - 1) * 5;
		
		for (int i = 0; i < curPageRankList.Count; ++i)
		{
			if (false == uiItems.ContainsKey(i))
			{
				RankingSingle rankingSingle = RankingSingle.CreateNewUnion(curPageRankList[i], trueRank, clanGrid.transform);

				uiItems.Add(i, rankingSingle);
			}
			else
			{
				uiItems[i].SetData(curPageRankList[i], trueRank);
				uiItems[i].gameObject.SetActive(true);
			}
			
			trueRank++;
		}
		
		if (null != clanGrid)
		{
			clanGrid.Reposition();
		}


		if (null != downNoData)
		{
			downNoData.SetActive(curPageRankList.Count == 0);
		}
	}


	//刷新自己排名信息
	void RefreshMyRank()
	{
			
			// A MyRanking of 0 is taken as not on the list.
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
			}else {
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
					myRankNum.text=string.Empty;
					myRankNum.text = "[b]"+GameCenter.rankingMng.MyRanking;
				}
			}

	}
}
