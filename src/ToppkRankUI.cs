/*
 * Shows the ladder ranking list in pages of 20 entries, up to five pages. Enabling takes the Toppk
 * list cached in the ranking manager, shows the first page and listens for OnRankUpdate; each drag
 * that ends at the scroll limit adds the next page. Pages add to the rows already shown, and
 * disabling resets to page 1.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 天梯的控制控件
/// 打开天梯界面的时候：会设置一个刷新时间间隔，定时刷新信息，并且获取排行榜数据；
/// </summary>
public class ToppkRankUI : MonoBehaviour {
	public UIGrid singleGird;
	public GameObject singlePrfab;
	public UIButton closeBtn;
	public UIScrollView scrollView;
	private List<GameObject> itemList = new List<GameObject>();
	/// <summary>
	/// 1-based page; page p shows list indices (p-1)*20 to p*20-1, so page 2 covers 20 to 39.
	/// </summary>
	private int curPage = 1;
	private List<RankingInfo> rankList=new List<RankingInfo>();
	// Use this for initialization
	void Awake () 
	{
		if(singlePrfab!=null)
		{
			itemList.Add(singlePrfab);
		}
	}

	void OnEnable()
	{
		if(scrollView!=null)
			scrollView.ResetPosition();
		if(closeBtn!=null)
		{
			UIEventListener.Get(closeBtn.gameObject).onClick = delegate(GameObject obj) {
				this.gameObject.SetActive(false);
			};
		}
		if(scrollView!=null)
		{
			scrollView.onDragFinished-=OnDragFinished;
			scrollView.onDragFinished+=OnDragFinished;
		}
		HideAllItem();
		// Null when the manager holds no Toppk ranking yet; CreateAndRefresh then does nothing
		// until an update arrives.
		rankList = GameCenter.rankingMng.newRankDic.ContainsKey(NewRankType.Toppk)?GameCenter.rankingMng.newRankDic[NewRankType.Toppk]:null;
		CreateAndRefresh(rankList);
		// Paired with the removal in OnDisable, so the handler is attached once per enabled
		// period.
		GameCenter.rankingMng.OnRankUpdate+=CreateAndRefresh;
	}

	void OnDisable()
	{
		curPage = 1;
		GameCenter.rankingMng.OnRankUpdate-=CreateAndRefresh;
	}

	void OnDragFinished()
	{
		Vector3 constrain = scrollView.panel.CalculateConstrainOffset(scrollView.bounds.min, scrollView.bounds.min);
		// A constrain offset with y at most 1 is treated as reaching the end of the list.
		if(constrain.y<=1.0f)
		{
			// Page 5 is the last, capping the list at 100 rows, the same figure as maxPerLine
			// below.
			if(curPage<5)
			{
				curPage++;
				CreateAndRefresh(rankList);
			}
			else
			{
				Debug.Log("已到达最大数据！！！");
			}

		}
	}

	private void HideAllItem()
	{
		for(int i = 0;i<itemList.Count;i++)
		{
			if(itemList[i]!=null)
				itemList[i].SetActive(false);
		}
	}
	public void CreateAndRefresh(List<RankingInfo> _list)
	{
		if(_list == null)
			return;
		// Stored so later page loads reuse the latest list.
		rankList = _list;
		if(singleGird!=null)
		{
			singleGird.maxPerLine  = 100;
		}
		for(int i = (curPage-1)*20;i<curPage*20;i++)
		{
			if(_list.Count>i)
			{
				GameObject _go = null;
				// Pool slot i matches list index i, with slot 0 being the prefab.
				if(itemList.Count<=i)
				{
					_go = GameObject.Instantiate(singlePrfab) as GameObject;
					_go.transform.parent = singleGird.transform;
					_go.transform.localPosition = Vector3.zero;
					_go.transform.localScale = Vector3.one;
					itemList.Add(_go);
				}
				else
				{
					_go = itemList[i];
				}
				if(_go!=null)
				{
					_go.SetActive(true);
					ToppkRankSingleUI ui = _go.GetComponent<ToppkRankSingleUI>();
					if(ui!=null)
					{
						ui.RefrshSingle(_list[i]);
					}
				}
			}
		}
		if(singleGird!=null)
		{
			singleGird.Reposition();
		}
	}

}
