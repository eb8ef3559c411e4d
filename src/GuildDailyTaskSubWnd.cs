/*
 * Drives the guild daily task panel. Awake wires the buttons and, only while the task manager's
 * firstAskGuildDaily flag is set, asks for the guild daily data. OnEnable subscribes Refresh to
 * the task manager's two guild task events and asks for the star and count; OnDisable removes
 * those handlers. Refresh reads the current guild task, the ring count and the ten-ring reward
 * state from GameCenter.taskMng, then redraws the labels, the buttons and two pools of reward
 * icons. The buttons pass the player's choice to the task manager: trace the task, finish the
 * current one, or finish all remaining rings for the cost that Refresh last worked out.
 */
using System.Collections.Generic;
using UnityEngine;

public class GuildDailyTaskSubWnd : SubWnd
{
    public UILabel countLab;
    public UISlider countSlider;
    public UILabel taskMu;
    public UILabel guildTaskDesc;
    public UILabel guildTaskNameLabel;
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
    public GameObject haveGuildDaily;
    public GameObject noGuildDaily;
    public GameObject joinGuildBtn;
    //put在任务完成就bg背景
    public GameObject completeObj;
    /// <summary>
    /// Pooled reward icons for the current ring, keyed by list index. Entries are reused across
    /// refreshes and only ever hidden, never removed.
    /// </summary>
    Dictionary<int, ItemUI> oneReward = new Dictionary<int, ItemUI>();
    /// <summary>
    /// Pooled icons for the ten-ring reward popup, filled from taskMng.rewardList and keyed by
    /// index in the same way.
    /// </summary>
    Dictionary<int, ItemUI> tenReward = new Dictionary<int, ItemUI>();
    TaskInfo curInfo;

    /// <summary>
    /// Price passed to AskFinishAllGuildeTask. Refresh sets it to 20 per ring not yet done, and the
    /// finished branch leaves the previous value in place.
    /// </summary>
    int cost;
    void Awake()
    {
        if (go != null)
        {
            // These handlers are added with += in Awake, which runs once per component, so they do
            // not stack.
            UIEventListener.Get(go).onClick += this.GoToDoTask;
        }
        if (finished != null)
        {
            UIEventListener.Get(finished).onClick += this.AskFinishCurPostTask;
        }
        if (oneKeytoTen != null)
        {
            UIEventListener.Get(oneKeytoTen).onClick += this.AskFinishAllPostTask;
        }
        if (temRewardWndBg != null)
        {
            UIEventListener.Get(temRewardWndBg).onClick = delegate (GameObject x)
              {
                  tenRewardWnd.SetActive(false);
              };
        }
        if (joinGuildBtn != null)
        {
            UIEventListener.Get(joinGuildBtn).onClick += ToJoinGuild;
        }

        if (GameCenter.mainPlayerMng.MainPlayerInfo.IsJoinedGuild //如果已经加入了公会
            && curInfo == null      //而且没有任务 

            && GameCenter.taskMng.firstAskGuildDaily    //并且第一次请求公会任务
            )
        {
            // The shared flag is cleared before the request, so later windows skip it even if this
            // one is destroyed and built again.
            GameCenter.taskMng.firstAskGuildDaily = false;
            GameCenter.taskMng.C2S_RequestThreePostTaskData(TaskType.GuildeDaily);  //   3. 请求3组日常数据
        }
    }
    void OnEnable()
    {
        // Both events lead to the same full redraw. Each subscription is removed in OnDisable, so
        // a disabled window gets no callbacks.
        GameCenter.taskMng.GuildeTaskChangeEvent += Refresh;

        GameCenter.taskMng.GetGuildeStarAndCountEvent += Refresh;
        if (tenRewardBtnNone != null)
        {
            // These handlers are assigned with = rather than +=, so enabling the window again
            // replaces them instead of adding duplicates.
            UIEventListener.Get(tenRewardBtnNone).onClick = delegate (GameObject x)
                {
                    tenRewardWnd.SetActive(true);
                };
        }
        if (tenRewardBtnGet != null)
        {
            UIEventListener.Get(tenRewardBtnGet).onClick = delegate (GameObject x)
            {
                tenRewardWnd.SetActive(true);
            };
        }
        if (tenRewardBtnAlready != null)
        {
            UIEventListener.Get(tenRewardBtnAlready).onClick = delegate (GameObject x)
            {
                GameCenter.taskMng.C2S_AskTenCountReward(TaskType.GuildeDaily);
            };
        }

        // Asks for the ring count and star state. Refresh does the drawing when one of the
        // subscribed events is raised.
        GameCenter.taskMng.C2S_AskStarAndCount(TaskType.GuildeDaily);
    }
    void OnDisable()
    {
        GameCenter.taskMng.GuildeTaskChangeEvent -= Refresh;

        GameCenter.taskMng.GetGuildeStarAndCountEvent -= Refresh;
    }
    void Refresh()
    {
        // Without a guild, only the join panel is shown and the method returns, so the task fields
        // keep whatever they showed before.
        if (!GameCenter.mainPlayerMng.MainPlayerInfo.IsJoinedGuild)     //如果没有加入公会
        {
            haveGuildDaily.SetActive(false);
            noGuildDaily.SetActive(true);
            return;
        }
        else
        {
            haveGuildDaily.SetActive(true);
            noGuildDaily.SetActive(false);
        }
        curInfo = GameCenter.taskMng.curGuildeInfo;

        // The task manager's state picks the ten-ring reward buttons. 0 shows the None button. 1
        // shows Get and Already, shows the completion background and hides the task panel. 2 shows
        // only Already and the task panel. Any other value leaves the buttons as they were.
        switch (GameCenter.taskMng.getguildeTenCountReward)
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
                tenRewardBtnAlready.SetActive(true);

                if (completeObj != null)
                {
                    completeObj.SetActive(true);
                }
                if (haveGuildDaily != null)
                {
                    haveGuildDaily.SetActive(false);
                }
                break;
            case 2:
                tenRewardBtnNone.SetActive(false);
                tenRewardBtnGet.SetActive(false);
                tenRewardBtnAlready.SetActive(true);
                if (completeObj != null)
                {
                    completeObj.SetActive(false);

                }
                if (haveGuildDaily != null)
                {
                    haveGuildDaily.SetActive(true);
                }
                break;

        }

        // Every pooled icon is hidden first, so slots beyond a shorter reward list do not stay
        // visible. The loops below turn the used ones back on.
        foreach (var item in oneReward.Keys)
        {
            if (oneReward[item] != null)
            {
                oneReward[item].gameObject.SetActive(false);
            }
        }
        foreach (var item in tenReward.Keys)
        {
            if (tenReward[item] != null)
            {
                tenReward[item].gameObject.SetActive(false);
            }
        }
        // A ring counts as in progress only when a task is present and the ring count is from 1 to
        // 10. Anything else falls to the finished layout below.
        if (curInfo != null && GameCenter.taskMng.curguildeCount <= 10 && GameCenter.taskMng.curguildeCount > 0)
        {
            go.SetActive(curInfo.TaskState != TaskStateType.Finished);

            finished.SetActive(curInfo.TaskState == TaskStateType.Finished);

            oneKeytoTen.SetActive(true);
            guildTaskDesc.gameObject.SetActive(true);

            // Rings already done are the count minus one. With curguildeCount 4, cur is 3, the
            // label reads 3/10, the slider shows 0.3 and the one-key price is (10 - 3) * 20 = 140.
            int cur = Mathf.Clamp(GameCenter.taskMng.curguildeCount - 1, 0, 10);



            if (countLab != null)
            {
                countLab.text = "[b]" + cur.ToString() + "/10";
            }
            if (countSlider != null)
            {
                countSlider.value = cur / 10f;
            }
            if (guildTaskNameLabel != null)
            {
                guildTaskNameLabel.text = curInfo.TaskName;
            }
            if (guildTaskDesc != null)
            {
                guildTaskDesc.text = "[b]" + curInfo.TaskDescription;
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
                tenRewardLab.text = "[b]" + (10 - cur) * 20;
            }

            // Stored for AskFinishAllPostTask, which sends it unchanged.
            cost = (10 - cur) * 20;
            // The first time an index is seen, an icon is created from the oneTemp template under
            // parent. On later refreshes that icon is refilled in place.
            for (int i = 0; i < curInfo.RewardList.Count; i++)
            {
                if (!oneReward.ContainsKey(i))
                {
                    ItemUI temp = Instantiate<ItemUI>(this.oneTemp);
                    temp.transform.SetParent(this.parent.transform, false);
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

            // Repositioning after the loop makes the grid lay out the icons that were just shown
            // or hidden.
            parent.Reposition();
            // Same pooling for the ten-ring popup, using the ready-made EquipmentInfo entries in
            // taskMng.rewardList.
            for (int i = 0; i < GameCenter.taskMng.rewardList.Count; i++)
            {
                if (!tenReward.ContainsKey(i))
                {
                    ItemUI temp = Instantiate<ItemUI>(this.tenrward);
                    temp.transform.SetParent(this.tenRewardClose.transform, false);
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
            // Finished layout: a full bar and zero rewards, with the description, one-key, finish
            // and go buttons hidden.
            if (countLab != null)
            {
                countLab.text = "[b]" + "10/10";
            }
            if (countSlider != null)
            {
                countSlider.value = 1;
            }
            if (taskMu != null)
            {
                taskMu.text = "[b]";
            }
            if (rewardCount != null)
            {
                rewardCount.text = "[b]" + "0";
            }
            if (rewardExp != null)
            {
                rewardExp.text = "[b]" +"0";
            }
            if (tenRewardLab != null)
            {
                tenRewardLab.text = "[b]" + "0";
            }

            guildTaskDesc.gameObject.SetActive(false);
            oneKeytoTen.SetActive(false);
            finished.SetActive(false);
            go.SetActive(false);
        }

    }

    /// <summary>
    /// 去做公会任务
    /// </summary>
    public void GoToDoTask(GameObject obj)
    {
        // Starts tracing curInfo, the task Refresh last read, then switches to the main fight,
        // skill and mini-map UIs.
        GameCenter.curMainPlayer.GoTraceTask(curInfo);
        GameCenter.uIMng.SwitchToUI(GUIType.MAINFIGHT, GUIType.NONE);
        GameCenter.uIMng.SwitchToUI(GUIType.SKILLRELEASE, GUIType.NONE);
        GameCenter.uIMng.SwitchToUI(GUIType.LITTLEMAP, GUIType.NONE);
    }

    public void AskFinishCurPostTask(GameObject gg)
    {
        GameCenter.taskMng.C2S_AskFinishCurGuildeTask();
    }

    public void AskFinishAllPostTask(GameObject obj)
    {
        // Sends the cost from the last Refresh; it is not computed again here.
        GameCenter.taskMng.AskFinishAllGuildeTask(cost);   //元宝的一键完成
    }

    //直接领取十环奖励
    public void AskTenCountReward(GameObject obj)
    {
        GameCenter.taskMng.C2S_AskTenCountReward(TaskType.GuildeDaily);
    }

    private void ToJoinGuild(GameObject obj)
    {
        // The guild creation screen opens only when the click carries a sender object.
        if (obj != null)
        {
            GameCenter.uIMng.SwitchToUI(GUIType.GUILDCREATE, GUIType.NONE);            //打开创建公会界面
        }
    }
}
