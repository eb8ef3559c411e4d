/*
 * Shows the current post task: its description and goal, coin and experience scaled by the star
 * level, a star bar, the run count and the weekly count, with the go-to or finish button chosen by
 * the task state. All data is read from GameCenter.taskMng on each call rather than stored here.
 * On enable the component first drops and then re-adds its four manager event handlers so they are
 * never doubled, then draws everything. SetStar ends by calling Refresh, so a star or count change
 * redraws the whole panel. Removing the handlers in OnDisable stops a hidden panel from being
 * updated.
 */
using UnityEngine;

public class OneConutTask : MonoBehaviour
{
    public UILabel taskCount;
    public UILabel taskDes;
    public UILabel taskGoal;
    public UILabel coin;
    public UILabel exp;
    public UILabel costMaxStar;
    public UISprite star;
    public UIButton gotoBtn;
    public UIButton finishBtn;
    public GameObject noneObj;
    public GameObject haveObj;
    public GameObject maxStarObj;
    public GameObject weekRewardObj;
    public UILabel postWeeklyCount;
    /// <summary>
    /// Read from the manager on every access, so it reflects the latest task; Refresh reads it once
    /// into _curInfo for the values it computes.
    /// </summary>
    protected TaskInfo CurInfo { get { return GameCenter.taskMng.curPostInfo; } }

    void Awake()
    {
        UIEventListener.Get(gotoBtn.gameObject).onClick = GoToDoTask;
    }

    void OnEnable()
    {
        UnRegitEvent();
        RegistEvent();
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
        GameCenter.taskMng.GetPostWeekRewardStateEvent += SetWeekCount;
    }
    protected void UnRegitEvent()
    {
        GameCenter.taskMng.PostTaskChangeEvent -= Refresh;
        GameCenter.taskMng.GetStarAndCountEvent -= SetStar;
        GameCenter.taskMng.updateSingleTask -= OnTaskUpDate;
        GameCenter.taskMng.GetPostWeekRewardStateEvent -= SetWeekCount;
    }

    void Refresh()
    {
        TaskInfo _curInfo = CurInfo;
        int defaultNumber = 0;
        // A count above 10 or no current task both select the empty state, where rewards show 0
        // and the week reward panel appears instead of the task.
        bool isNoneTask = GameCenter.taskMng.curPostCount > 10 || _curInfo == null;
        int curStar = GameCenter.taskMng.curStar;
        // Each star above the first adds percentEveryStar percent. For example, percentEveryStar
        // 10 and 3 stars give 10 * 2 / 100 = 0.2, so a reward of 101 coins becomes
        // CeilToInt(121.2) = 122. One star gives no bonus.
        float bonusPercent = GameCenter.taskMng.percentEveryStar * (curStar - 1) / 100f;
        int coinNum = !isNoneTask ? Mathf.CeilToInt(_curInfo.RewardCoin * (1 + bonusPercent)) : defaultNumber;
        int expNum = !isNoneTask ? Mathf.CeilToInt(_curInfo.RewardExp * (1 + bonusPercent)) : defaultNumber;

        if (noneObj != null)
        {
            noneObj.SetActive(isNoneTask);
        }
        if (haveObj != null)
        {
            haveObj.SetActive(!isNoneTask);
        }
        if (weekRewardObj != null)
        {
            weekRewardObj.SetActive(isNoneTask);
        }
        // Week reward data is requested only while that panel is shown, which happens only in the
        // empty state.
        if (weekRewardObj != null && weekRewardObj.activeSelf)
        {
            GameCenter.taskMng.C2S_AskPostWeekRewardData();
        }
        if (costMaxStar != null)
        {
            costMaxStar.text = GameCenter.taskMng.costDiamondMaxStar.ToString();
        }
        if (CurInfo != null && maxStarObj != null)
        {
            maxStarObj.SetActive(CurInfo.TaskState == TaskStateType.Process && curStar < 5);
        }
        // With no task at all, the description and goal labels keep their previous text; when the
        // count is above 10 but a task exists, they are cleared to just the bold tag.
        if (taskDes != null && _curInfo != null)
        {
            taskDes.text = "[b]" + (!isNoneTask ? _curInfo.TaskDescription : string.Empty);
        }
        if (taskGoal != null && _curInfo != null)
        {
            taskGoal.text = "[b]" + (!isNoneTask ? _curInfo.TaskGoalText : string.Empty);
        }
        if (coin != null)
        {
            coin.text = "[b]" + (!isNoneTask ? coinNum.ToString() : defaultNumber.ToString());
        }
        if (exp != null)
        {
            exp.text = "[b]" + (!isNoneTask ? expNum.ToString() : defaultNumber.ToString());
        }

        // In the empty state the visibility of both buttons is left as it was.
        if (!isNoneTask)
        {
            if (gotoBtn != null)
            {
                // The go-to button shows for any unfinished state and the finish button only once
                // the task is Finished, so one of the two is visible.
                gotoBtn.gameObject.SetActive(CurInfo.TaskState != TaskStateType.Finished);
            }
            if (finishBtn != null)
            {
                finishBtn.gameObject.SetActive(CurInfo.TaskState == TaskStateType.Finished);
            }
        }
    }

    void SetStar()
    {
        int curStar = GameCenter.taskMng.curStar;
        if (star != null)
        {
            // The bar is 70 units wide per star, so 3 stars give width 210; with no task it
            // collapses to 0.
            star.width = CurInfo != null ? 70 * curStar : 0;
        }
        int currentPostCount = GameCenter.taskMng.curPostCount;
        if (taskCount != null)
        {
            // The first entry has "#0#" replaced by the count, so a count of 4 puts 4 in that
            // place; the second entry is shown as it is. If either entry is missing, the label
            // keeps its old text.
            TextReplaceConfigRef normalConfig = ConfigMng.Instance.GetTextReplaceConfigRef(12);
            TextReplaceConfigRef completeConfig = ConfigMng.Instance.GetTextReplaceConfigRef(13);
            if (normalConfig != null && completeConfig != null)
            {
                // This checks curPostCount, matching the empty state in Refresh, to choose the count
                // text over the completion text.
                taskCount.text = "[b]" + ((CurInfo != null && currentPostCount <= 10) ? normalConfig.textReplace.Replace("#0#", currentPostCount.ToString()) : completeConfig.textReplace);
            }
        }
        Refresh();
    }

    protected void OnTaskUpDate(TaskInfo _newTask)
    {
        // The passed task is ignored: the panel redraws from CurInfo, and nothing is redrawn while
        // there is no current task.
        if (CurInfo == null)
        {
            return;
        }
        Refresh();
    }

    public void AskMaxSatr()
    {
        GameCenter.taskMng.C2S_AskMaxSatr(TaskType.PostReward);
    }

    /// <summary>
    /// Starts tracing the current task, then closes the post reward window and switches to the main
    /// fight and skill release UIs.
    /// </summary>
    public void GoToDoTask(GameObject obj)
    {
        GameCenter.curMainPlayer.GoTraceTask(CurInfo);
        GameCenter.uIMng.HideGUI(GUIType.POSTREWARD);
        GameCenter.uIMng.SwitchToUI(GUIType.MAINFIGHT);
        GameCenter.uIMng.SwitchToUI(GUIType.SKILLRELEASE);
    }

    public void AskFinishCurPostTask()
    {
        // Only sends the request; the panel redraws when the manager raises one of the events
        // subscribed in RegistEvent.
        GameCenter.taskMng.C2S_AskFinishCurPostTask();
    }

    protected void SetWeekCount()
    {
        int weeklyCount = GameCenter.taskMng.postWeekCount;
        if (postWeeklyCount != null)
        {
            // Shown as the count over the configured weekly maximum, for example "3/20".
            postWeeklyCount.text = weeklyCount.ToString() + "/" + ConfigMng.Instance.GetMaxPostWeekCount();
        }
    }
}
