/*
 * Lists the hero expedition tasks under way and shows a reward panel when a task reward arrives.
 * Refresh reads the manager's task dictionary and draws one row per task, reusing rows keyed by
 * server instance ID. ShowReward reads the finished-task hero list, the fixed reward list and the
 * extra reward item, and fills cached head and item slots. Both run from manager events bound in
 * HandEvent, and Refresh also runs on open. Rows are hidden and reused rather than destroyed, so
 * the caches only grow until OnDestroy.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroDoingTaskWnd : SubWnd 
{
    public UIGrid taskfather;				//任务列表
    public UILabel taskNumLab;			    //任务数量
    public GameObject rewardObj;            //奖励物品
    public UIGrid headGrid;					//头像表
    public HeroNeedItem headItem;			//头像模板
    public UIGrid itemGrid;					//物品表
    public GameObject extraObj;             //额外奖励物品
    public UIGrid extraItemGrid;            //额外奖励物品表
    public UIButton sureBtn;				//确定按钮
    public GameObject noMyHeroDes;          //派遣自己的英雄描述
    
    protected EntourageInfo entourageInfo;
    protected int entourageID;
    protected HeroExpeditionSingle heroSingle;
    protected EquipmentInfo rewardEqInfo;

    /// <summary>
    /// These are row caches: task rows by server instance ID, and head and reward slots by
    /// position. Fixed rewards use keys 0 to Count-1, and the extra reward takes the next key.
    /// </summary>
    protected Dictionary<ulong, HeroSingleTask> allTaskItems = new Dictionary<ulong, HeroSingleTask>();
    protected Dictionary<int, HeroNeedItem> headItems = new Dictionary<int, HeroNeedItem>();
    protected Dictionary<int, ItemUI> rewardItems = new Dictionary<int, ItemUI>();
    protected List<HeroExpeditionInfo> doingList = new List<HeroExpeditionInfo>();
    protected List<HeroExpeditionInfo> taskList = new List<HeroExpeditionInfo>();

    void Awake()
    {
        // Asks the server for task data once, when the component wakes; rows are drawn by Refresh
        // when OnGetDoingTaskEvent fires or the window opens.
        GameCenter.heroExpeditionMng.C2S_AskHeroTask(2);
        if (sureBtn != null)
        {
            UIEventListener.Get(sureBtn.gameObject).onClick = CloseCheckReward;
        }
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.heroExpeditionMng.OnGetDoingTaskEvent += Refresh;
            GameCenter.heroExpeditionMng.OnGetTaskRewardEvent += ShowReward;
        }
        else
        {
            GameCenter.heroExpeditionMng.OnGetDoingTaskEvent -= Refresh;
            GameCenter.heroExpeditionMng.OnGetTaskRewardEvent -= ShowReward;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        Refresh();
    }

    protected void Refresh()
    {
        FDictionary taskDic = GameCenter.heroExpeditionMng.HeroDoingTaskDic;
        // Without a dictionary nothing is touched, so rows from the previous refresh stay as they
        // were.
        if (taskDic == null)
        {
            Debug.LogError("英雄远征任务列表为空，quatetra");
            return;
        }
        if (taskfather != null)
        {
            doingList.Clear();
            taskList.Clear();
            // Every cached row is hidden first and only tasks still in the dictionary are shown
            // again below, so a task that has disappeared keeps its row hidden.
            foreach (ulong key in allTaskItems.Keys)
            {
                allTaskItems[key].gameObject.SetActive(false);
            }
            foreach (HeroExpeditionInfo taskInfo in taskDic.Values)
            {
                // Tasks with zero left time go first and the rest follow, each group in dictionary
                // order; for example, left times 30, 0, 10 are shown as 0, 30, 10.
                if (taskInfo.TaskLeftTime == 0)
                {
                    doingList.Add(taskInfo);
                }
                else
                {
                    taskList.Add(taskInfo);
                }
            }
            doingList.AddRange(taskList);

            for (int i = 0; i < doingList.Count; i++)
            {
                // A row is created only the first time an instance ID appears; later refreshes
                // rebind that row with the new data.
                if (!allTaskItems.ContainsKey(doingList[i].ServerInstanceID))
                {
                    HeroSingleTask task = HeroSingleTask.CreateNew(taskfather.transform);
                    task.SetData(doingList[i], true, SelectSingleTask);
                    allTaskItems[doingList[i].ServerInstanceID] = task;
                }
                else
                {
                    allTaskItems[doingList[i].ServerInstanceID].SetData(doingList[i], true, SelectSingleTask);
                }
                allTaskItems[doingList[i].ServerInstanceID].gameObject.SetActive(true);
            }
            taskfather.Reposition();
        }
        if (taskNumLab != null)
        {
            taskNumLab.text = "[b]" + taskDic.Count;
        }
    }

    protected void SelectSingleTask(HeroExpeditionInfo _data)
    {
    }

    protected void ShowReward()
    {
        // HideItems runs first, so slots left over from a longer earlier reward are not shown with
        // the new one.
        rewardObj.SetActive(true);
        HideItems();
        noMyHeroDes.SetActive(GameCenter.heroExpeditionMng.FinishTaskEnIDList.Count == 0);
        //英雄头像
        if (headGrid != null)
        {
            for (int i = 0; i < GameCenter.heroExpeditionMng.FinishTaskEnIDList.Count; i++)
            {
                // A hero missing from the entourage manager is only logged, and slot i is not
                // shown for it.
                entourageID = (int)GameCenter.heroExpeditionMng.FinishTaskEnIDList[i].id;
                entourageInfo = GameCenter.entourageMng.GetEntourageInfoById(entourageID);
                if (entourageInfo != null)
                {
                    heroSingle = new HeroExpeditionSingle(entourageInfo);

                    if (!headItems.ContainsKey(i))
                    {
                        HeroNeedItem newItem = CreateNew(headGrid.transform);
                        newItem.SetData(heroSingle, ClickHead);
                        headItems[i] = newItem;
                    }
                    else
                    {
                        headItems[i].SetData(heroSingle, ClickHead);
                    }
                    headItems[i].gameObject.SetActive(true);
                }
                else
                {
                    Debug.LogError("未找到ID为："+entourageID+"的英雄配置");
                }
            }
            headGrid.Reposition();
        }

        //固定奖励物品
        if (itemGrid != null)
        {
            for (int i = 0; i < GameCenter.heroExpeditionMng.FinishRewardList.Count; i++)
            {
                // Each fixed reward becomes a preview EquipmentInfo built from the entry's item ID
                // and count.
                rewardEqInfo = new EquipmentInfo((int)GameCenter.heroExpeditionMng.FinishRewardList[i].item_id, (int)GameCenter.heroExpeditionMng.FinishRewardList[i].item_num, EquipmentBelongTo.PREVIEW);

                if (!rewardItems.ContainsKey(i))
                {
                    ItemUI newItem = GameCenter.spawner.SpawnItemUI(itemGrid.transform, Vector3.zero, Vector3.one, true);
                    newItem.FillInfo(rewardEqInfo);
                    rewardItems[i] = newItem;
                }
                else
                {
                    // Reparenting matters because a key can move between grids. With 2 fixed
                    // rewards plus an extra one, key 2 sits in extraItemGrid; if the next reward
                    // has 3 fixed items, key 2 must move back to itemGrid.
                    rewardItems[i].transform.parent = itemGrid.transform;
                    rewardItems[i].FillInfo(rewardEqInfo);
                }
                rewardItems[i].gameObject.SetActive(true);
            }
            itemGrid.Reposition();
        }
        //额外奖励物品
        if (GameCenter.heroExpeditionMng.ExtraRewardItem != 0)
        {
            if (extraItemGrid != null)
            {
                // The extra reward uses the shared slot cache at the first key after the fixed
                // rewards, for example key 3 when there are 3 fixed rewards.
                int index = GameCenter.heroExpeditionMng.FinishRewardList.Count;
                rewardEqInfo = new EquipmentInfo(GameCenter.heroExpeditionMng.ExtraRewardItem, EquipmentBelongTo.PREVIEW);
                if (rewardEqInfo != null)
                {
                    if (!rewardItems.ContainsKey(index))
                    {
                        ItemUI newItem = GameCenter.spawner.SpawnItemUI(extraItemGrid.transform, Vector3.zero, Vector3.one, true);
                        newItem.FillInfo(rewardEqInfo);
                        rewardItems[index] = newItem;
                    }
                    else
                    {
                        // This slot is reparented for the same reason as above: it may last have
                        // held a fixed reward in itemGrid.
                        rewardItems[index].transform.parent = extraItemGrid.transform;
                        rewardItems[index].FillInfo(rewardEqInfo);
                    }
                    rewardItems[index].gameObject.SetActive(true);
                }
            }
            // extraObj is shown only when the manager reports a nonzero extra reward item.
            extraObj.SetActive(true);
        }
        else
        {
            extraObj.SetActive(false);
        }
    }

    protected void HideItems()
    {
        // Head rows may skip keys, so they are walked by value. Reward rows are indexed by keys 0
        // to Count-1, which matches the contiguous keys from zero that ShowReward fills.
        foreach (HeroNeedItem head in headItems.Values)
        {
            if (head != null)
            {
                head.gameObject.SetActive(false);
            }
        }
        for (int i = 0; i < rewardItems.Count; i++)
        {
            if (rewardItems[i] != null)
            {
                rewardItems[i].gameObject.SetActive(false);
            }
        }
    }

    protected void ClickHead(HeroExpeditionSingle _data, int _position)
    {
    }

    protected void CloseCheckReward(GameObject go)
    {
        rewardObj.SetActive(false);
    }

    protected HeroNeedItem CreateNew(Transform _panel)
    {
        // Clones the headItem template under the given grid with zero local position and unit
        // scale; ShowReward stores the clone in headItems.
        HeroNeedItem newObj = Object.Instantiate(headItem) as HeroNeedItem;
        newObj.transform.parent = _panel;
        newObj.transform.localPosition = Vector3.zero;
        newObj.transform.localScale = Vector3.one;
        newObj.gameObject.SetActive(true);
        return newObj;
    }

    void OnDestroy()
    {
        // Reward slots came from the spawner, so they are handed back to it before the cache is
        // cleared.
        foreach (var item in rewardItems)
        {
            GameCenter.spawner.DespawnItemUI(item.Value);
        }
        rewardItems.Clear();
    }
}
