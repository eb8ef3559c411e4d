/*
 * Shows one score-reward row: its threshold text, its reward items and a claim button.
 * Refresh(data) stores the row config, sets the button state from the manager's claim status and
 * best score, then fills the item grid from the reward's drop list. While enabled the row listens
 * for OnToppkRewardUpdate, so a claim reply re-runs the button-state refresh; clicking the button
 * sends a claim request for the stored reward id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 单个天梯奖励单个UI，控制一个按钮
/// </summary>
public class ToppkScoreRewardSingleUI : MonoBehaviour {
	public UILabel scoreLabel;
	public UIGrid itemGird;
	public GameObject itemPrefab;
	public UIButton getRewardBtn;
	public UISprite spGet;
	/// <summary>
	/// Config of the row last passed to Refresh(data); the button handler and the no-argument
	/// Refresh read it.
	/// </summary>
	private HighLadderRewardRef curClickData;

	private List<GameObject> itemList = new List<GameObject>();
	// Use this for initialization
	void Awake () 
	{
		if(itemPrefab!=null)
		{
			itemPrefab.SetActive(false);
			itemList.Add(itemPrefab);
		}

	}
	void OnEnable()
	{
		// Removed again in OnDisable, so each enabled period adds one handler.
		GameCenter.toppkMng.OnToppkRewardUpdate+=Refresh;
		if(getRewardBtn!=null)
		{
			UIEventListener.Get(getRewardBtn.gameObject).onClick = delegate(GameObject a) 
			{
				GameCenter.toppkMng.C2S_GetToppkReward(curClickData.id);
			};
		}
	}

	void OnDisable()
	{
		GameCenter.toppkMng.OnToppkRewardUpdate-=Refresh;
	}
		
	void Refresh()
	{
		if(curClickData!=null)
		{
			// Status 0 shows the claim button and 1 shows the claimed sprite; any other value
			// hides both, and an id missing from rewardDic leaves them as they were.
			if(GameCenter.toppkMng.rewardDic.ContainsKey(curClickData.id))
			{
				if(getRewardBtn!=null)
				{
					getRewardBtn.gameObject.SetActive(GameCenter.toppkMng.rewardDic[curClickData.id]==0);
				}
				if(spGet!=null)
				{
					spGet.gameObject.SetActive(GameCenter.toppkMng.rewardDic[curClickData.id]==1);
				}
			}
			//灰色判定
			//按钮灰色
			UISpriteEx sp = getRewardBtn.GetComponentInChildren<UISpriteEx>();
			if(sp!=null && GameCenter.toppkMng.toppkData != null)
			{

				// Unlocked when the row's fragments value is at most the best score: with
				// fragments 1000 and MaxScore 1200 the sprite is normal, with MaxScore 900 it is
				// gray.
				if(curClickData.fragments<=GameCenter.toppkMng.toppkData.MaxScore)
				{
					sp.CurMaterialType = UISpriteEx.MaterialType.normal;
				}
				else
				{
					sp.CurMaterialType = UISpriteEx.MaterialType.Gray;
				}
			}
			if(getRewardBtn!=null)
			{
				BoxCollider bx = getRewardBtn.GetComponent<BoxCollider>();
				if(bx!=null)
				{
					// The collider is turned off to block clicks whenever the threshold is not
					// reached or no ladder data is held.
					bx.enabled = GameCenter.toppkMng.toppkData != null && curClickData.fragments <=GameCenter.toppkMng.toppkData.MaxScore;
				}
			}
		}
	}

	public void Refresh(HighLadderRewardRef _data)
	{
		if(_data!=null)
		{
			
			curClickData = _data;
			Refresh();
			//积分节点
			if(scoreLabel!=null)
			{
				scoreLabel.text = _data.des;
			}

			//奖励道具
			List<DropContentRef> _list = ConfigMng.Instance.GetDropItemListByDropId(_data.reward);
			if(itemGird!=null)
			{
				// Set to the drop count so all reward items fit on one grid line; pool slot i
				// holds drop i, slot 0 being the prefab.
				itemGird.maxPerLine = _list.Count;
			}
			for(int i = 0;i<_list.Count;i++)
			{
				DropContentRef _drop = _list[i];
				if(_drop!=null)
				{
					GameObject _go = null;
					if(itemList.Count<=i)
					{
						_go = GameObject.Instantiate(itemPrefab) as GameObject;
						_go.transform.parent = itemGird.transform;
						_go.transform.localPosition = Vector3.zero;
						_go.transform.localScale = Vector3.one;
						itemList.Add(_go);
					}
					else
					{
						_go = itemList[i];
					}
					if(_go != null)
					{
						_go.SetActive(true);
						ItemUI _ui = _go.GetComponent<ItemUI>();
						if(_ui!=null)
						{
							EquipmentInfo _info = new EquipmentInfo(_drop.rewardItemId,_drop.rewardNum,EquipmentBelongTo.PREVIEW);
							if(_info!=null)
							{
								_ui.FillInfo(_info);
							}
						}
					}
				}
			}
			if(itemGird!=null)
			{
				itemGird.Reposition();
			}
		}
	}
}
