/*
 * Shows the daily-activity page of a tabbed window. On open it reads the current info from
 * GameCenter.treasureBookMng, sorts its activity list, hides every pooled row, and then lets
 * Update fill or create one row every 0.1 seconds until the list is done. The progress text, the
 * slider and the fixed reward slots come from the same info, and they are refreshed again each
 * time the manager raises GetCheckSucEvent. Clicking an activity's description or a reward box
 * arrives as a manager event and opens a detail popup, which the close buttons hide. OnDestroy
 * gives the item views spawned for the description popup back to the spawner.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ActivityEveryDaysSubWnd : SubWnd
{
    public UILabel activiyProcess;
    public UISlider slider;

    public UIGrid gride;

    public GameObject rewardObj;
    public ItemUIContainer rewardContainer;
    public GameObject closeReward;

    public GameObject desObj;
    public UILabel nameLabel;
    public UILabel timeLabel;
    public UILabel needLev;
    public UILabel desText;
    public UIGrid tkRewardGird;
    public GameObject closeDes;

    /// <summary>
    /// These are fixed reward slots. RefreshRewardUI pairs slot i with entry i of the info's reward
    /// data list, so that list needs at least as many entries as this array.
    /// </summary>
    public ActivityEveryDaysRewardUI[] rewardUI;
    public UIScrollView scroview;

    /// <summary>
    /// This is the position in the sorted activity list that Update handles next. RefreshUI resets
    /// it to 0, and Update stops once it reaches the list's count.
    /// </summary>
    protected int index = 0;
    /// <summary>
    /// Refresh sets this from the manager. isUpdate only becomes true after a non-null value is
    /// stored here, so Update can read it freely while building rows.
    /// </summary>
    protected ActivityEveryDaysInfo curinfo;
    /// <summary>
    /// These are row views kept across refreshes. RefreshUI hides them instead of destroying them,
    /// and Update shows and refills the rows it reaches.
    /// </summary>
    protected List<ActivityEveryDaysSingleUI> uiList = new List<ActivityEveryDaysSingleUI>();

    public UIButton ToActivity;

    /// <summary>
    /// These item views belong to the description popup. They are reused between clicks, more are
    /// spawned only when a product list is longer than any before it, and OnDestroy despawns them.
    /// </summary>
    private List<ItemUI> tkRewardList = new List<ItemUI>();

    void Awake()
    {
        UIEventListener.Get(closeReward).onClick = ClickCloseReward;
        UIEventListener.Get(closeDes).onClick = ClickCloseDes;
        if (ToActivity != null)
        {
            UIEventListener.Get(ToActivity.gameObject).onClick = (obj) =>
            {
                
            };
        }
    }

    /// <summary>
    /// Takes the manager's current info and rebuilds both the list and the reward bar. With no info
    /// it logs an error and leaves the page as it was.
    /// </summary>
    private void Refresh()
    {
        curinfo = GameCenter.treasureBookMng.CurActivityEveryDaysInfo;
        if (curinfo == null)
        {
            Debug.LogError("curinfo == null");
            return;
        }

        RefreshUI();
        RefreshRewardUI();
    }

    private void RefreshUI()
    {
        if (scroview != null)
        {
            // Scrolls back to the start before the rows are refilled, so the rebuilt list is
            // viewed from its top.
            scroview.ResetPosition();
        }

        // The list is sorted before index is reset, so Update walks it in its new order. The rows
        // are only filled later, one per tick.
        curinfo.SortActivityEveryDaysDataList();
        isUpdate = true;
        startTime = Time.time;
        index = 0;
        // Hides every existing row, so rows left over from an earlier, longer list do not stay
        // visible. Update turns back on each row it fills.
        for (int i = 0; i < uiList.Count; i++)
        {
            if (uiList[i] != null)
            {
                uiList[i].gameObject.SetActive(false);
            }
        }
       
    }

    /// <summary>
    /// isUpdate is true while the staggered row build runs. startTime holds the time at which the
    /// last list entry was handled.
    /// </summary>
    private bool isUpdate = false;
    private float startTime;
    /// <summary>
    /// Handles at most one list entry per 0.1 seconds. For example, 12 entries take about 12 ticks
    /// (1.2 s), and on the next tick index equals the count and isUpdate is cleared. Entries in
    /// state NotOpen get no row but still use up a tick.
    /// </summary>
    private void Update()
    {
        if (isUpdate && Time.time - startTime >= 0.1f)
        {
            startTime = Time.time;
            if (index < curinfo.ActivityEveryDaysDataList.Count)
            {
                // No pooled row exists at this position yet, so a new one is created under the
                // grid, filled and added to the pool.
                if (index >= uiList.Count)
                {
                    if (curinfo.ActivityEveryDaysDataList[index].CurState != ActivityEveryDaysData.State.NotOpen)
                    {
                        ActivityEveryDaysSingleUI newUi = ActivityEveryDaysSingleUI.CreatNew(gride.gameObject, index);
                        if (newUi != null)
                        {
                            newUi.gameObject.SetActive(true);
                            // Asks the grid to lay out its children again, because a row has just
                            // been added or shown.
                            gride.repositionNow = true;
                            newUi.Init(curinfo.ActivityEveryDaysDataList[index]);
                            uiList.Add(newUi);
                        }
                    }
                    // index moves on whether or not a row was made, so a NotOpen entry or a null
                    // result from CreatNew cannot stall the loop.
                    index++;
                }
                else
                {
                    // A pooled row already exists at this position. It is shown and refilled with
                    // this entry's data.
                    if (curinfo.ActivityEveryDaysDataList[index].CurState != ActivityEveryDaysData.State.NotOpen)
                    {
                        ActivityEveryDaysSingleUI singleUi = uiList[index];
                        if (singleUi != null)
                        {
                            singleUi.gameObject.SetActive(true);
                            gride.repositionNow = true;
                            singleUi.Init(curinfo.ActivityEveryDaysDataList[index]);
                        }
                    }
                    index++;
                }
            }
            else
            {
                // Every entry has been handled, so the build stops until the next RefreshUI.
                isUpdate = false;
            }
        }
    }

    /// <summary>
    /// Besides Refresh, this handler also runs through GetCheckSucEvent, so the null check guards
    /// calls from the event as well.
    /// </summary>
    private void RefreshRewardUI()
    {
        if (curinfo == null)
        {
            Debug.LogError("curinfo == null");
            return;
        }
        List<ActivityEveryDaysRewardData> modelList = curinfo.ActivityEveryDaysRewardDataList;

        if (activiyProcess != null)
        {
            activiyProcess.text = curinfo.CurActivityProcessText;
        }
        if (slider != null)
        {
            slider.value = curinfo.CurActivityProcessRate;
        }

        // A null slot is skipped, but the reward entry at the same position is still needed.
        for (int i = 0; i < rewardUI.Length; i++)
        {
            if (rewardUI[i] != null)
            {
                rewardUI[i].Refresh(modelList[i]);
            }
        }
    }

    /// <summary>
    /// Every open rereads the manager's info, so the page never shows data left from an earlier
    /// opening.
    /// </summary>
    protected override void OnOpen()
    {
        base.OnOpen();
        Refresh();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    /// <summary>
    /// Each += is paired with a -= of the same handler. Calling with false after true therefore
    /// leaves none of the three subscriptions behind.
    /// </summary>
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.treasureBookMng.GetCheckSucEvent += RefreshRewardUI;
            GameCenter.treasureBookMng.ClickDesEvent += ClickDes;
            GameCenter.treasureBookMng.ClickRewardBoxEvent += ClickReward;
        }
        else
        {
            GameCenter.treasureBookMng.GetCheckSucEvent -= RefreshRewardUI;
            GameCenter.treasureBookMng.ClickDesEvent -= ClickDes;
            GameCenter.treasureBookMng.ClickRewardBoxEvent -= ClickReward;
        }
    }

    /// <summary>
    /// Fills the description popup from the clicked activity and lists its products. Item views are
    /// reused from tkRewardList, and new ones are spawned only past its current length.
    /// </summary>
    protected void ClickDes(ActivityEveryDaysData _data)
    {
        if (_data == null)
        {
            Debug.LogError("_data==null");
            return;
        }
        if (desObj != null)
        {
            desObj.SetActive(true);
        }
        if (nameLabel != null)
        {
            nameLabel.text = _data.Name;
        }
        if (timeLabel != null)
        {
            timeLabel.text = _data.DuringTime;
        }
        if (needLev != null)
        {
            needLev.text = _data.OpenLv.ToString();
        }
        if (desText != null)
        {
            desText.text = _data.Des;
        }

        // Hides every item first. For example, if 5 items are pooled and the new list has 3, items
        // 3 and 4 stay hidden while 0 to 2 are refilled.
        for (int i = 0; i < tkRewardList.Count; i++)
        {
            if (tkRewardList[i] != null)
            {
                tkRewardList[i].gameObject.SetActive(false);
            }
        }
        for (int i = 0; i < _data.ProductList.Count; ++i)
        {
            if (tkRewardList.Count <= i)
            {
                // A new view is spawned under the reward grid. Its count label is hidden, as on
                // the reused views below.
                ItemUI item = GameCenter.spawner.SpawnItemUI(tkRewardGird.transform, Vector3.zero, Vector3.one, true);
                item.FillInfo(_data.ProductList[i]);
                item.itemCount.gameObject.SetActive(false);
                tkRewardList.Add(item);
            }
            else
            {
                tkRewardList[i].FillInfo(_data.ProductList[i]);
                tkRewardList[i].itemCount.gameObject.SetActive(false);
                tkRewardList[i].gameObject.SetActive(true);
            }
          
        }

        // The grid is repositioned once, after all items have been shown, hidden or added.
        if (tkRewardGird != null)
        {
            tkRewardGird.Reposition();
        }
    }

    protected void ClickCloseDes(GameObject _obj)
    {
        if (desObj != null)
        {
            desObj.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the reward popup with every item in the clicked box's reward list. A null box only
    /// logs an error.
    /// </summary>
    protected void ClickReward(ActivityEveryDaysRewardData _data)
    {
        if (_data == null)
        {
            Debug.LogError("_data==null");
            return;
        }
        if (rewardObj != null)
        {
            rewardObj.SetActive(true);
        }
        if (rewardContainer != null)
        {
            rewardContainer.RefreshItems(_data.RewardList, _data.RewardList.Count, _data.RewardList.Count);
        }
    }

    protected void ClickCloseReward(GameObject _obj)
    {
        if (rewardObj != null)
        {
            rewardObj.SetActive(false);
        }
    }

    /// <summary>
    /// Returns each spawned popup item to the spawner and empties the list, so none of them stay
    /// referenced after the window is gone.
    /// </summary>
    void OnDestroy()
    {
        for (int i = 0; i < tkRewardList.Count; i++)
        {
            GameCenter.spawner.DespawnItemUI(tkRewardList[i]);
        }
        tkRewardList.Clear();
    }

}
