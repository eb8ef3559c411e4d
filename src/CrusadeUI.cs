/*
 * Drives one crusade task slot. Slots are numbered from 1, and the slot picks which state panel to
 * show from its index, the number of tasks held and the starts left. Each call first hides all six
 * state panels, then turns on the ones this slot's case calls for. A slot holding a task shows the
 * doing panel if it is the first slot and the waiting panel otherwise, and the first slot also
 * fills the task name, description, exp and goal progress. An empty slot chooses among the
 * not-started, no-task and out-of-times panels, fills the scroll choice rows while starts remain,
 * and binds the buttons that open and close the choice panel.
 */
using UnityEngine;

public class CrusadeUI : MonoBehaviour {

    public GameObject noStartObj;

    public GameObject inBtn;

    public GameObject noTaskObj;

    public GameObject timesLess;

    public GameObject chooseObj;

    /// <summary>
    /// One row per crusade scroll config. Row i is filled from the CrusadeRef with ID i + 1.
    /// </summary>
    public ChooseReelUI[] chooseReelUI;

    public GameObject closeChoose;

    public GameObject doingObj;

    public UILabel taskName;

    public UILabel taskDes;

    public UISlider slider;

    public UILabel countNum;

    public UILabel expNum;

    public GameObject waitingObj;

    private void Awake()
    {
    }

    /// <summary>
    /// index is the slot's 1-based position and taskCount is how many tasks are held. info is this
    /// slot's task, or null when the slot has none. curNum against totalNum gives the number of
    /// starts left.
    /// </summary>
    public void SetCrusade(int index,int taskCount, CrusadeTaskInfo info,int curNum,int totalNum)
    {
        // Every panel is reset first, so only what this call enables stays visible after a
        // refresh.
        if (noStartObj != null)
        {
            noStartObj.SetActive(false);
        }

        if (noTaskObj != null)
        {
            noTaskObj.SetActive(false);
        }

        if (timesLess != null)
        {
            timesLess.SetActive(false);
        }

        if (chooseObj != null)
        {
            chooseObj.SetActive(false);
        }

        if (doingObj != null)
        {
            doingObj.SetActive(false);
        }

        if (waitingObj != null)
        {
            waitingObj.SetActive(false);
        }
        if (info != null)
        {
            // Only the first slot is shown as in progress, and later slots that hold a task show
            // waiting. A taskCount outside 1 to 3 matches no case and leaves every panel hidden.
            switch (taskCount)
            {
                case 3:
                    switch (index)
                    {
                        case 1:
                            if (doingObj != null)
                            {
                                doingObj.SetActive(true);
                            }
                            break;
                        case 2:
                            if (waitingObj != null)
                            {
                                waitingObj.SetActive(true);
                            }
                            break;
                        case 3:
                            if (waitingObj != null)
                            {
                                waitingObj.SetActive(true);
                            }
                            break;
                    }
                    break;
                case 2:
                    switch (index)
                    {
                        case 1:
                            if (doingObj != null)
                            {
                                doingObj.SetActive(true);
                            }
                            break;
                        case 2:
                            if (waitingObj != null)
                            {
                                waitingObj.SetActive(true);
                            }
                            break;
                    }
                    break;
                case 1:
                    switch (index)
                    {
                        case 1:
                            if (doingObj != null)
                            {
                                doingObj.SetActive(true);
                            }
                            break;
                    }
                    break;
            }

            // Task details are drawn only for the first slot, the one marked as in progress.
            if (index == 1)
            {
                int goal = 0;
                // Falls back to 1 when the step config or its condition list is missing, so the
                // division below does not divide by zero in that case.
                int curgoal = 1;

                TaskStepRef stepRef = ConfigMng.Instance.GetTaskStepRef(info.TaskID, info.TaskStep);
                if (stepRef != null)
                {
                    if (taskName != null)
                    {
                        taskName.text = stepRef.name;
                    }
                    if (taskDes != null)
                    {
                        // Shows the first detail line with its #1 placeholder removed, or empty
                        // text when the step has no detail lines.
                        taskDes.text = stepRef.tasknumDetails.Count > 0 ? stepRef.tasknumDetails[0].Replace("#1", string.Empty) : string.Empty;
                    }
                    if (expNum != null)
                    {
                        expNum.text = stepRef.exp.ToString();
                    }

                    curgoal = stepRef.condtionRefList.Count > 0 ? 
                                stepRef.condtionRefList[0].number : 1;
                }

                // Progress comes from the live task state in taskMng, while the target comes from
                // the step config.
                goal = GameCenter.taskMng.GetTaskInfo(info.TaskID).CurGoalNum;

                // Example: a CurGoalNum of 3 against a condition number of 10 sets the slider to
                // 0.3 and the label to 3/10.
                if (slider != null)
                {
                    slider.value = goal / (float)curgoal;
                }
                if (countNum != null)
                {
                    countNum.text = goal + "/" + curgoal;
                }
            }
            
        }
        else
        {
            //缺几个任务
            int lackNum = 3 - taskCount;

            //是否可以开始
            if (curNum < totalNum)
            {
                // Starts left. For example, totalNum 3 and curNum 1 give 2.
                int canStartCount = totalNum - curNum;

                // A lackNum of 3 means no tasks, so slots 1 to 3 are empty. A lackNum of 2 leaves
                // slots 2 and 3 empty, and 1 leaves only slot 3 empty. The first empty slot shows
                // not-started. The k-th empty slot after it shows no-task when canStartCount is at
                // least k, and out-of-times otherwise.
                switch (lackNum)
                {
                    case 3:
                        switch (canStartCount)
                        {
                            case 1:
                                switch (index)
                                {
                                    case 1:
                                        if (noStartObj != null)
                                        {
                                            noStartObj.SetActive(true);
                                        }
                                        break;
                                    case 2:
                                        if (timesLess != null)
                                        {
                                            timesLess.SetActive(true);
                                        }
                                        break;
                                    case 3:
                                        if (timesLess != null)
                                        {
                                            timesLess.SetActive(true);
                                        }
                                        break;
                                }
                                break;
                            // Example: with no tasks, curNum 1 and totalNum 3, canStartCount is 2,
                            // so slots 1, 2 and 3 show not-started, no-task and out-of-times.
                            case 2:
                                switch (index)
                                {
                                    case 1:
                                        if (noStartObj != null)
                                        {
                                            noStartObj.SetActive(true);
                                        }
                                        break;
                                    case 2:
                                        if (noTaskObj != null)
                                        {
                                            noTaskObj.SetActive(true);
                                        }
                                        break;
                                    case 3:
                                        if (timesLess != null)
                                        {
                                            timesLess.SetActive(true);
                                        }
                                        break;
                                }
                                break;
                            // Three or more starts left are enough for all three empty slots.
                            default:
                                switch (index)
                                {
                                    case 1:
                                        if (noStartObj != null)
                                        {
                                            noStartObj.SetActive(true);
                                        }
                                        break;
                                    case 2:
                                        if (noTaskObj != null)
                                        {
                                            noTaskObj.SetActive(true);
                                        }
                                        break;
                                    case 3:
                                        if (noTaskObj != null)
                                        {
                                            noTaskObj.SetActive(true);
                                        }
                                        break;
                                }
                                break;
                        }

                        break;
                    case 2:
                        // With one task held, only slots 2 and 3 reach this switch. Slot 3 shows
                        // no-task only when at least two starts remain.
                        switch (canStartCount)
                        {
                            case 1:
                                switch (index)
                                {
                                    case 2:
                                        if (noStartObj != null)
                                        {
                                            noStartObj.SetActive(true);
                                        }
                                        break;
                                    case 3:
                                        if (timesLess != null)
                                        {
                                            timesLess.SetActive(true);
                                        }
                                        break;
                                }
                                break;
                            default:
                                switch (index)
                                {
                                    case 2:
                                        if (noStartObj != null)
                                        {
                                            noStartObj.SetActive(true);
                                        }
                                        break;
                                    case 3:
                                        if (noTaskObj != null)
                                        {
                                            noTaskObj.SetActive(true);
                                        }
                                        break;
                                }
                                break;
                        }

                        break;
                    // With two tasks held, only slot 3 reaches this branch, and it always shows
                    // not-started here.
                    case 1:
                        if (noStartObj != null)
                        {
                            noStartObj.SetActive(true);
                        }
                        break;
                }

                // The rows are filled only while starts remain. If a row's CrusadeRef is missing,
                // that row keeps what it showed before.
                for (int i = 0; i < chooseReelUI.Length; i++)
                {
                    CrusadeRef refData = ConfigMng.Instance.GetCrusadeRef(i + 1);
                    if (refData != null)
                    {
                        chooseReelUI[i].SetReelData(refData);
                    }
                }
            }
            else
            {
                // When no starts are left, every empty slot shows the out-of-times panel and the
                // choice rows are not refreshed.
                if (timesLess != null)
                {
                    timesLess.SetActive(true);
                }
            }
			
			// The open and close handlers are bound for any empty slot, whatever the start count.
			// They use =, so each refresh replaces the previous handlers instead of adding more.
			if(inBtn != null)
			{
				UIEventListener.Get(inBtn).onClick = delegate(GameObject x)
				{
                    if (chooseObj != null)
                    {
                        chooseObj.SetActive(true);
                    }
				
				};
			}

            if (closeChoose != null)
            {
                UIEventListener.Get(closeChoose).onClick = delegate(GameObject x)
                {
                    if (chooseObj != null)
                    {
                        chooseObj.SetActive(false);
                    }
				
                };
            }
        }
    }
    
}
