/*
 * Drives the arena window. On wake it asks the arena manager for arena info, and the reply raised
 * through OnGetArenaEvent runs RefreshTime. RefreshTime copies the manager's ArenaData into
 * curData and fills rank, power, remaining challenges, the cooldown timer, the opponent slots and
 * three reward grids. Reward icons are spawned once per list index into everyItems, dailyItems and
 * allItems, refilled on later refreshes, and handed back to the spawner in OnDestroy. Buttons send
 * requests for new opponents, records, a cooldown reset or extra challenges through the arena
 * manager, and its events redraw the matching part.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public class ArenaWnd : GUIBase
{
	public UISprite headIcon;
	public UILabel rankLab;
	public UILabel fightLab;
    public GameObject hornorMallObj;
    public UILabel leftTimesLab;
    public GameObject buyTimesBtn;
    public GameObject chanllengeObj;
    public UITimer timer;
    public GameObject recordObj;
    public UILabel recordLab;
    public UISprite entourageIcon;
    public GameObject noRankObj;
    public UIGrid everyTimesFather;
    public UIGrid dailyFather;
    public UIGrid rewardFather;

    public GameObject adversoryBtn;
    public GameObject rankBtn;
    public GameObject closeBtn;

    /// <summary>
    /// Snapshot of the manager's arena data, set only in RefreshTime. RefreshOpponent and the click
    /// handlers read it, so they expect RefreshTime to have run first.
    /// </summary>
    protected ArenaData curData;
    /// <summary>
    /// Reward icon pools keyed by position in the drop list. everyItems fills everyTimesFather,
    /// dailyItems fills dailyFather and allItems (weekly rewards) fills rewardFather. An index is
    /// spawned the first time it is needed and reused afterwards.
    /// </summary>
    private Dictionary<int,ItemUI> everyItems = new Dictionary<int,ItemUI>();
    private Dictionary<int, ItemUI> dailyItems = new Dictionary<int, ItemUI>();
    private Dictionary<int, ItemUI> allItems = new Dictionary<int, ItemUI>();
    /// <summary>
    /// Opponent slots; enemies beyond the array length are not shown.
    /// </summary>
    public ArenaItem[] items = new ArenaItem[3];
    /// <summary>
    /// Defaults used when config entries 1108 and 1107 are missing. diamond is the price of one
    /// extra challenge purchase and maxBuyTimes is the purchase cap; OnOpen overwrites both from
    /// config.
    /// </summary>
    private int diamond = 10;
    private int maxBuyTimes = 5;

    void Awake()
    {
        // The reply arrives through OnGetArenaEvent and triggers RefreshTime. The record panel
        // stays hidden until CheckRecord fills it.
        GameCenter.arenaMng.C2S_AskArenaInfo();
        recordObj.SetActive(false);

        mutualExclusion = true;
        if (adversoryBtn != null)
        {
            UIEventListener.Get(adversoryBtn).onClick = ClickChangeChallengers;
        }

        if (rankBtn != null)
        {
            UIEventListener.Get(rankBtn).onClick = ClickRank;
        }

        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick = CloseWnd;
        }

        if (buyTimesBtn != null)
        {
            UIEventListener.Get(buyTimesBtn).onClick = OnClickBuyTimes;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        ParaConfigRef diamondRef = ConfigMng.Instance.GetParaRef(1108);
        if (diamondRef != null)
        {
            diamond = (int)diamondRef.val;
        }
        ParaConfigRef maxbuyRef = ConfigMng.Instance.GetParaRef(1107);
        if (maxbuyRef != null)
        {
            maxBuyTimes = (int)maxbuyRef.val;
        }

        headIcon.spriteName = GameCenter.mainPlayerMng.MainPlayerInfo.IconName;
        RefreshEntourageIcon();
        Refresh();
    }

    protected override void OnClose()
    {
        base.OnClose();
        // Resets the next-window target that ResetTime may have pointed at the arena.
        InventoryUtility.SetNextWndType(GUIType.NONE, SubGUIType.NONE);
    }

    protected override void HandEvent(bool _bind)
    {
        // Subscribes when _bind is true and removes the same handlers when false. Each += has a
        // matching -=, so bind and unbind calls must pair up or a handler runs more than once per
        // event.
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.arenaMng.OnChallengersChangeEvent += RefreshOpponent;
            GameCenter.arenaMng.OnGetArenaEvent += RefreshTime;
            GameCenter.arenaMng.OnGetRecordEvent += CheckRecord;
            GameCenter.arenaMng.OnRefreshSuccessEvent += Refresh;

            GameCenter.entourageMng.OnUsingEntourageChangeEvent += RefreshEntourageIcon;
        }
        else
        {
            GameCenter.arenaMng.OnGetArenaEvent -= RefreshTime;
            GameCenter.arenaMng.OnChallengersChangeEvent -= RefreshOpponent;
            GameCenter.arenaMng.OnGetRecordEvent -= CheckRecord;
            GameCenter.arenaMng.OnRefreshSuccessEvent -= Refresh;

            GameCenter.entourageMng.OnUsingEntourageChangeEvent -= RefreshEntourageIcon;
        }
    }
    void Refresh()
    {
        // Hides the cooldown panel after the manager reports a successful refresh. Only
        // RefreshTime shows it again, and only when refreshTime is nonzero.
        chanllengeObj.SetActive(false);
    }

    void RefreshEntourageIcon()
    {
        // Falls back to a fixed head sprite when no entourage is in use.
        if (GameCenter.entourageMng.CurUsingEntourageInfo == null)
            entourageIcon.spriteName = "i_h_019c";
        else
            entourageIcon.spriteName = GameCenter.entourageMng.CurUsingEntourageInfo.HeadIcon;
    }

    void RefreshTime()
    {
        curData = GameCenter.arenaMng.ArenaData;
        rankLab.text = "[b]" + curData.rank;
        fightLab.text = "[b]" + curData.fightValue;
        leftTimesLab.text = "[b]" + curData.challengeNum;
        // A nonzero refreshTime means a challenge cooldown is running. The timer gets an end point
        // on the realtimeSinceStartup clock: 60 remaining at 1000.4 s gives 60 + 1000 = 1060,
        // because the cast drops the fraction.
        if (curData.refreshTime != 0)
        {
            chanllengeObj.SetActive(true);
            timer.StartTimer(curData.refreshTime + (int)Time.realtimeSinceStartup);
            // When the countdown ends, the panel hides and the manager is told challenging is
            // allowed again.
            timer.onTimeOut = delegate (GameObject x)
            {
                chanllengeObj.SetActive(false);
                GameCenter.arenaMng.CanChallenge = true;
                return;
            };//倒计时结束事件
        }
        RefreshOpponent();

        // Hides weekly reward slots 0..Count-1 before RefreshReward refills them. With rank 0 they
        // stay hidden.
        for (int i = 0; i < allItems.Count; i++)
        {
            if (allItems[i] != null)
            {
                allItems[i].gameObject.SetActive(false);
            }
        }

        if (noRankObj != null)
        {
            noRankObj.SetActive(curData.rank == 0);
        }

        // Rank 0 means unranked: the no-rank marker is shown and no rank rewards are loaded.
        if (curData.rank != 0)
        {
            RefreshReward();
        }

        // The per-challenge reward preview comes from the drop list whose id is stored in config
        // entry 1106. Only indexes inside that list are refilled and shown.
        ParaConfigRef arenaDropRef = ConfigMng.Instance.GetParaRef(1106);
        if (arenaDropRef != null)
        {
            List<DropContentRef> dropList = ConfigMng.Instance.GetDropItemListByDropId(arenaDropRef.intVal);
            if (dropList != null)
            {
                for (int i = 0; i < dropList.Count; i++)
                {
                    EquipmentInfo equip = new EquipmentInfo(dropList[i].rewardItemId, dropList[i].rewardNum, EquipmentBelongTo.PREVIEW);
                    if (!everyItems.ContainsKey(i))
                    {
                        // Spawns a slot only for a new index and refills existing ones in place,
                        // so each index owns at most one ItemUI.
                        ItemUI item = GameCenter.spawner.SpawnItemUI(everyTimesFather.transform, Vector3.zero, Vector3.one, true);
                        item.FillInfo(equip);
                        everyItems[i] = item;
                        everyItems[i].gameObject.SetActive(true);
                    }
                    else
                    {
                        everyItems[i].FillInfo(equip);
                        everyItems[i].gameObject.SetActive(true);
                    }
                }
                if (everyTimesFather != null)
                {
                    // Lays out the grid again after its children were activated.
                    everyTimesFather.Reposition();
                }
            }
            else
            {
                Debug.LogError("掉落表找不到配置ID为："+arenaDropRef.intVal+"的配置，为0请检查竞技场配表");
            }
        }
        else
        {
            Debug.LogError("常量表找不到配置ID为：1106的配置");
        }
    }

    private void RefreshReward()
    {
        // Looks up the reward row for the current rank. Without a row nothing is refilled, and the
        // weekly slots stay hidden from RefreshTime.
        ArenaRewardRef reward = ConfigMng.Instance.GetArenaRewardRef(curData.rank);
        if (reward == null)
        {
            Debug.Log("null");
            return;
        }
        // The daily and weekly drop lists fill their pools the same way the per-challenge list
        // does in RefreshTime.
        List<DropContentRef> daily = ConfigMng.Instance.GetDropItemListByDropId(reward.dailyReward);
        if (daily != null)
        {
            for (int i = 0; i < daily.Count; i++)
            {
                EquipmentInfo equip = new EquipmentInfo(daily[i].rewardItemId, daily[i].rewardNum, EquipmentBelongTo.PREVIEW);
                if (!dailyItems.ContainsKey(i))
                {
                    ItemUI item = GameCenter.spawner.SpawnItemUI(dailyFather.transform, Vector3.zero, Vector3.one, true);
                    item.FillInfo(equip);
                    dailyItems[i] = item;
                    dailyItems[i].gameObject.SetActive(true);
                }
                else
                {
                    dailyItems[i].FillInfo(equip);
                    dailyItems[i].gameObject.SetActive(true);
                }
            }
            if (dailyFather != null)
            {
                dailyFather.Reposition();
            }
        }
        else
        {
            Debug.LogError("掉落表找不到配置ID为：" + reward.dailyReward + "的配置，为0请检查竞技场配表");
        }

        //周奖励
        List<DropContentRef> weeks = ConfigMng.Instance.GetDropItemListByDropId(reward.weekReward);
        if (weeks != null)
        {
            for (int i = 0; i < weeks.Count; i++)
            {
                EquipmentInfo equip = new EquipmentInfo(weeks[i].rewardItemId, weeks[i].rewardNum, EquipmentBelongTo.PREVIEW);
                if (!allItems.ContainsKey(i))
                {
                    ItemUI item = GameCenter.spawner.SpawnItemUI(rewardFather.transform, Vector3.zero, Vector3.one, true);
                    item.FillInfo(equip);
                    allItems[i] = item;
                    allItems[i].gameObject.SetActive(true);
                }
                else
                {
                    allItems[i].FillInfo(equip);
                    allItems[i].gameObject.SetActive(true);
                }
            }
            if (rewardFather != null)
            {
                rewardFather.Reposition();
            }
        }
        else
        {
            Debug.LogError("掉落表找不到配置ID为：" + reward.weekReward + "的配置，为0请检查竞技场配表");
        }
    }

    private void RefreshOpponent()
    {
        // Hides every slot first, then shows one per enemy; with 2 enemies and 3 slots, the third
        // stays hidden. Each shown slot also receives challengeNum.
        for (int i = 0; i < items.Length; i++)
        {
            if (items[i] != null)
            {
                items[i].gameObject.SetActive(false);
            }
        }
        
        for (int i = 0; i < curData.enemyList.Count; i++)
        {
            if (items.Length < i + 1) break;
            items[i].SetData(curData.enemyList[i], curData.challengeNum);
            items[i].gameObject.SetActive(true);
        }
    }

    void CheckRecord()
    {
        // Joins the manager's record entries with a newline after each, then opens the record
        // panel. ClickRecord requests the records, and the manager's OnGetRecordEvent calls this
        // method.
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < GameCenter.arenaMng.Record.Count; i++)
        {
            sb.Append(GameCenter.arenaMng.Record[i]);
            sb.Append("\n");
        }
        recordLab.text = sb.ToString();
        recordObj.SetActive(true);
    }

    void ClickRank(GameObject go)
    {
        // Tells the ranking manager which tab to open before switching windows.
        GameCenter.rankingMng.needOpenRankType = NewRankType.ARENA;
        GameCenter.uIMng.SwitchToUI(GUIType.RANKING);
    }

    public void ClickRecord()
    {
        GameCenter.arenaMng.C2S_AskRecord();
    }

    public void CloseRecord()
    {
        recordObj.SetActive(false);
    }

    void CloseWnd(GameObject go)
    {
        TryClose();
    }

    public void ClickChangeChallengers(GameObject obj)
    {
        // Ranks 1 to 14 may not refresh opponents and get client message 167. Rank 0 (unranked)
        // and ranks of 15 or more send the request, so rank 14 is refused and rank 15 goes
        // through.
        if (curData.rank < 15 && curData.rank != 0)
        {
            GameCenter.messageMng.AddClientMsg(167);
            return;
        }
        GameCenter.arenaMng.C2S_RefreshChallengers();
    }

    public void ResetTime()
    {
        // Bound and unbound diamonds are summed and compared with 30. Below that the player is
        // offered a recharge, and the next window is set to the arena first; OnClose clears that
        // target again.
        if (GameCenter.mainPlayerMng.MainPlayerInfo.BindDiamondCount + GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount < 30)
        {
            GameCenter.messageMng.AddClientMsg(137, delegate(object[] param)
            {
                //关闭界面将界面设置为竞技场界面
                InventoryUtility.SetNextWndType(GUIType.ARENE, SubGUIType.NONE);
                GameCenter.uIMng.SwitchToUI(GUIType.NEWRECHARGEWND, SubGUIType.RECHARGE);
            });
        }
        else
        {
            GameCenter.arenaMng.C2S_AskResetCD();
        }
    }

    void OnClickBuyTimes(GameObject go)
    {
        // Only unbound diamonds count here, unlike ResetTime. With diamond 10, maxBuyTimes 5 and
        // buyTimes 3, the confirm dialog gets "10" and "2" and sends the purchase only on confirm.
        // At buyTimes 5, message 1141 is shown instead.
        if (diamond <= GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount )
        {
            if (maxBuyTimes > curData.buyTimes)
            {
                GameCenter.messageMng.AddClientMsg(1134, new string[] { diamond.ToString(), (maxBuyTimes - curData.buyTimes).ToString() }, delegate(object[] param)
                {
                    GameCenter.arenaMng.C2S_AskBuyTimes();
                }, delegate(object[] param) {});
            }
            else
            {
                GameCenter.messageMng.AddClientMsg(1141);
            }
        }
        else
        {
            GameCenter.messageMng.AddClientMsg(137, delegate(object[] param)
            {
                GameCenter.uIMng.SwitchToUI(GUIType.NEWRECHARGEWND, SubGUIType.RECHARGE);
            }, delegate(object[] param) {});
        }
    }

    void OnDestroy()
    {
        // Returns every pooled reward icon to the spawner, since the spawner created them.
        foreach (var key in allItems)
        {
            GameCenter.spawner.DespawnItemUI(key.Value);
        }
        allItems.Clear();

        foreach (var key in dailyItems)
        {
            GameCenter.spawner.DespawnItemUI(key.Value);
        }
        dailyItems.Clear();

        foreach (var key in everyItems)
        {
            GameCenter.spawner.DespawnItemUI(key.Value);
        }
        everyItems.Clear();
    }
}
