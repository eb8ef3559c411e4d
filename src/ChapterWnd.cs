/*
 * Chapter detail window for the chapter in chapterMng.curChapterId, showing its name, description,
 * task conditions with progress and a reward preview. It offers either a claim button or a
 * go-to-task button. It redraws on open and, while bound through HandEvent, on every
 * OnUpdateChapter event, so a claim sent by OnClickGetReward appears once the manager raises that
 * event. If the chapter has no config record, the whole UI is switched away instead.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChapterWnd : GUIBase
{
    public UIButton closeBtn;
    public UILabel chapName;
    public UILabel chapDes;

    public UILabel taskName;
    /// <summary>
    /// taskSp, taskConditonLabel and taskConditionNum are parallel arrays indexed by task row. The
    /// redraw loop runs over taskConditonLabel's length, so the other two must be at least as long.
    /// </summary>
    public UISprite[] taskSp;
    public UILabel[] taskConditonLabel;
    public UILabel[] taskConditionNum;
    public ItemUI rewardItem;
    public UIButton getRewardBtn;
    public UIButton goToDoTaskBtn;
    public UISpriteEx spEx;

    /// <summary>
    /// Config record of the chapter currently drawn; reloaded on each refresh.
    /// </summary>
    private ChapterRef curChooseChapterData;

    private void Awake()
    {
        mutualExclusion = true;
        layer = GUIZLayer.NORMALWINDOW;
        if (null != closeBtn)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = (GameObject go) => 
            {
                // Closing switches to no UI at all rather than hiding only this window.
                GameCenter.uIMng.SwitchToUI(GUIType.NONE, GUIType.NONE);
            };
        }
        if (getRewardBtn != null)
        {
            UIEventListener.Get(getRewardBtn.gameObject).onClick = OnClickGetReward;
        }

        if (goToDoTaskBtn != null)
        {
            UIEventListener.Get(goToDoTaskBtn.gameObject).onClick = OnCllickDoTask;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        RefreshCurChooseChapterData();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.chapterMng.OnUpdateChapter += RefreshCurChooseChapterData;
        }
        else
        {
            GameCenter.chapterMng.OnUpdateChapter -= RefreshCurChooseChapterData;
        }
    }

    void OnClickGetReward(GameObject _go)
    {
        // Claims the reward of the manager's current chapter, which is the same chapter the window
        // shows.
        GameCenter.chapterMng.C2S_GetChapterReward(GameCenter.chapterMng.curChapterId);
    }

    void OnCllickDoTask(GameObject _go)
    {
        TaskInfo curTaskInfo = GameCenter.taskMng.GetMailTaskInfo();
        if (curTaskInfo != null)
        {
            // For an unfinished task, a parallel-trigger record keyed by task ID, step and state
            // may name a parallel scene. A transfer is requested only when that scene's record
            // exists and the player is not already in it.
            if (curTaskInfo.TaskState != TaskStateType.Finished)
            {
                ParallelTriggerRef paraTigger = ConfigMng.Instance.GetParallelTrigerRef(curTaskInfo.ID, curTaskInfo.Step, (int)curTaskInfo.TaskState);
                if (paraTigger != null)
                {
                    ParallelRef limboRef = ConfigMng.Instance.GetLimboRef(paraTigger.parallel);
                    if (limboRef != null && GameCenter.curGameStage.SceneID != limboRef.parallel)
                    {
                        GameCenter.limboMng.C2S_ApplyTransLimbo(paraTigger.parallel);
                    }
                }
            }
            // Path-finding starts and the window closes whether or not a transfer was requested; a
            // null task info leaves the window open.
            PathFindUtility.TraceToActionWithoutWndAction(curTaskInfo);
            GameCenter.uIMng.HideGUI(GUIType.CHAPTER);
        }
    }

    void RefreshCurChooseChapterData()
    {
        curChooseChapterData = ConfigMng.Instance.GetChapterRefForId(GameCenter.chapterMng.curChapterId);
        if (curChooseChapterData == null)
        {
            // No record for the current chapter ID closes the UI, so none of the fields below are
            // filled.
            GameCenter.uIMng.SwitchToUI(GUIType.NONE, GUIType.NONE);
            return;
        }
        if (curChooseChapterData != null)
        {
            if (chapName != null)
            {
                chapName.text = curChooseChapterData.chapName.Replace("\\n", "\r\n");
            }
            if (chapDes != null)
            {
                chapDes.text = curChooseChapterData.chapDes;
            }
            if (taskName != null)
            {
                taskName.text = curChooseChapterData.chapTaskName;
            }
            if(spEx != null)
            {
                spEx.spriteName = curChooseChapterData.chapIcon;
            }
            List<int> curChapterTaskData = GameCenter.chapterMng.curChapterTaskData;
            for (int i = 0; i < taskConditonLabel.Length; i++)
            {
                // Rows past the chapter's description count are hidden along with their icon and
                // counter.
                if(curChooseChapterData.chapTaskDes.Count > i)
                {
                    taskConditonLabel[i].gameObject.SetActive(true);
                    taskConditonLabel[i].text = curChooseChapterData.chapTaskDes[i];
                    if (taskSp[i] != null)
                    {
                        taskSp[i].gameObject.SetActive(true);
                    }
                    if (taskConditionNum[i] != null)
                    {
                        // The counter needs both a maximum from config and current progress from
                        // the manager. With progress 3 and maximum 5 it reads "3/5"; otherwise it
                        // is hidden.
                        if (curChooseChapterData.maxConditionNum.Count > i && curChapterTaskData.Count > i)
                        {
                            taskConditionNum[i].gameObject.SetActive(true);
                            taskConditionNum[i].text = curChapterTaskData[i] + "/" + curChooseChapterData.maxConditionNum[i];
                        }
                        else
                        {
                            taskConditionNum[i].gameObject.SetActive(false);
                        }
                    }
                }
                else
                {
                    taskConditonLabel[i].gameObject.SetActive(false);
                    if (taskConditionNum[i] != null)
                    {
                        taskConditionNum[i].gameObject.SetActive(false);
                    }
                    if (taskSp[i] != null)
                    {
                        taskSp[i].gameObject.SetActive(false);
                    }
                }             
            }
            if (rewardItem != null)
            {
                // The reward is shown as a PREVIEW equipment built from the config's item ID and
                // count.
                rewardItem.FillInfo(new EquipmentInfo(curChooseChapterData.chapRewardItem.eid, curChooseChapterData.chapRewardItem.count, EquipmentBelongTo.PREVIEW));
            }
            // The claim and go-to-task buttons are mutually exclusive, both driven by
            // IsCanGetReward.
            bool canGetReward = GameCenter.chapterMng.IsCanGetReward(curChooseChapterData);
            if (getRewardBtn != null)
            {
                getRewardBtn.gameObject.SetActive(canGetReward);
            }
            if (goToDoTaskBtn != null)
            {
                goToDoTaskBtn.gameObject.SetActive(!canGetReward);
            }
        }
    }
}
