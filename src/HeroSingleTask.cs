/*
 * Shows one expedition task card in one of two layouts: a not-yet-started task with its required
 * time, or a running task with a countdown and a claim button. Both layouts list the task's reward
 * items. SetData caches spawned ItemUI objects by slot key, so later calls refill them instead of
 * spawning more. CreateNew builds the card from its prefab, and OnDestroy returns every cached
 * item to the spawner. Clicking the card hands the task to the callback only when the task is not
 * running; the claim button asks the expedition manager for the reward.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class HeroSingleTask : MonoBehaviour
{
    public UILabel nameLab;
    public UILabel levelLab;
    public UIGrid rewardFather;
    public UIGrid extraFather;
    public GameObject taskObj;
    public GameObject extraObj;
    public GameObject noExtraObj;
    public UISprite extraNeedHero;
    public UILabel needTimeLab;
    public GameObject DoingTaskObj;
    public UITimer leftTimer;
    public UIButton getBtn;
    public UISlider starSlider;
    public UIButton thisObjBtn;
    protected EquipmentInfo rewardEq;
    /// <summary>
    /// Slot keys are 0 to Count-1 for regular rewards and -1 for the bonus reward. Entries stay
    /// across SetData calls until OnDestroy clears them.
    /// </summary>
    protected Dictionary<int, ItemUI> allItems = new Dictionary<int, ItemUI>();
    public void SetData(HeroExpeditionInfo _heroInfo, bool _isDoingTask, Action<HeroExpeditionInfo> _callback)
    {
        if (_heroInfo != null)
        {
            if (_isDoingTask)//执行在任务中的任务
            {
                if (DoingTaskObj != null)
                {
                    DoingTaskObj.SetActive(true);
                }
                if (taskObj != null)
                {
                    taskObj.SetActive(false);
                }
                // A nonzero remaining time shows the countdown and hides the claim button until
                // the timer fires. Zero shows the claim button at once.
                if (_heroInfo.TaskLeftTime != 0)
                {
                    if (getBtn != null)
                    {
                        getBtn.gameObject.SetActive(false);
                    }
                    if (leftTimer != null)
                    {
                        leftTimer.gameObject.SetActive(true);
                        leftTimer.timeShowMode = UITimer.TimeShowMode.ChineseForHour;
                        // The timer gets an end point on the realtimeSinceStartup clock. With 120
                        // seconds left at 1000.7 seconds since startup, the fraction is dropped
                        // and it counts toward 1120.
                        leftTimer.StartTimer(_heroInfo.TaskLeftTime + (int)Time.realtimeSinceStartup);
                        // When the countdown ends, the card swaps the timer for the claim button
                        // without another SetData call.
                        leftTimer.onTimeOut = (GameObject x) =>
                        {
                            if (getBtn != null)
                            {
                                getBtn.gameObject.SetActive(true);
                            }
                            leftTimer.gameObject.SetActive(false);
                        };
                    }
                }
                else
                {
                    if (getBtn != null)
                    {
                        getBtn.gameObject.SetActive(true);
                    }
                    if (leftTimer != null)
                    {
                        leftTimer.gameObject.SetActive(false);
                    }
                }
            }
            else//执行未开始的任务
            {
                if (DoingTaskObj != null)
                {
                    DoingTaskObj.SetActive(false);
                }
                if (taskObj != null)
                {
                    taskObj.SetActive(true);
                }
                if (needTimeLab != null)
                {
                    // Converts the required time to hours, so 7200 shows as 2.
                    needTimeLab.text = "[b]" + _heroInfo.TaskNeedTime / 3600;
                }
            }
            if (nameLab != null)
            {
                nameLab.text = "[b]" + _heroInfo.TaskName + "(" + _heroInfo.NeedHeroNum + ")";
            }
            if (levelLab != null)
            {
                levelLab.text = "[b]" + _heroInfo.TaskLevel;
            }
            if (starSlider != null)
            {
                // Maps the star count onto a six-star scale, so 3 stars gives 0.5.
                starSlider.value = (_heroInfo.TaskStar) / 6f;
            }
            if (extraNeedHero != null)
            {
                // An empty head icon means the task has no extra-hero condition, so the
                // placeholder shows and the bonus reward is not refreshed.
                if (_heroInfo.ExHeroHeadIcon == string.Empty)
                {
                    extraObj.gameObject.SetActive(false);
                    noExtraObj.gameObject.SetActive(true);
                }
                else
                {
                    extraObj.gameObject.SetActive(true);
                    noExtraObj.gameObject.SetActive(false);
                    extraNeedHero.spriteName = _heroInfo.ExHeroHeadIcon;
                    if (extraFather != null)
                    {
                        // Uses the constructor without a count, unlike the regular rewards below.
                        rewardEq = new EquipmentInfo(_heroInfo.extraRewardID, EquipmentBelongTo.PREVIEW);
                        // The bonus reward goes in the slot keyed -1,
                        // so it never collides with keys 0 to Count-1.
                        if (!allItems.ContainsKey(-1))
                        {
                            ItemUI _item = GameCenter.spawner.SpawnItemUI(extraFather.transform, Vector3.zero, Vector3.one, true);
                            _item.FillInfo(rewardEq);
                            allItems[-1] = _item;
                        }
                        else
                        {
                            allItems[-1].FillInfo(rewardEq);
                        }
                    }
                }
            }
            if (rewardFather != null)
            {
                // Item UIs are cached by slot key and refilled in place when they already exist.
                // If a later task has fewer rewards, the extra cached items are hidden.
                for (int i = 0; i < _heroInfo.RewardList.Count; i++)
                {
                    int _rewardID = _heroInfo.RewardList[i].itemId;
                    int _rewardNum = _heroInfo.RewardList[i].itemNum;
                    rewardEq = new EquipmentInfo(_rewardID, _rewardNum, EquipmentBelongTo.PREVIEW);
                    if (!allItems.ContainsKey(i))
                    {
                        ItemUI _item = GameCenter.spawner.SpawnItemUI(rewardFather.transform, Vector3.zero, Vector3.one, true);
                        _item.FillInfo(rewardEq);
                        allItems[i] = _item;
                    }
                    else
                    {
                        allItems[i].FillInfo(rewardEq);
                        allItems[i].gameObject.SetActive(true);
                    }
                }
                // With 2 rewards, slots 2 and 3 cached from an earlier 4-reward task are hidden.
                // The bonus slot -1 always passes this check and keeps the state set above.
                foreach (KeyValuePair<int, ItemUI> _pair in allItems)
                {
                    if (_pair.Key >= _heroInfo.RewardList.Count)
                    {
                        _pair.Value.gameObject.SetActive(false);
                    }
                }
            }
            // Each call replaces both handlers, so they capture only the latest task and running
            // flag.
            UIEventListener.Get(thisObjBtn.gameObject).onClick = (GameObject x) =>
            {
                if (_isDoingTask == false)
                {
                    if (_callback != null)
                    {
                        _callback(_heroInfo);
                    }
                }
            };
            UIEventListener.Get(getBtn.gameObject).onClick = (GameObject x) =>
            {
                // Sends only the task's server instance ID. The card's own display is left
                // unchanged here.
                GameCenter.heroExpeditionMng.C2S_AskGetReward(_heroInfo.ServerInstanceID);
            };
        }
    }

	/// <summary>
	/// Loads the card prefab from GUI resources and places it under the parent at the local origin
	/// with unit scale. It adds HeroSingleTask when the prefab lacks it.
	/// </summary>
	public static HeroSingleTask CreateNew(Transform _parent)
	{
		GameObject _new = null;
		UnityEngine.Object _obj = exResources.GetResource(ResourceType.GUI, "Hero_expedition/Single_expedition_p11");
		_new = UnityEngine.Object.Instantiate(_obj) as GameObject;
		_new.transform.parent = _parent;
		_new.SetActive(true);
		_new.transform.localPosition = Vector3.zero;
		_new.transform.localScale = Vector3.one;
		_obj = null;
		HeroSingleTask _heroSingleTask = _new.GetComponent < HeroSingleTask>();
		if (_heroSingleTask == null)
		{
			_heroSingleTask = _new.AddComponent < HeroSingleTask>();
		}

		return _heroSingleTask;
	}
    void OnDestroy()
    {
        // Hands every cached item, bonus slot included, back to the spawner, then empties the
        // cache.
        var _enumerator = allItems.GetEnumerator();
        while (_enumerator.MoveNext())
        {
            GameCenter.spawner.DespawnItemUI(_enumerator.Current.Value);
        }
        _enumerator.Dispose();
        allItems.Clear();
    }
}
