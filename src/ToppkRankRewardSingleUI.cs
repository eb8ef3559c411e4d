/*
 * Fills one rank-reward row: the label gets the config description and the reward grid gets one
 * ItemUI per drop entry of the row's drop id, each shown as a preview EquipmentInfo. Entry objects
 * are pooled in itemList, with the scene prefab itself reused as the first entry and clones added
 * only when the drop list is longer than the pool.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ToppkRankRewardSingleUI : MonoBehaviour {
	public UILabel rankLabel;
	public UIGrid rewardGird;
	public GameObject singlePrefab;
	private List<GameObject> itemList = new List<GameObject>();
	// Use this for initialization
	void Awake () 
	{
		if(singlePrefab!=null)
		{
			singlePrefab.SetActive(false);
			itemList.Add(singlePrefab);
		}
	}

	public void Refresh(HighLadderRankRewardRef _data)
	{
		if(_data != null)
		{
			if(rankLabel!=null)
			{
				rankLabel.text = _data.des;
			}

			List<DropContentRef> _list = ConfigMng.Instance.GetDropItemListByDropId(_data.reward);
			if(rewardGird!=null)
			{
				// Set to the drop count so all rewards fit on one grid line.
				rewardGird.maxPerLine = _list.Count;
			}
			for(int i = 0;i<_list.Count;i++)
			{
				DropContentRef _drop = _list[i];
				if(_drop!=null)
				{
					GameObject _go = null;
					// Drop index i maps to pool slot i; slot 0 is the prefab, so a clone is made
					// only for indices past the pool.
					if(itemList.Count<=i)
					{
						_go = GameObject.Instantiate(singlePrefab) as GameObject;
						_go.transform.parent = rewardGird.transform;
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
			if(rewardGird!=null)
			{
				rewardGird.Reposition();
			}
		}
	}
}
