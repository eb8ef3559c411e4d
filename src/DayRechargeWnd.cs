/*
 * Builds a list of recharge-reward rows. DayRechargeWnd sorts the manager's rechargeDayList and
 * keeps one DayItemUI per list index. It instantiates a row from the prefab the first time an
 * index appears and re-feeds the existing row on later refreshes. Each DayItemUI spawns its reward
 * item widgets and uses the recharge-reward manager's counters to choose which of the recharge,
 * receive, already-got or wait buttons, or the progress label, to show. The window rebuilds the
 * list on open and on the reward, receive and recharge-success events that HandEvent binds and
 * unbinds. A receive click only sends a claim request, and the row changes only when a later event
 * refreshes the list.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// One row of the list, holding a RechargeDayInfo and the reward widgets spawned for it.
/// </summary>
public class DayItemUI : MonoBehaviour
{
    public UILabel desOne;
    public UILabel desTwo;
    public GameObject rechargeBtn;
    public GameObject receiveBtn;
    public GameObject hasGot;
    public GameObject waitBtn;
    public UILabel addDaysLab;
    public UIGrid grid;

    /// <summary>
    /// Set only by SetData with a non-null info. RefreshGrow and OnClickGetReward both read it, so
    /// SetData has to run first.
    /// </summary>
    protected RechargeDayInfo continueInfo;
    /// <summary>
    /// Spawned reward widgets keyed by their index in rewardList. RefItem skips an index that is
    /// already present, and OnDestroy despawns every entry.
    /// </summary>
    private Dictionary<int, ItemUI> continueItems = new Dictionary<int, ItemUI>();

    /// <summary>
    /// Handlers are wired once, and either button may be left unassigned on the prefab.
    /// </summary>
    void Awake()
    {
        if (rechargeBtn != null)
        {
            UIEventListener.Get(rechargeBtn.gameObject).onClick = OnClickRecharge;
        }
        if (receiveBtn != null)
        {
            UIEventListener.Get(receiveBtn.gameObject).onClick = OnClickGetReward;
        }
    }

    void OnEnable()
    {
    }

    void OnDisable()
    {
    }

    /// <summary>
    /// The row with ID 1 is driven by the DaysSort, DaysReach and DaysReward counters. Every other
    /// ID compares its Days, ID and config preId against ContinueSort, ContinueReach and
    /// ContinueReward. A null info leaves the row exactly as it was.
    /// </summary>
    public void SetData(RechargeDayInfo _info)
    {
        if(_info != null)
        {
            continueInfo = _info;
            // Reward widgets are filled before the state buttons. RefreshGrow reads continueInfo,
            // so it has to follow the assignment above.
            RefreshGrow();
            if(_info.ID == 1)
            {
                // A DaysSort of 0 goes to the else branch, which shows the total and the recharge
                // button without looking at DaysReward.
                if(GameCenter.rechargeRewardMng.DaysSort != 0)
                {
                    if(desOne != null)
                    {
                        desOne.gameObject.SetActive(true);
                        TextReplaceConfigRef t = ConfigMng.Instance.GetTextReplaceConfigRef(17);
                        if(t != null)
                        {
                            // Text-replace config 17 is the template, and its #0# placeholder
                            // receives DaysReach, so a DaysReach of 120 renders as "120". The [b]
                            // prefix is NGUI bold markup.
                            desOne.text = "[b]" + t.textReplace.Replace("#0#", GameCenter.rechargeRewardMng.DaysReach.ToString());
                        }
                    }
                    if (desTwo != null)
                    {
                        desTwo.gameObject.SetActive(false);
                    }
                    // While DaysReward is 0, DaysReach alone picks the button: 299 shows recharge,
                    // while 300 or more shows receive. Any non-zero DaysReward shows only the
                    // already-got mark.
                    if(GameCenter.rechargeRewardMng.DaysReward == 0)
                    {
                        if(GameCenter.rechargeRewardMng.DaysReach < 300)
                        {
                            if(rechargeBtn != null)
                            {
                                rechargeBtn.SetActive(true);
                            }
                            if(receiveBtn != null)
                            {
                                receiveBtn.SetActive(false);
                            }
                            if(hasGot != null)
                            {
                                hasGot.SetActive(false);
                            }
                            if(waitBtn != null)
                            {
                                waitBtn.SetActive(false);
                            }
                            if (addDaysLab != null)
                            {
                                addDaysLab.gameObject.SetActive(false);
                            }
                        }
                        else
                        {
                            if(rechargeBtn != null)
                            {
                                rechargeBtn.SetActive(false);
                            }
                            if(receiveBtn != null)
                            {
                                receiveBtn.SetActive(true);
                            }
                            if(hasGot != null)
                            {
                                hasGot.SetActive(false);
                            }
                            if(waitBtn != null)
                            {
                                waitBtn.SetActive(false);
                            }
                            if (addDaysLab != null)
                            {
                                addDaysLab.gameObject.SetActive(false);
                            }
                        }
                    }
                    else
                    {
                        if(rechargeBtn != null)
                        {
                            rechargeBtn.SetActive(false);
                        }
                        if(receiveBtn != null)
                        {
                            receiveBtn.SetActive(false);
                        }
                        if(hasGot != null)
                        {
                            hasGot.SetActive(true);
                        }
                        if(waitBtn != null)
                        {
                            waitBtn.SetActive(false);
                        }
                        if (addDaysLab != null)
                        {
                            addDaysLab.gameObject.SetActive(false);
                        }
                    }
                }
                else
                {
                    if (desOne != null)
                    {
                        desOne.gameObject.SetActive(true);
                        TextReplaceConfigRef t = ConfigMng.Instance.GetTextReplaceConfigRef(17);
                        if (t != null)
                        {
                            desOne.text = "[b]" + t.textReplace.Replace("#0#", GameCenter.rechargeRewardMng.DaysReach.ToString());
                        }
                    }
                    if (desTwo != null)
                    {
                        desTwo.gameObject.SetActive(false);
                    }
                    if (rechargeBtn != null)
                    {
                        rechargeBtn.SetActive(true);
                    }
                    if (receiveBtn != null)
                    {
                        receiveBtn.SetActive(false);
                    }
                    if (hasGot != null)
                    {
                        hasGot.SetActive(false);
                    }
                    if (waitBtn != null)
                    {
                        waitBtn.SetActive(false);
                    }
                    if (addDaysLab != null)
                    {
                        addDaysLab.gameObject.SetActive(false);
                    }
                }
            }
            else
            {
                // Rows other than ID 1 hide the config total and show their own Des text in
                // desTwo.
                if (desOne != null)
                {
                    desOne.gameObject.SetActive(false);
                }
                if(desTwo != null)
                {
                    desTwo.gameObject.SetActive(true);
                    desTwo.text = "[b]" + _info.Des;
                }

                // A ContinueSort of 0 goes to the else branch, which shows the progress label with
                // 0 reached days.
                if(GameCenter.rechargeRewardMng.ContinueSort != 0)
                {
                    // If this row's Days is not yet reached, the progress label is shown. Once it
                    // is reached, IDs up to ContinueReward count as already got; for example, with
                    // ContinueReward 2, rows 1 and 2 show the got mark.
                    if(_info.Days <= GameCenter.rechargeRewardMng.ContinueReach)
                    {
                        if(_info.ID <= GameCenter.rechargeRewardMng.ContinueReward)
                        {
                            if (rechargeBtn != null)
                            {
                                rechargeBtn.SetActive(false);
                            }
                            if (receiveBtn != null)
                            {
                                receiveBtn.SetActive(false);
                            }
                            if (hasGot != null)
                            {
                                hasGot.SetActive(true);
                            }
                            if (waitBtn != null)
                            {
                                waitBtn.SetActive(false);
                            }
                            if (addDaysLab != null)
                            {
                                addDaysLab.gameObject.SetActive(false);
                            }
                        }
                        else if(_info.ID > GameCenter.rechargeRewardMng.ContinueReward)
                        {
                            // For a reached row above ContinueReward, the row's preId in the
                            // days-reward config decides. With ContinueReward 3, preId 3 enables
                            // receive and preId 4 shows wait. If the config entry is missing, no
                            // button is touched, so the previous state stays.
                            RechargeDaysRewardRef reward = ConfigMng.Instance.GetRechargeDaysRewardRef(_info.ID);
                            if(reward != null)
                            {
                                if(reward.preId <= GameCenter.rechargeRewardMng.ContinueReward)
                                {
                                    if (rechargeBtn != null)
                                    {
                                        rechargeBtn.SetActive(false);
                                    }
                                    if (receiveBtn != null)
                                    {
                                        receiveBtn.SetActive(true);
                                    }
                                    if (hasGot != null)
                                    {
                                        hasGot.SetActive(false);
                                    }
                                    if (waitBtn != null)
                                    {
                                        waitBtn.SetActive(false);
                                    }
                                    if (addDaysLab != null)
                                    {
                                        addDaysLab.gameObject.SetActive(false);
                                    }
                                }
                                else if(reward.preId > GameCenter.rechargeRewardMng.ContinueReward)
                                {
                                    if (rechargeBtn != null)
                                    {
                                        rechargeBtn.SetActive(false);
                                    }
                                    if (receiveBtn != null)
                                    {
                                        receiveBtn.SetActive(false);
                                    }
                                    if (hasGot != null)
                                    {
                                        hasGot.SetActive(false);
                                    }
                                    if (waitBtn != null)
                                    {
                                        waitBtn.SetActive(true);
                                    }
                                    if (addDaysLab != null)
                                    {
                                        addDaysLab.gameObject.SetActive(false);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        if(rechargeBtn != null)
                        {
                            rechargeBtn.SetActive(false);
                        }
                        if(receiveBtn != null)
                        {
                            receiveBtn.SetActive(false);
                        }
                        if(hasGot != null)
                        {
                            hasGot.SetActive(false);
                        }
                        if(waitBtn != null)
                        {
                            waitBtn.SetActive(false);
                        }
                        if(addDaysLab != null)
                        {
                            addDaysLab.gameObject.SetActive(true);
                            // Text-replace config 18 fills #0# with ContinueReach and #1# with
                            // this row's Days. Reaching 2 of 5 days inserts "2" and "5".
                            TextReplaceConfigRef t = ConfigMng.Instance.GetTextReplaceConfigRef(18);
                            if(t != null)
                            {
                                addDaysLab.text = "[b]" + t.textReplace.Replace("#0#",GameCenter.rechargeRewardMng.ContinueReach.ToString()).Replace("#1#",_info.Days.ToString());
                            }
                        }
                    }
                }
                else
                {
                    if (rechargeBtn != null)
                    {
                        rechargeBtn.SetActive(false);
                    }
                    if (receiveBtn != null)
                    {
                        receiveBtn.SetActive(false);
                    }
                    if (hasGot != null)
                    {
                        hasGot.SetActive(false);
                    }
                    if (waitBtn != null)
                    {
                        waitBtn.SetActive(false);
                    }
                    if (addDaysLab != null)
                    {
                        addDaysLab.gameObject.SetActive(true);
                        TextReplaceConfigRef t = ConfigMng.Instance.GetTextReplaceConfigRef(18);
                        if (t != null)
                        {
                            // Uses the same template as the reached-days case, but the reached
                            // count is fixed at "0" because no continue sort is active.
                            addDaysLab.text = "[b]" + t.textReplace.Replace("#0#","0").Replace("#1#", _info.Days.ToString());
                        }
                    }
                }
            }
        }
    }


    /// <summary>
    /// Public way to refill the reward widgets. It returns without doing anything until SetData has
    /// stored an info.
    /// </summary>
    public void RefreshGrow()
    {
        if (continueInfo == null)
        {
            return;
        }

        RefItem(continueInfo);
    }

    /// <summary>
    /// Spawns and fills a widget only for rewardList indexes that are not yet in continueItems.
    /// Indexes already present keep the contents they were first filled with, and widgets at
    /// indexes beyond the list are not touched.
    /// </summary>
    private void RefItem(RechargeDayInfo _info)
    {
        for (int i = 0; i < _info.rewardList.Count; i++)
        {
            EquipmentInfo equip = _info.rewardList[i];
            if (!continueItems.ContainsKey(i))
            {
                // Widgets are spawned under the grid so that Reposition can lay them out.
                ItemUI item = GameCenter.spawner.SpawnItemUI(grid.transform, Vector3.zero, Vector3.one);
                item.FillInfo(equip);
                continueItems.Add(i, item);
            }
            if (grid != null)
            {
                grid.Reposition();
            }
        }
    }

    /// <summary>
    /// Hands every spawned widget back to the spawner, then clears the map so no entry refers to a
    /// despawned widget.
    /// </summary>
    void OnDestroy()
    {
        foreach (var item in continueItems)
        {
            GameCenter.spawner.DespawnItemUI(item.Value);
        }
        continueItems.Clear();
    }

    public void OnClickRecharge(GameObject _obj)
    {
        // Hides this window before switching. It also clears the next-window type and opens the
        // recharge sub-page of the recharge window.
        GameCenter.uIMng.HideGUI(GUIType.DAYCHARGEWND);
        InventoryUtility.SetNextWndType(GUIType.NONE);
        GameCenter.uIMng.SwitchToUI(GUIType.NEWRECHARGEWND, SubGUIType.RECHARGE);
    }

    public void OnClickGetReward(GameObject _obj)
    {
        // ID 1 claims through the days-reward request and every other ID through the
        // continue-reward request. Both pass the stored continueInfo.
        if(continueInfo.ID == 1)
        {
            GameCenter.rechargeRewardMng.C2S_AskGetDaysReward(continueInfo);
        }
        else
        {
            GameCenter.rechargeRewardMng.C2S_AskGetContinueReward(continueInfo);
        }
    }
}

/// <summary>
/// Window showing one DayItemUI per entry of rechargeRewardMng.rechargeDayList, plus an activity
/// countdown.
/// </summary>
public class DayRechargeWnd : GUIBase
{
    public UITimer timeLab;
    public UIScrollView view;
    public UIPanel panel;
    public UIGrid grid;
    public DayItemUI prefab;
    /// <summary>
    /// Vertical distance per list index that SetPaneloffset multiplies to scroll the panel.
    /// </summary>
    public float panelDiffValue;

    /// <summary>
    /// Panel position captured in Awake. SetPaneloffset always offsets from this value, so repeated
    /// calls do not add up.
    /// </summary>
    protected Vector3 panelLocalPosition;
    public ChargeRewardType rewardType;
    /// <summary>
    /// Rows keyed by sorted list index. They are reused across refreshes, and nothing here removes
    /// them.
    /// </summary>
    private Dictionary<int, DayItemUI> allItems = new Dictionary<int, DayItemUI>();

    void Awake()
    {
        layer = GUIZLayer.TOPWINDOW;
        mutualExclusion = true;
        // panel must be assigned, because its starting local position is read here.
        panelLocalPosition = panel.transform.localPosition;
    }

    void OnEnable()
    {
    }

    void OnDisable()
    {
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // Each time the window opens, the countdown restarts first and then the list is rebuilt.
        RefTimes();
        Refresh();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    /// <summary>
    /// Called with true to subscribe and false to unsubscribe. The same three handlers are removed,
    /// so the manager events stop refreshing this window after unbinding.
    /// </summary>
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            // For each event, C# overload resolution picks the Refresh that matches that event's
            // delegate type.
            GameCenter.rechargeRewardMng.OnRechargeRewardEvent += Refresh;
            GameCenter.rechargeRewardMng.OnReceiveEvent += Refresh;
            GameCenter.rechargeMng.OnRechargeSuccEvent += Refresh;
        }
        else
        {
            GameCenter.rechargeRewardMng.OnRechargeRewardEvent -= Refresh;
            GameCenter.rechargeRewardMng.OnReceiveEvent -= Refresh;
            GameCenter.rechargeMng.OnRechargeSuccEvent -= Refresh;
        }
    }

    /// <summary>
    /// Counts down commonHeroEquipMng.ActivitiesTimes and hides the label when the timer runs out.
    /// With zero or negative time, the label is hidden at once.
    /// </summary>
    private void RefTimes()
    {
        if (timeLab != null)
        {
            timeLab.gameObject.SetActive(true);
            if (GameCenter.commonHeroEquipMng.ActivitiesTimes > 0)
            {
                timeLab.StartIntervalTimer(GameCenter.commonHeroEquipMng.ActivitiesTimes);
                timeLab.onTimeOut = delegate(GameObject x)
                {
                    timeLab.gameObject.SetActive(false);
                };
            }
            else
            {
                timeLab.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Both Refresh overloads ignore their argument and rebuild the whole list.
    /// </summary>
    public void Refresh(RechargeRewardInfoBase _info)
    {
        RefreshList();
    }

    private void Refresh()
    {
        RefreshList();
    }

    private void RefreshList()
    {
        // Sorts the manager's own list in place. Row i then shows the i-th sorted entry, so
        // RechargeDayComparer decides which info each reused row receives.
        GameCenter.rechargeRewardMng.rechargeDayList.Sort(RechargeDayComparer.Instance);
        List<RechargeDayInfo> tmpList = GameCenter.rechargeRewardMng.rechargeDayList;
        for (int i = 0; i < tmpList.Count; i++)
        {
            // A new index gets a freshly instantiated row. A known index refills its reused row
            // and reactivates it. Rows at indexes past the list length stay as they were.
            if (!allItems.ContainsKey(i))
            {
                DayItemUI item = CreateNew(tmpList[i], grid.transform);
                item.SetData(tmpList[i]);
                allItems.Add(i, item);
            }
            else
            {
                allItems[i].SetData(tmpList[i]);
                allItems[i].gameObject.SetActive(true);
            }
        }

        if (grid != null)
        {
            grid.Reposition();
        }
    }

    /// <summary>
    /// Scrolls so that the first claimable index from UpdateFirstRewardCanGet sits near the top.
    /// Indexes 0 and 1 leave the panel alone. With a chargeGrowList of 10, ind 4 and panelDiffValue
    /// 100 give a height of 300. The panel moves up 300 while clipOffset moves down 300, which
    /// scrolls the content. Any ind of 8 or more instead drags the scroll view to its bottom, but
    /// only if it can scroll vertically.
    /// </summary>
    private void SetPaneloffset()
    {
        int ind = GameCenter.rechargeRewardMng.UpdateFirstRewardCanGet(rewardType);
        if (ind > 1)
        {
            if (ind < GameCenter.rechargeRewardMng.chargeGrowList.Count - 2)
            {
                float height = panelDiffValue * (ind - 1);
                panel.clipOffset = new Vector2(0, -height);
                panel.transform.localPosition = new Vector3(panelLocalPosition.x, panelLocalPosition.y + height, panelLocalPosition.z);
            }
            else
            {
                if (view.shouldMoveVertically)
                {
                    view.SetDragAmount(0.01f, 1, false);
                }
            }
        }
    }

    public DayItemUI CreateNew(RechargeDayInfo _info, Transform _parent)
    {
        // Places the row under _parent with zero local position and unit scale, then activates it;
        // the caller fills it with SetData.
        DayItemUI item = GameObject.Instantiate(prefab) as DayItemUI;
        item.transform.parent = _parent;
        item.transform.localPosition = Vector3.zero;
        item.transform.localScale = Vector3.one;
        item.gameObject.SetActive(true);

        return item;
    }
}
