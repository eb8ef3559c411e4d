/*
 * Drives the camp reward task panel: the current task, progress out of ten, per-task rewards and a
 * bonus for finishing all ten. Awake wires the action buttons and may request the task data once.
 * OnEnable subscribes Refresh to the task manager's camp events and asks for the current star and
 * count. Refresh rebuilds every visible element from state held by the task manager. Reward icons
 * are pooled in two index-keyed dictionaries and hidden before each redraw, so icons beyond the
 * current reward list stay hidden.
 */
using UnityEngine;
using System.Collections.Generic;

public class CampPostRewardWnd : SubWnd
{
    public UILabel countLab;
    public UISlider countSlider;
    public UILabel taskMu;
    public UILabel campRewardTaskDesc;
    public UILabel campTaskNameLabel;
    public UILabel rewardCount;
    public UILabel rewardExp;
    public ItemUI oneTemp;
    public GameObject oneKeytoTen;
    public UILabel tenRewardLab;
    public GameObject go;
    public GameObject finished;

    public GameObject tenRewardBtnNone;
    public GameObject tenRewardBtnAlready;
    public GameObject tenRewardBtnGet;

    public UIGrid parent;
    public GameObject tenRewardWnd;
    public GameObject temRewardWndBg;
    public UIGrid tenRewardClose;
    public ItemUI tenrward;
    public GameObject completeObj; // 今日任务完成
    public GameObject haveCamp;
    public GameObject MainTaskFinished; // 主线任务未完成

    /// <summary>
    /// Pools keyed by reward index: an ItemUI is instantiated only the first time its index is
    /// needed and is reused afterwards.
    /// </summary>
    private Dictionary<int, ItemUI> oneReward = new Dictionary<int, ItemUI>();
    private Dictionary<int, ItemUI> tenReward = new Dictionary<int, ItemUI>();
    private TaskInfo curInfo;
    private int cost;


    private void Awake()
    {
        if (go != null)
        {
            UIEventListener.Get(go).onClick += GoToDoTask;
        }
        if (finished != null)
        {
            UIEventListener.Get(finished).onClick += AskFinishCurPostTask;
        }
        if (oneKeytoTen != null)
        {
            UIEventListener.Get(oneKeytoTen).onClick += AskFinishAllPostTask;
        }
        if (temRewardWndBg != null)
        {
            // Clicking the bonus window's background closes it.
            UIEventListener.Get(temRewardWndBg).onClick = delegate(GameObject x)
                {
                    tenRewardWnd.SetActive(false);
                };
        }

        // Requests the task data only while the main task step is above 123 and the manager's
        // firstAskCamp flag is still set; clearing the flag first keeps later Awake calls from
        // repeating the request.
        if (GameCenter.taskMng.GetMailTaskInfo() != null && GameCenter.taskMng.GetMailTaskInfo().Step > 123 && curInfo == null && GameCenter.taskMng.firstAskCamp)
        {
            GameCenter.taskMng.firstAskCamp = false;
            GameCenter.taskMng.C2S_RequestThreePostTaskData(TaskType.CampReward);
        }
    }

    private void OnEnable()
    {
        GameCenter.taskMng.CampTaskChangeEvent += Refresh;
        GameCenter.taskMng.GetCampStarAndCountEvent += Refresh;
        if (tenRewardBtnNone != null)
        {
            // These handlers are assigned with =, so enabling the panel again replaces them
            // instead of stacking them, unlike the += bindings made once in Awake.
            UIEventListener.Get(tenRewardBtnNone).onClick = delegate(GameObject x)
            {
                tenRewardWnd.SetActive(true);
            };
        }
        if (tenRewardBtnGet != null)
        {
            UIEventListener.Get(tenRewardBtnGet).onClick = delegate(GameObject x)
            {
                tenRewardWnd.SetActive(true);                
            };
        }
        // Of the three bonus buttons, only this one sends a request; the other two just open the
        // bonus preview window.
        if (tenRewardBtnAlready != null)
        {
            UIEventListener.Get(tenRewardBtnAlready).onClick = delegate(GameObject x)
            {
                GameCenter.taskMng.C2S_AskTenCountReward(TaskType.CampReward);
            };
        }

        // Sent after the subscriptions above, so a reply that raises these events reaches Refresh.
        GameCenter.taskMng.C2S_AskStarAndCount(TaskType.CampReward);
    }

    private void OnDisable()
    {
        GameCenter.taskMng.CampTaskChangeEvent -= Refresh;
        GameCenter.taskMng.GetCampStarAndCountEvent -= Refresh;
    }

    private void Refresh()
    {
        // Up to step 123 of the main task, only the MainTaskFinished notice is shown and nothing
        // else is redrawn; with no main task info at all, this check is skipped.
        if (GameCenter.taskMng.GetMailTaskInfo() != null && GameCenter.taskMng.GetMailTaskInfo().Step <= 123)
        {
            if (MainTaskFinished != null)
            {
                MainTaskFinished.SetActive(true);
            }
            if (haveCamp != null)
            {
                haveCamp.SetActive(false);
            }
            if (completeObj != null)
            {
                completeObj.SetActive(false);
            }
            return;
        }
        else
        {
            if (MainTaskFinished != null)
            {
                MainTaskFinished.SetActive(false);
            }
        }

        // Set only past the step check, so until a Refresh gets this far GoToDoTask has no task to
        // trace.
        curInfo = GameCenter.taskMng.curCampInfo;
        // The bonus state is 0 for not reached, 1 for already claimed and 2 for claimable. Any
        // other value leaves the buttons as they were.
        switch (GameCenter.taskMng.campGetTenCountReward)
        {
            case 0:
                tenRewardBtnNone.SetActive(true);
                tenRewardBtnGet.SetActive(false);
                tenRewardBtnAlready.SetActive(false);
                if (completeObj != null)
                {
                    completeObj.SetActive(false);
                }
                break;
            case 1:
                tenRewardBtnNone.SetActive(false);
                tenRewardBtnGet.SetActive(true);
                tenRewardBtnAlready.SetActive(false);
                if (haveCamp != null)
                {
                    haveCamp.SetActive(false);
                }
                if (completeObj != null)
                {
                    completeObj.SetActive(true);
                }
                break;
            case 2:
                tenRewardBtnNone.SetActive(false);
                tenRewardBtnGet.SetActive(false);
                tenRewardBtnAlready.SetActive(true);
                if (haveCamp != null)
                {
                    haveCamp.SetActive(true);
                }
                if (completeObj != null)
                {
                    completeObj.SetActive(false);
                }
                break;
            default:
                break;
        }

        // Hide every pooled icon first; the loops below re-show only the indexes present in the
        // current lists.
        foreach (int key in oneReward.Keys)
        {
            if (oneReward[key] != null)
            {
                oneReward[key].gameObject.SetActive(false);
            }
            
        }

        foreach (int key in tenReward.Keys)
        {
            if (tenReward[key] != null)
            {
                tenReward[key].gameObject.SetActive(false);
            }
        }

        // Counts 1 to 10 mean a task is in progress; 0 or anything above 10 falls through to the
        // all-done branch.
        if (curInfo != null && GameCenter.taskMng.curCampCount <= 10 &&GameCenter.taskMng.curCampCount > 0)
        {
            // Exactly one of go and finished is visible: go traces an unfinished task, and
            // finished submits a finished one.
            go.SetActive(curInfo.TaskState != TaskStateType.Finished);
            finished.SetActive(curInfo.TaskState == TaskStateType.Finished);
            oneKeytoTen.SetActive(true);
            if (haveCamp != null)
            {
                haveCamp.SetActive(true);
            }
            // Progress is one less than the current count, so a count of 4 shows "3/10" and a
            // slider value of 0.3.
            var count = Mathf.Clamp(GameCenter.taskMng.curCampCount - 1, 0, 10);
            if (campTaskNameLabel != null)
            {
                campTaskNameLabel.text = curInfo.TaskName;
            }
     
            if (countLab != null)
            {
                countLab.text = "[b]" + count.ToString() + "/10";
            }
            if (countSlider != null)
            {
                countSlider.value = count / 10.0f;
            }
            if (campRewardTaskDesc != null)
            {
                campRewardTaskDesc.text = "[b]" + curInfo.TaskDescription;
            }
            if (taskMu != null)
            {
                taskMu.text = "[b]" + curInfo.TaskGoalText;
            }
            if (rewardCount != null)
            {
                rewardCount.text = "[b]" + curInfo.RewardCoin;
            }
            if (rewardExp != null)
            {
                rewardExp.text = "[b]" + curInfo.RewardExp;
            }
            if (tenRewardLab != null)
            {
                // Remaining tasks times 20: at a progress of 3, (10 - 3) * 20 = 140, the same
                // value stored in cost.
                tenRewardLab.text = "[b]" + (10 - count) * 20; ;
            }
            cost = (10 - count) * 20;


            for (int i = 0; i < curInfo.RewardList.Count; i++)
            {
                if (!oneReward.ContainsKey(i))
                {
                    var temp = (ItemUI)GameObject.Instantiate(oneTemp);
                    // SetParent with false keeps the prefab's local position, rotation and scale
                    // under the grid.
                    temp.gameObject.transform.SetParent(parent.gameObject.transform, false);
                    temp.FillInfo(new EquipmentInfo(curInfo.RewardList[i].eid, curInfo.RewardList[i].count, EquipmentBelongTo.PREVIEW));
                    temp.gameObject.SetActive(true);
                    oneReward.Add(i, temp);
                }
                else
                {
                    oneReward[i].FillInfo(new EquipmentInfo(curInfo.RewardList[i].eid, curInfo.RewardList[i].count, EquipmentBelongTo.PREVIEW));
                    oneReward[i].gameObject.SetActive(true);
                }
            }
            parent.Reposition();

            // Bonus rewards come already built from the task manager's rewardList and go into the
            // bonus window's grid.
            for (int i = 0; i < GameCenter.taskMng.rewardList.Count; i++)
            {
                if (!tenReward.ContainsKey(i))
                {
                    var temp = (ItemUI)GameObject.Instantiate(tenrward);
                    temp.gameObject.transform.SetParent(tenRewardClose.gameObject.transform, false);
                    temp.FillInfo(GameCenter.taskMng.rewardList[i]);
                    temp.gameObject.SetActive(true);
                    tenReward.Add(i, temp);
                }
                else
                {
                    tenReward[i].FillInfo(GameCenter.taskMng.rewardList[i]);
                    tenReward[i].gameObject.SetActive(true);
                }
            }
            tenRewardClose.Reposition();
        }
        else
        {
            // Reached when there is no current task or the count is outside 1 to 10: progress is
            // drawn full and every reward number is zero.
            countLab.text = "10/10";
            countSlider.value = 1f;
            campRewardTaskDesc.text = "今日已完成全部任务";
            taskMu.text = string.Empty;
            rewardCount.text = "0";
            rewardExp.text = "0";
            tenRewardLab.text = "0";
            // Unless the bonus is claimable, the completion notice is shown; while it is
            // claimable, all action buttons are hidden.
            if (GameCenter.taskMng.campGetTenCountReward != 2)
            {
                if (haveCamp != null)
                {
                    haveCamp.SetActive(false);
                }
                if (completeObj != null)
                {
                    completeObj.SetActive(true);
                }
            }
            else
            {
                oneKeytoTen.SetActive(false);
                finished.SetActive(false);
                go.SetActive(false);
            }
        }
    }

    public void GoToDoTask(GameObject obj)
    {
        // Starts tracing the current task and switches to the main fight, skill and minimap UIs;
        // curInfo is whatever the last Refresh stored.
        GameCenter.curMainPlayer.GoTraceTask(curInfo);
        GameCenter.uIMng.SwitchToUI(GUIType.MAINFIGHT);
        GameCenter.uIMng.SwitchToUI(GUIType.SKILLRELEASE);
        GameCenter.uIMng.SwitchToUI(GUIType.LITTLEMAP);
    }

    public void AskFinishCurPostTask(GameObject gg)
    {
        GameCenter.taskMng.C2S_AskFinishCurCampTask();
    }

    public void AskFinishAllPostTask(GameObject obj)
    {
        GameCenter.taskMng.AskFinishAllCampTask();
    }

    public void AskTenCountReward(GameObject obj)
    {
        GameCenter.taskMng.C2S_AskTenCountReward(TaskType.CampReward);
    }
}
