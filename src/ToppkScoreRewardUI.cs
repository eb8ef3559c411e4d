/*
 * Shows the score-reward window: the player's score tier label and one ToppkScoreRewardSingleUI
 * per score-reward config entry. The table is loaded once in Awake; each enable hides the pooled
 * rows, clones rows for config keys beyond the pool, and passes every row the entry whose key is
 * its 1-based position.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 天梯积分奖励窗口UI，控制容器显示积分奖励
/// </summary>
public class ToppkScoreRewardUI : MonoBehaviour {
	public UILabel myScoreLabel;
	public UIButton closeBtn;
	public GameObject prefabGo;
	public UIGrid itemGird;
	public UIScrollView scrollView;
	private List<GameObject> itemList = new List<GameObject>();
	private FDictionary scoreDic = new FDictionary();
	// Use this for initialization
	void Awake () 
	{
		if(prefabGo!=null)
		{
			itemList.Clear();
			itemList.Add(prefabGo);
		}
		// Score-reward config loaded with argument 1, keyed by 1-based position.
		scoreDic = ConfigMng.Instance.GetToppkScoreRewardRefTable(1);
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
		HideAllItem();
		CreateAndRefresh();
	}

	private void HideAllItem()
	{
		for(int i = 0;i<itemList.Count;i++)
		{
			if(itemList[i]!=null)
				itemList[i].SetActive(false);
		}
	}
		
	public void CreateAndRefresh()
	{
		if(GameCenter.toppkMng.toppkData!=null)
		{
			TopsscoreRef _maxRef = ConfigMng.Instance.GetmaxToppkRef();
			if(_maxRef == null)
				_maxRef = ConfigMng.Instance.GetToppkRef(950);
			// Scores above the top configured sscore use the top tier, otherwise the tier keyed by
			// MyScore; a missing tier leaves the label unchanged.
			TopsscoreRef _ref = GameCenter.toppkMng.toppkData.MyScore > _maxRef.sscore?_maxRef:ConfigMng.Instance.GetToppkRef(GameCenter.toppkMng.toppkData.MyScore);
			if(_ref!=null && myScoreLabel!=null)
			{
				myScoreLabel.text = _ref.label;
			}
		}
		if(itemGird!=null)
		{
			itemGird.maxPerLine = scoreDic.Count;
		}
		for(int i =0 ;i<scoreDic.Count;i++)
		{
			// A clone is added only when slot i is beyond the pool and key i+1 exists; slot 0 is
			// the prefab itself.
			if(itemList.Count<=i)
			{
				HighLadderRewardRef refer = null;
				if(scoreDic.ContainsKey((i+1)))
				{
					refer = scoreDic[(i+1)] as HighLadderRewardRef;
				}
				if(refer!=null)
				{
					GameObject go = GameObject.Instantiate(prefabGo) as GameObject;
					go.transform.parent = itemGird.transform;
					go.transform.localPosition = Vector3.zero;
					go.transform.localScale = Vector3.one;
					itemList.Add(go);
				}
			}
		}

		for(int j = 0;j<itemList.Count;j++)
		{
			if(itemList[j]!=null)
			{
				itemList[j].SetActive(true);
				ToppkScoreRewardSingleUI ui = itemList[j].GetComponent<ToppkScoreRewardSingleUI>();
				if(ui!=null)
				{
					HighLadderRewardRef data = null;
					if(scoreDic.ContainsKey((j+1)))
					{
						data = scoreDic[(j+1)] as HighLadderRewardRef;
					}
					// A null entry is ignored by Refresh(data), so such a row keeps its earlier
					// content.
					ui.Refresh(data);
				}
			}
		}
		if(itemGird!=null)
		{
			itemGird.Reposition();
		}
	}
}
