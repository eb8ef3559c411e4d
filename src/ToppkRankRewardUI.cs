/*
 * Shows the rank-reward table and the player's rank with a countdown. The table is read from
 * config once in Awake; each enable hides the pooled rows, clones rows for missing positions and
 * refreshes every pooled row with the entry whose key is its 1-based position. The rank label and
 * timer change only when the manager raises OnToppkScoreUpdate.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 控制天梯排行榜内部信息的更新，包括单个的刷新
/// </summary>
public class ToppkRankRewardUI : MonoBehaviour {
	public UILabel myRank;//天梯排名
	public UITimer timer;//更新下载排名计时器
	public UIButton closeBtn;
	public GameObject prefabGo;//天梯单个信息预设
	public UIScrollView scorll;//滚动试图
	public UIGrid gird;
	private List<GameObject> itemList = new List<GameObject>();
	/// <summary>
	/// Rank-reward config keyed by 1-based position, loaded once in Awake.
	/// </summary>
	private FDictionary rankRewardDic = new FDictionary();
	// Use this for initialization
	void Awake () 
	{
		if(prefabGo!=null)
		{
			itemList.Clear();
			itemList.Add(prefabGo);
		}
		rankRewardDic = ConfigMng.Instance.GetToppkRankRewardRefTable();
	}

	void OnEnable()
	{
		if(scorll!=null)
			scorll.ResetPosition();
		if(closeBtn!=null)
		{
			UIEventListener.Get(closeBtn.gameObject).onClick = delegate(GameObject obj) {
				this.gameObject.SetActive(false);
			};
		}
		HideAllItem();
		CreateAndRefresh();
		// Removing before adding keeps repeated enables from stacking the handler.
		GameCenter.toppkMng.OnToppkScoreUpdate-=RefreshTime;
		GameCenter.toppkMng.OnToppkScoreUpdate+=RefreshTime;
	}

	private void HideAllItem()
	{
		for(int i = 0;i<itemList.Count;i++)
		{
			if(itemList[i]!=null)
				itemList[i].SetActive(false);
		}
	}
		
	void RefreshTime()
	{
		if(GameCenter.toppkMng.toppkData!=null)
		{
			if(myRank!=null)
				myRank.text = GameCenter.toppkMng.toppkData.MyRank.ToString();
			if(timer!=null)
				timer.StartIntervalTimer(GameCenter.toppkMng.toppkData.RewardTime);
		}
	}

	public void CreateAndRefresh()
	{
		if(gird!=null)
		{
			gird.maxPerLine = rankRewardDic.Count;
		}
		for(int i =0 ;i<rankRewardDic.Count;i++)
		{
			// Pool slot i shows key i+1; a clone is added only when the pool is short and key i+1
			// exists, and slot 0 is the prefab itself.
			if(itemList.Count<=i)
			{
				HighLadderRankRewardRef refer = null;
				if(rankRewardDic.ContainsKey((i+1)))
				{
					refer = rankRewardDic[(i+1)] as HighLadderRankRewardRef;
				}
				if(refer!=null)
				{
					GameObject go = GameObject.Instantiate(prefabGo) as GameObject;
					go.transform.parent = gird.transform;
					go.transform.localPosition = Vector3.zero;
					go.transform.localScale = Vector3.one;
					itemList.Add(go);
				}
			}
		}
		if(gird!=null)
		{
			gird.Reposition();
		}

		// Every pooled row is activated and given key j+1; a row with no matching key gets null,
		// which its Refresh ignores, leaving its earlier content.
		for(int j = 0;j<itemList.Count;j++)
		{
			if(itemList[j]!=null)
			{
				itemList[j].SetActive(true);
				ToppkRankRewardSingleUI ui = itemList[j].GetComponent<ToppkRankRewardSingleUI>();
				HighLadderRankRewardRef data = null;
				if(rankRewardDic.ContainsKey((j+1)))
				{
					data = rankRewardDic[(j+1)] as HighLadderRankRewardRef;
				}

				if(ui!=null)
				{
					ui.Refresh(data);
				}
			}
		}
	}
}
