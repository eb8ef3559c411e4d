/*
 * Summary panel for the ten-run post task cycle: daily coin and experience from the current
 * PlayerExpRef, the reward item list, the finish-all and reload costs, the x/10 progress, and
 * which of the finish-all and ten-run reward buttons is shown. Refresh fills the reward and cost
 * texts and then calls SetObj. SetObj sets the buttons and progress and then calls SetNoneObj for
 * the have and none panels. Each event handler enters at a different step of that chain, and all
 * state lives in GameCenter.taskMng.
 */
using System.Collections.Generic;
using UnityEngine;

public class TenCountTask : MonoBehaviour
{
    public UILabel coin;
    public UILabel exp;
    public ItemUIContainer container;
    public UILabel taskCount;
    public UILabel costFinishAll;
	public UILabel reloadTaskCost;
	public GameObject haveObj;
	public GameObject noneObj;
    public UIButton finishAllBtn;
    public UIButton getTenCountBtn;
    public UILabel reloadLabel;


    void Awake()
    {
        if (finishAllBtn != null)
        {
            UIEventListener.Get(finishAllBtn.gameObject).onClick = AskFinishAllPostTask;
        }
        if (getTenCountBtn != null)
        {
            UIEventListener.Get(getTenCountBtn.gameObject).onClick = AskTenCountReward;
        }
    }

    void OnEnable()
    {
        Refresh();
        GameCenter.taskMng.CampTaskChangeEvent += Refresh;
        GameCenter.taskMng.GetStarAndCountEvent += SetObj;
        GameCenter.taskMng.GetTenCountRewardSuccessEvent += SetNoneObj;
    }

    void OnDisable()
    {
        GameCenter.taskMng.CampTaskChangeEvent -= Refresh;
        GameCenter.taskMng.GetStarAndCountEvent -= SetObj;
        GameCenter.taskMng.GetTenCountRewardSuccessEvent -= SetNoneObj;
    }
    void Refresh()
    {
        List<EquipmentInfo> showList = GameCenter.taskMng.rewardList;
        PlayerExpRef expRef = GameCenter.taskMng.curPlayerExpRef;
        if (expRef != null)
        {
            if (coin != null)
            {
                coin.text = "[b]" + expRef.dailyCoin.ToString();
            }
            if (exp != null)
            {
                exp.text = "[b]" + expRef.dailyExp.ToString();
            }
        }

        if (costFinishAll != null)
        {
            costFinishAll.text = "[b]" + GameCenter.taskMng.FinishAllTaskFee().ToString();
        }
        // Nothing is redrawn for an empty list, so the container keeps its previous items.
        if (container != null && showList.Count > 0)
        {
            container.RefreshItems(showList, 3, showList.Count);
        }
        // Unity's bool conversion also treats a destroyed label as absent.
        if (reloadLabel)
        {
            reloadLabel.text = GameCenter.taskMng.RelaodTimes();
        }
        SetObj();
    }

    void SetObj()
    {
        TaskInfo _curInfo = GameCenter.taskMng.curPostInfo;
        // Same empty-state rule as the post task panel: a count above 10 or no current task.
        bool isNoneTask = GameCenter.taskMng.curPostCount > 10 || _curInfo == null;
        if (finishAllBtn != null)
        {
            finishAllBtn.gameObject.SetActive(!isNoneTask && GameCenter.taskMng.JugeCanFinishAllPostTask());
        }
        if (getTenCountBtn != null)
        {
            getTenCountBtn.gameObject.SetActive(isNoneTask);
        }
        // The count is shown one lower and clamped to 0..10, so 1 shows 0/10, 11 shows 10/10 and
        // 14 still shows 10/10.
        int showCount = Mathf.Clamp(GameCenter.taskMng.curPostCount - 1, 0, 10);
        if (taskCount != null)
        {
            taskCount.text = "[b]" + showCount.ToString() + "/10";
        }

        if (costFinishAll != null)
        {
            costFinishAll.text = GameCenter.taskMng.FinishAllTaskFee().ToString();
        }
        if (reloadLabel != null)
        {
            reloadLabel.text = GameCenter.taskMng.RelaodTimes();
        }
        SetNoneObj();
    }
    private void SetNoneObj()
    {
        // A value of 1 shows noneObj and hides haveObj; any other value does the reverse.
        int maxIndex = GameCenter.taskMng.getTenCountReward;

        if (haveObj != null)
        {
            haveObj.SetActive(maxIndex != 1);
        }

        if (noneObj != null)
        {
            noneObj.SetActive(maxIndex == 1);
        }
        PlayerExpRef expRef = GameCenter.taskMng.curPlayerExpRef;
        if (reloadTaskCost != null && expRef != null)
        {
            reloadTaskCost.text = "[b]" + expRef.resetDailyCost.ToString();
        }

    }

    public void AskFinishAllPostTask(GameObject obj)
    {
        // Only sends the request; the panel updates when the manager raises one of the events
        // subscribed in OnEnable.
        GameCenter.taskMng.AskFinishAllPostTask();
    }

    public void AskTenCountReward(GameObject obj)
    {
        GameCenter.taskMng.C2S_AskTenCountReward(TaskType.PostReward);
    }
    public void AskReLoad()
    {
        GameCenter.taskMng.C2S_AskReLoad();
    }
}
