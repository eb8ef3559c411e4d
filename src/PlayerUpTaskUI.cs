/*
 * One breakthrough counter row, with two fill modes. SetPlayerUpTaskInfo serves the sub-window: it
 * shows title, description, a progress bar and "cur/total", reports completion to a callback, and
 * makes the row jump to the counter's system on click. SetChangePropUIInfo serves the popup: rows
 * 0–2 show "(cur/total)" for their own counter, while higher rows summarize every counter from
 * their index to the end. Progress comes from mainPlayerMng.curPlayerUpTaskDataDic keyed by
 * counterID, and a missing key counts as 0.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// PlayerUpTaskUI.cs
/// 角色突破任务条UI
/// </summary>
public class PlayerUpTaskUI : MonoBehaviour {

		/// <summary>
		/// 角色突破任务条标题
		/// </summary>
	public UILabel titleLabel;

		/// <summary>
		/// 角色突破任务条描述
		/// </summary>
	public UILabel desLabel;

		/// <summary>
		/// 角色突破任务进度条
		/// </summary>
	public UISlider slider;

		/// <summary>
		/// 角色突破任务进度数字
		/// </summary>
	public UILabel sliderNum;

		/// <summary>
		/// 未完成状态
		/// </summary>
	public GameObject unFinishGo;

		/// <summary>
		/// 完成状态
		/// </summary>
	public GameObject finishGo;

		/// <summary>
		/// 设置突破条信息
		/// </summary>
	public void SetPlayerUpTaskInfo( PlayerUpRef _data,int _index,Action<bool> _callback )
	{
		if( null != _data )
		{
			// Title, description and counter lists are each bounds-checked separately, since they
			// can differ in length.
			if( null != titleLabel && _data.wordsTitle.Count > _index )
			{
				titleLabel.text = _data.wordsTitle[_index];
			}

			if( null != desLabel && _data.wordsDse.Count > _index )
			{
				desLabel.text = _data.wordsDse[_index];
			}

			if( _data.counterList.Count > _index )
			{
				CounterType ct = _data.counterList[_index];
				
				int totalNum = ct.countreNum;
				
				int curNum = 0;
				
				Dictionary<int,int> counterData = GameCenter.mainPlayerMng.curPlayerUpTaskDataDic;
				
				if(counterData.ContainsKey(ct.counterID))
				{
					curNum = counterData[ct.counterID];
				}

				// Progress above the requirement is clamped, so 7 of 5 shows as 5/5 with a full
				// bar.
				curNum = curNum >= totalNum ? totalNum:curNum;

				if( null != slider )
				{
					slider.value = (float)curNum/(float)totalNum;
				}

				if(null != sliderNum)
				{
					sliderNum.text = curNum + "/" + totalNum;
				}

				if(null != unFinishGo)
				{
					unFinishGo.SetActive(curNum < totalNum);
				}

				if(null != finishGo)
				{
					finishGo.SetActive(curNum >= totalNum);
				}

				if(null != _callback)
				{
					// The callback receives true only when the counter has reached its
					// requirement.
					_callback(curNum >= totalNum);
				}

				// The click handler is assigned with =, replacing any handler from an earlier
				// fill. It is only assigned when both sysID and sysTab have an entry for this
				// index.
				if(_data.sysID.Count > _index && _data.sysTab.Count > _index)
				{
					UIEventListener.Get(gameObject).onClick = delegate(GameObject obj) {

						GameCenter.sevenTargetMng.ActionToUI((FunctionType)_data.sysID[_index],_data.sysTab[_index]);

					};
				}

			}


		}


	}

	/// <summary>
	/// 刷新突破属性条
	/// </summary>
	public void SetChangePropUIInfo( PlayerUpRef _data, int _index )
	{
		if( null != _data) 
		{
			Dictionary<int,int> counterData = GameCenter.mainPlayerMng.curPlayerUpTaskDataDic;

			// Indices 0, 1 and 2 show their own counter; index 3 and above take the aggregate
			// branch.
			if(_index <= 2)
			{
				bool isFinish = false;

				if( _data.counterList.Count > _index )
				{
					CounterType ct = _data.counterList[_index];

					int totalNum = ct.countreNum;

					int curNum = 0;

					if(counterData.ContainsKey(ct.counterID))
					{
						curNum = counterData[ct.counterID];
					}

					// Finished is judged on the raw count; clamping afterwards only affects the
					// displayed number.
					isFinish = curNum >= totalNum;

					curNum = curNum >= totalNum ? totalNum:curNum;

					if(null != sliderNum)
					{
						sliderNum.text = "(" + curNum + "/" + totalNum + ")";

						sliderNum.color = isFinish ? Color.green : Color.white;
					}

					if(null != finishGo)
					{
						finishGo.SetActive(isFinish);
					}

				}

				if( null != titleLabel && _data.wordsTitle.Count > _index )
				{
					titleLabel.text = _data.wordsTitle[_index];
					titleLabel.color = isFinish ? Color.green : Color.white;
				}
			}
			else
			{
				int finishCount = 0;

				// Aggregate over counters _index..end. With 5 counters and _index 3, totalCount is
				// 2; if only counter 3 has reached its requirement, the row shows "(1/2)" in
				// white. The title text is not set in this branch, only its colour.
				int totalCount = _data.counterList.Count - _index;

				for (int i = _index; i < _data.counterList.Count; i++)
				{
					CounterType ct = _data.counterList[i];

					if(counterData.ContainsKey(ct.counterID))
					{
						if(counterData[ct.counterID] >= ct.countreNum)
						{
							finishCount ++;
						}
					}

				}
			
				if(null != sliderNum)
				{
					sliderNum.text = "(" + finishCount + "/" + totalCount + ")";
					
					sliderNum.color = finishCount >= totalCount ? Color.green : Color.white;
				}

				if(null != finishGo)
				{
					finishGo.SetActive(finishCount >= totalCount);
				}

				if( null != titleLabel)
				{
					titleLabel.color = finishCount >= totalCount ? Color.green : Color.white;
				}
			}
		}
	}



}
