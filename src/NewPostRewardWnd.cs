/*
 * Sub-window for the post reward task chain. It mirrors taskMng's current post task, its star
 * rating and the reward state for ten completed tasks, and sends the player's requests back
 * through taskMng. Awake binds the buttons and asks once for the initial task data when no task is
 * held. While enabled, the window listens to taskMng events. SetStar, Refresh, RefreshTen, SetObj
 * and SetNoneObj run as one chain, so a star update redraws the whole window. Once the post count
 * passes 10, the task panel is hidden and the claim button for the ten-task reward is shown.
 */
using UnityEngine;
using System.Collections.Generic;
public class NewPostRewardWnd : SubWnd
{
    public GameObject rewardObj;

    public GameObject clseRewardObj;

    public ItemUIContainer conatainer;

    public UILabel taskCount;

    public UISlider taskSlider;

    public UILabel taskDes;

    public UILabel taskGoal;

    public UILabel coin;

    public UILabel exp;

    public UIButton gotoBtn;

    public UIButton finishBtn;

    public GameObject fiveStarOneBtn;

    public UILabel costMaxStar;

    public UIButton finishAllBtn;

    public UILabel costFinishAll;

    public GameObject noFinishTenBtn;

    public GameObject getTenCountBtn;

    public GameObject hideTaskObj;

    public GameObject haveObj;

    public UILabel reloadTaskCost;

    public UILabel reloadLabel;

    public GameObject noneObj;


    /// <summary>
    /// Star markers; the first curStar of them are lit.
    /// </summary>
    public GameObject[] star = new GameObject[5];

    /// <summary>
    /// Read on each use, so the window always draws taskMng's current post task.
    /// </summary>
    protected TaskInfo CurInfo
    {
        get { return GameCenter.taskMng.curPostInfo; }
    }

    void Awake()
    {
        UIEventListener.Get(clseRewardObj).onClick = CloseShowReward;

        UIEventListener.Get(gotoBtn.gameObject).onClick = GoToDoTask;

        if (fiveStarOneBtn != null )
        {
            UIEventListener.Get(fiveStarOneBtn).onClick = AskMaxSatr;
        }

        if (finishAllBtn != null)
        {
            UIEventListener.Get(finishAllBtn.gameObject).onClick = AskFinishAllPostTask;
        }

        if (noFinishTenBtn != null)
        {
            UIEventListener.Get(noFinishTenBtn).onClick = CheckTenCountReward;
        }

        if (getTenCountBtn != null)
        {
            UIEventListener.Get(getTenCountBtn.gameObject).onClick = AskTenCountReward;
        }

        if (noneObj != null)
        {
            UIEventListener.Get(noneObj).onClick = AskReLoad;
        }

        if (finishBtn != null)
        {
            UIEventListener.Get(finishBtn.gameObject).onClick = AskFinishCurPostTask;
        }

        // firstAskPost is cleared before the request, so only the first Awake without task data
        // sends it.
        if (CurInfo == null)
        {
            if (GameCenter.taskMng.firstAskPost)
            {
                GameCenter.taskMng.firstAskPost = false;

                GameCenter.taskMng.C2S_RequestThreePostTaskData(TaskType.PostReward);
            }
        }
    }

    void OnEnable()
    {
        // Removing the handlers before adding them keeps each one subscribed at most once.
        UnRegitEvent();

        RegistEvent();
        // SetStar also runs Refresh, so the whole window is drawn here. OnTaskUpDate then draws it
        // again when a task exists.
        SetStar();

        OnTaskUpDate(CurInfo);

        SetWeekCount();
    }

    void OnDisable()
    {
        UnRegitEvent();
    }

    protected void RegistEvent()
    {
        GameCenter.taskMng.PostTaskChangeEvent += Refresh;
        GameCenter.taskMng.GetStarAndCountEvent += SetStar;
        GameCenter.taskMng.updateSingleTask += OnTaskUpDate;

        GameCenter.taskMng.GetTenCountRewardSuccessEvent += SetNoneObj;
    }

    protected void UnRegitEvent()
    {
        GameCenter.taskMng.PostTaskChangeEvent -= Refresh;
        GameCenter.taskMng.GetStarAndCountEvent -= SetStar;
        GameCenter.taskMng.updateSingleTask -= OnTaskUpDate;
        GameCenter.taskMng.GetTenCountRewardSuccessEvent -= SetNoneObj;
    }

    private void Refresh()
    {
        TaskInfo curTaskInfo = CurInfo;
        const int dzero = 0;
        // Past the tenth task, or when there is no task, the rewards show 0 and the description
        // and goal are blank.
        bool istenOrNull = GameCenter.taskMng.curPostCount > 10 || curTaskInfo == null;
        int goldNum = istenOrNull ? dzero : curTaskInfo.RewardCoin;
        int expNum = istenOrNull ? dzero : curTaskInfo.RewardExp;

        if (costMaxStar != null)
        {
            costMaxStar.text = GameCenter.taskMng.costDiamondMaxStar.ToString();
        }

        // curPostCount includes the current task, so the completed count is one less, clamped to
        // the range 0 to 10. For example, a curPostCount of 4 shows 3/10 with a slider at 0.3, and
        // 12 shows 10/10.
        int showCurCount = Mathf.Clamp(GameCenter.taskMng.curPostCount - 1, 0, 10);
        if (taskCount != null)
        {
            taskCount.text = "[b]" + showCurCount + "/10";
        }
        if (taskSlider != null)
        {
            taskSlider.value = showCurCount / 10.0f;
        }

        // When there is no task this update is skipped, so the description and goal keep their
        // previous text.
        if (taskDes != null && curTaskInfo != null)
        {
            taskDes.text = "[b]" + (istenOrNull ? string.Empty : curTaskInfo.TaskDescription);
        }

        if (taskGoal != null && curTaskInfo != null)
        {
            taskGoal.text = "[b]" + (istenOrNull ? string.Empty : curTaskInfo.TaskGoalText);
        }

        if (coin != null)
        {
            coin.text = "[b]" + (istenOrNull ? dzero.ToString() : goldNum.ToString());
        }
        if (exp != null)
        {
            exp.text = "[b]" + (istenOrNull ? dzero.ToString() : expNum.ToString());
        }
        // The go and finish buttons are never shown together: go appears while the task is
        // unfinished, and finish appears once its state is Finished.
        if (!istenOrNull)
        {
            if (gotoBtn != null)
            {
                gotoBtn.gameObject.SetActive(CurInfo.TaskState != TaskStateType.Finished);
            }

            if (finishBtn != null)
            {
                finishBtn.gameObject.SetActive(CurInfo.TaskState == TaskStateType.Finished);
            }
        }

        RefreshTen();
    }

    private void RefreshTen()
    {
        SetObj();
    }

    protected override void OnOpen()
    {
        base.OnOpen();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
    }

    protected void OpenShowReward(PostWeekRewardRef _curRef)
    {
        if (rewardObj != null)
        {
            rewardObj.SetActive(true);
        }

        // Items come from the ref's dropid through the main player's info. A null list leaves the
        // container as it was.
        List<EquipmentInfo> curItemList = GameCenter.mainPlayerMng.MainPlayerInfo.GetRewardListAlongProf(_curRef.dropid);

        if (curItemList != null)
        {
            conatainer.RefreshItems(curItemList);
        }
    }

    protected void CloseShowReward(GameObject _obj)
    {
        if (rewardObj != null)
        {
            rewardObj.SetActive(false);
        }
    }

    private void SetStar()
    {
        // Every star is hidden first, then the first curCount are turned on. For example, a
        // curStar of 3 lights stars 0 to 2.
        int curCount = GameCenter.taskMng.curStar;

        for (int i = 0; i < star.Length; i++)
        {
            if (star[i] != null)
            {
                star[i].SetActive(false);
            }
        }

        for (int i = 0; i < curCount; i++)
        {
            if (star[i] != null)
            {
                star[i].SetActive(true);
            }
        }

        Refresh();
    }

    private void SetObj()
    {
        // Uses the same threshold as Refresh. Above 10, the task panel and its reward preview
        // button give way to the claim button.
        bool isTen = GameCenter.taskMng.curPostCount > 10;

        if (noFinishTenBtn != null)
        {
            noFinishTenBtn.gameObject.SetActive(!isTen);
        }
        if (hideTaskObj != null)
        {
            hideTaskObj.SetActive(!isTen);
        }
        if (getTenCountBtn != null)
        {
            getTenCountBtn.gameObject.SetActive(isTen);
        }

        int showCurCount = Mathf.Clamp(GameCenter.taskMng.curPostCount - 1, 0, 10);
        if (taskCount != null)
        {
            taskCount.text = "[b]" + showCurCount + "/10";
        }

        if (reloadLabel != null)
        {
            reloadLabel.text = GameCenter.taskMng.RelaodTimes();
        }

        SetNoneObj();
    }

    /// <summary>
    /// Also runs on a successful ten-count claim. A getTenCountReward of 1 swaps haveObj for
    /// noneObj, which is bound to the reload request; any other value shows haveObj.
    /// </summary>
    private void SetNoneObj()
    {
        int curInt = GameCenter.taskMng.getTenCountReward;

        if (haveObj != null)
        {
            haveObj.SetActive(curInt != 1);
        }

        if (noneObj != null)
        {
            noneObj.SetActive(curInt == 1);
        }

        var curPlayerExpRef = GameCenter.taskMng.curPlayerExpRef;

        if (reloadTaskCost != null && curPlayerExpRef != null)
        {
            reloadTaskCost.text = "[b]"+curPlayerExpRef.resetDailyCost;
        }
    }

    /// <summary>
    /// The argument is not used. Any single-task update redraws from CurInfo, and nothing is drawn
    /// while there is no current post task.
    /// </summary>
    protected void OnTaskUpDate(TaskInfo _newTask)
    {
        if (CurInfo == null)
        {
            return;
        }
        Refresh();
    }

    // 完成所有任务
    public void AskFinishAllPostTask(GameObject obj)
    {
        GameCenter.taskMng.AskFinishAllPostTask();
    }

    /// <summary>
    /// Opens the reward panel as a preview of taskMng.rewardList. An empty list leaves the
    /// container's previous items in place.
    /// </summary>
    private void CheckTenCountReward(GameObject obj)
    {
        if (rewardObj != null)
        {
            rewardObj.SetActive(true);
        }
        List<EquipmentInfo> curList = GameCenter.taskMng.rewardList;
        if (conatainer != null && curList.Count > 0)
        {
            conatainer.RefreshItems(curList, 3, curList.Count);
        }
    }

    private void AskTenCountReward(GameObject obj)
    {
        GameCenter.taskMng.C2S_AskTenCountReward(TaskType.PostReward);
    }

    private void AskReLoad(GameObject obj)
    {
        GameCenter.taskMng.C2S_AskReLoad();
    }

    public void AskMaxSatr(GameObject obj)
    {
        GameCenter.taskMng.C2S_AskMaxSatr(TaskType.PostReward);
    }

    public void GoToDoTask(GameObject obj)
    {
        // Starts tracing the current task, hides the POSTCRUSADE UI and switches to the fight and
        // skill release UIs.
        GameCenter.curMainPlayer.GoTraceTask(CurInfo);
        GameCenter.uIMng.HideGUI(GUIType.POSTCRUSADE);
        GameCenter.uIMng.SwitchToUI(GUIType.MAINFIGHT, GUIType.NONE);
        GameCenter.uIMng.SwitchToUI(GUIType.SKILLRELEASE, GUIType.NONE);
    }

    private void AskFinishCurPostTask(GameObject obj)
    {
        GameCenter.taskMng.C2S_AskFinishCurPostTask();
    }

    protected void SetWeekCount()
    {
    }
}
