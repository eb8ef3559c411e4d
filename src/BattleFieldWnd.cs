/*
 * Battle field selection window. Refresh runs on battle-times and match success or cancel events.
 * It copies the manager's battle dictionary into a sorted list, creates or updates one
 * BattleItemUI per BattleID, and then simulates a click on one entry. Each entry carries
 * RefreshBattleItem as its callback. That method stores the chosen BattleFieldInfo in refData,
 * computes the remaining entries, shows that battle's map art, decides which match buttons are
 * visible and fills the reward grid. The match and cancel handlers then act on refData, so a
 * battle must have been selected first.
 */
using System.Collections.Generic;
using System.Timers;
using UnityEngine;

//战场选择窗口
public class BattleFieldWnd : GUIBase
{
    //左侧滚动框
    public UIExGrid grid;
    //右侧物品滚动框
    public UIGrid itemGrid;
    public UIButton singleMatchBtn;
    public UIButton teamMatchBtn;
    public UIButton cancelBtn;
    //倒计时直接替换为待开启
    public GameObject noOpenObj;

    public GameObject mapOne;
    public GameObject mapTwo;
    public GameObject mapThree;
    public GameObject mapFour;
    public GameObject mapFive;
    public GameObject mapSix;
    public GameObject mapSeven;
    public GameObject mapEight;
    public GameObject mapNine;
    //额外参加
    public GameObject additionalObj;


    public GameObject closeBtn;

    public GameObject helpTeamGo;
    public UIButton createTeamBtn;
    public UIButton findTeamBtn;
    public GameObject closeHelpTeamGoBtn;

    protected int profID;

    /// <summary>
    /// Keyed by BattleID. An entry is created the first time its battle appears and is updated in
    /// place on later refreshes.
    /// </summary>
    private Dictionary<int, BattleItemUI> allItems = new Dictionary<int, BattleItemUI>();
    /// <summary>
    /// Keyed by reward slot index 0, 1, 2… in insertion order. HideItems depends on this, since it
    /// indexes 0 to Count-1.
    /// </summary>
    private Dictionary<int, ItemUI> dropItems = new Dictionary<int, ItemUI>();

    /// <summary>
    /// The currently selected battle. It stays null until the first selection, and the match and
    /// cancel handlers dereference it.
    /// </summary>
    protected BattleFieldInfo refData = null;
    /// <summary>
    /// Remaining entries, set in RefreshBattleItem as Times minus BattleUseTimes. For example,
    /// Times 3 and 1 used gives 2, which allows a single match; 0 or less blocks it with message
    /// 275.
    /// </summary>
    protected int freeIntoNum = 0;

    private List<EquipmentInfo> equipmentList = new List<EquipmentInfo>();
    /// <summary>
    /// The first Refresh selects the battle being matched, or else the first sorted battle. Later
    /// refreshes reselect refData instead.
    /// </summary>
    protected bool firstRun = true;
    //存储有限的
    protected List<BattleFieldInfo> battleList = new List<BattleFieldInfo>();

    private void Awake()
    {
        layer = GUIZLayer.TOPWINDOW; //提升层级
        mutualExclusion = true;//与其他互斥界面关闭

        // Sent once, when the window object is created. Refresh itself is driven by
        // OnBattleTimesDicUpdate, bound in HandEvent.
        GameCenter.battleFieldMng.C2S_RequestBattleUseNum();
        if (singleMatchBtn != null)
        {
            UIEventListener.Get(singleMatchBtn.gameObject).onClick = SingleMacth;
        }
        if (teamMatchBtn != null)
        {
            UIEventListener.Get(teamMatchBtn.gameObject).onClick = TeamMatch;
        }
        if (cancelBtn != null)
        {
            UIEventListener.Get(cancelBtn.gameObject).onClick = CancelMacth;
        }
        if (closeBtn != null)
        {
            // The close button goes through the base class TryClose.
            UIEventListener.Get(closeBtn).onClick = TryClose;
        }
        if (createTeamBtn != null)
        {
            UIEventListener.Get(createTeamBtn.gameObject).onClick = OnClickCreateTeamBtn;
        }
        if (findTeamBtn != null)
        {
            UIEventListener.Get(findTeamBtn.gameObject).onClick = OnClickFindTeamBtn;
        }
        if (closeHelpTeamGoBtn != null)
        {
            UIEventListener.Get(closeHelpTeamGoBtn).onClick = OnClickCloseHelpTeamGo;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen(); //记得最前面先调用父类的相关方法;
        // Caches MainPlayerInfo.Prof each time the window opens.
        profID = GameCenter.mainPlayerMng.MainPlayerInfo.Prof;

    }

    protected override void OnClose()
    {
        base.OnClose();

    }

    protected override void HandEvent(bool _bind)
    {
        // Binds on true and unbinds on false. All three events call Refresh, so starting or
        // cancelling a match re-evaluates the button states.
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.battleFieldMng.OnBattleTimesDicUpdate += Refresh;
            GameCenter.dungeonMng.OnSuccMatchBattleUpdate += Refresh;
            GameCenter.dungeonMng.OnCancleBattleMatchUpdate += Refresh;
        }
        else
        {
            GameCenter.battleFieldMng.OnBattleTimesDicUpdate -= Refresh;

            GameCenter.dungeonMng.OnSuccMatchBattleUpdate -= Refresh;
            GameCenter.dungeonMng.OnCancleBattleMatchUpdate -= Refresh;
        }
    }

    /// <summary>
    /// Checks run in this order: level, remaining entries, and not being in a team. Then the
    /// dungeon, toppk and devil managers are each asked whether they abandon their own match, and
    /// each gets a callback that sends the match request. As soon as one returns true, the chain
    /// stops and any request is left to that callback. The request is sent directly only when all
    /// three return false and the player is not in a guild dungeon team.
    /// </summary>
    private void SingleMacth(GameObject _obj)
    {
        // Level gate against refData.Level. Message 13 on failure is the same one TeamMatch uses
        // for level failures.
        if (GameCenter.mainPlayerMng.MainPlayerInfo.Level >= refData.Level)
        {
            if (freeIntoNum > 0)
            {
                //判断当前如果在队伍中的话;
                if (GameCenter.teamMng.isInTeam)
                {
                    GameCenter.messageMng.AddClientMsg(38);
                }
                else
                {
                    bool ret = GameCenter.dungeonMng.IsAbandonDungeonMatch(() =>
                    {
                        GameCenter.battleFieldMng.C2S_RequestMatchBattle((ulong)refData.ID);
                    });
                    if (!ret)
                    {
                        bool ret1 = GameCenter.toppkMng.IsAbandonToppkMatch(() =>
                        {
                            GameCenter.battleFieldMng.C2S_RequestMatchBattle((ulong)refData.ID);
                        });
                        if (!ret1)
                        {
                            bool ret2 = GameCenter.devilTeamMng.IsAbandonDevilMatch(() =>
                            {
                                GameCenter.battleFieldMng.C2S_RequestMatchBattle((ulong)refData.ID);
                            });
                            if (!ret2)
                            {
                                // This last check has no callback: in a guild dungeon team, no
                                // request is sent and message 417 is shown.
                                bool ret3 = GameCenter.guildMng.IsGuildDungeonTeam();
                                if (!ret3)
                                {
                                    GameCenter.battleFieldMng.C2S_RequestMatchBattle((ulong)refData.ID);
                                }
                                else
                                {
                                    GameCenter.messageMng.AddClientMsg(417);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                GameCenter.messageMng.AddClientMsg(275);
            }
        }
        else
        {
            GameCenter.messageMng.AddClientMsg(13);
        }
    }
    /// <summary>
    /// Requires a team, leadership, and every teammate at refData.Level or higher. With no team,
    /// the helpTeamGo create/find panel opens only when the devil player list is empty and its
    /// match state is 0; otherwise message 1036 is shown.
    /// </summary>
    protected void TeamMatch(GameObject _go)
    {
        //必须先有队伍;
        if (!GameCenter.teamMng.isInTeam)
        {
            if (GameCenter.devilTeamMng.devilPlayerList.Count == 0 && GameCenter.devilTeamMng.curDevilMatchState == 0)
            {
                if (helpTeamGo != null)
                {
                    helpTeamGo.SetActive(true);
                }
            }
            else
            {
                GameCenter.messageMng.AddClientMsg(1036);
            }
            return;
        }

        //必须是队长才可以发协议;
        if (!GameCenter.teamMng.isLeader)
        {
            GameCenter.messageMng.AddClientMsg(396);
            return;
        }
        if (GameCenter.mainPlayerMng.MainPlayerInfo.Level >= refData.Level)
        {
            // Checks every entry in TeammatesDic. The first teammate below the required level
            // aborts with message 13, so the request is sent only if all of them pass.
            foreach (TeamMenberInfo info in GameCenter.teamMng.TeammatesDic.Values)
            {
                if (info.baseInfo.lev < refData.Level)
                {
                    GameCenter.messageMng.AddClientMsg(13);
                    return;
                }
            }
            // The team request sends BattleID, while single match and cancel send ID.
            GameCenter.battleFieldMng.C2S_TeamateLeaderEnter((ulong)refData.BattleID);
        }
        else
        {
            GameCenter.messageMng.AddClientMsg(13);
        }
    }

    private void CancelMacth(GameObject _obj)
    {
        // Cancels by refData.ID, the same id RefreshBattleItem looks up in MatchBattleIDList to
        // show this button.
        GameCenter.battleFieldMng.C2S_CancleBattleMatch((ulong)refData.ID);
    }

    private void OnClickClose(GameObject obj)
    {
        GameCenter.uIMng.HideGUI(GUIType.BATTLEFIELD);
    }

    private void OnClickCreateTeamBtn(GameObject obj)
    {
        // Sends a team invite with the player's own ServerInstanceID, then switches to the team
        // window's MYTEAM tab.
        GameCenter.teamMng.C2S_TeamInvite(GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID);
        GameCenter.uIMng.SwitchToUI(GUIType.TEAMMATEWND, SubGUIType.MYTEAM, GUIType.NONE);
    }

    private void OnClickFindTeamBtn(GameObject obj)
    {
        // The local refData here is a SceneRef that hides the field, so the selected battle is
        // read as this.refData below.
        int sceneId = GameCenter.mainPlayerMng.MainPlayerInfo.SceneID;
        SceneRef refData = ConfigMng.Instance.GetSceneRef(sceneId);
        SceneType sceneType = (refData != null) ? refData.sort : SceneType.NONE;

        // Proceeds only when the current scene has a SceneRef whose sort is not DUNGEONS. A
        // missing SceneRef also ends in message 119.
        if (refData != null && sceneType != SceneType.DUNGEONS)
        {
            // The find-team type is the battle's TeamId minus 1, so TeamId 3 gives 2. It falls
            // back to 0 when no battle is selected.
            GameCenter.teamMng.curNeedOpenFindTeamType = (this.refData != null) ? this.refData.TeamId - 1 : 0;
            GameCenter.teamMng.C2S_NearTeam();
            GameCenter.uIMng.SwitchToUI(GUIType.TEAMMATEWND, SubGUIType.FINDTEAM, GUIType.NONE);
        }
        else
        {
            GameCenter.messageMng.AddClientMsg(119);
        }
    }

    private void OnClickCloseHelpTeamGo(GameObject obj)
    {
        if (helpTeamGo != null)
        {
            helpTeamGo.SetActive(false);
        }
    }

    private void Refresh()
    {
        battleList.Clear();
        // Returns early with an error log if the manager has no dictionary, after battleList has
        // already been cleared.
        FDictionary dict = GameCenter.battleFieldMng.BattleTimesDic;
        if (dict == null)
        {
            Debug.LogError("获取战场数据出错");
            return;
        }

        foreach (BattleFieldInfo info in dict.Values)
        {
            battleList.Add(info);
        }
        //然后进行排序
        //排序;
        battleList.Sort(BattleComparer.Instance);

        //需要获取第一个的id;
        int firstId = 1;

        if (grid != null)
        {
            for (int i = 0; i < battleList.Count; i++)
            {
                int battleId = battleList[i].BattleID;
                if (!allItems.ContainsKey(battleId))
                {
                    BattleItemUI item = BattleItemUI.CreateNew(battleList[i], grid.transform, RefreshBattleItem);
                    allItems.Add(battleId, item);
                }
                else
                {
                    // An existing entry gets new data and is reactivated, keeping its position
                    // under the grid.
                    allItems[battleId].SetData(battleList[i], RefreshBattleItem);
                    allItems[battleId].gameObject.SetActive(true);
                }
                if (i == 0)
                {
                    firstId = battleId;
                }
            }

            //默认值不为0;
            if (firstRun)
            {
                firstRun = false;
                // A nonzero MatchBattleID selects the battle currently being matched. It is
                // indexed without a ContainsKey check, so it is expected to be one of the
                // BattleIDs just added.
                if (GameCenter.dungeonMng.MatchBattleID != 0)
                {
                    // SendMessage "OnClick" with the entry's battleObj stands in for a user click,
                    // so selection runs through the same entry code, which was created with
                    // RefreshBattleItem as its callback.
                    allItems[GameCenter.dungeonMng.MatchBattleID].SendMessage("OnClick", allItems[GameCenter.dungeonMng.MatchBattleID].battleObj, SendMessageOptions.DontRequireReceiver);
                }
                else
                {
                    if (allItems.ContainsKey(firstId))
                    {
                        allItems[firstId].SendMessage("OnClick", allItems[firstId].battleObj, SendMessageOptions.DontRequireReceiver);
                    }
                }
            }
            else
            {
                // Reselects the current entry so its buttons reflect the new match state; this
                // is skipped when refData is unset or no longer present in allItems.
                if (refData != null && allItems.ContainsKey(refData.BattleID))
                {
                    allItems[refData.BattleID].SendMessage("OnClick", allItems[refData.BattleID].battleObj, SendMessageOptions.DontRequireReceiver);
                }
            }

            // The grid is laid out after every entry has been created or reactivated.
            grid.Reposition();
        }
        else
        {
            Debug.LogError("战场选择界面左侧grid组件引用丢失");
        }
    }

    /// <summary>
    /// Reads the BattleFieldInfo stored as the clicked object's UIEventListener parameter. If it is
    /// missing, refData becomes null, an error is logged and the rest of the UI is left unchanged.
    /// </summary>
    public void RefreshBattleItem(GameObject go)
    {
        refData = UIEventListener.Get(go).parameter as BattleFieldInfo;
        if (refData != null)
        {
            //战场次数(直接用战场的剩余可参加次数来比较)
            freeIntoNum = refData.Times - refData.BattleUseTimes;
            if (additionalObj != null)
            {
                // The extra-participation marker follows HasAdditional.
                additionalObj.SetActive(refData.HasAdditional);
            }

            // All maps are hidden first, so at most one map shows. A Text value matching no case
            // leaves them all hidden.
            HideMaps();

            switch (refData.Text)
            {
                case BattleMap.MapOne:
                    if (mapOne != null)
                    {
                        mapOne.SetActive(true);
                    }
                    break;
                case BattleMap.MapTwo:
                    if (mapTwo != null)
                    {
                        mapTwo.SetActive(true);
                    }
                    break;
                case BattleMap.MapThree:
                    if (mapThree != null)
                    {
                        mapThree.SetActive(true);
                    }
                    break;
                case BattleMap.MapFour:
                    if (mapFour != null)
                    {
                        mapFour.SetActive(true);
                    }
                    break;
                case BattleMap.MapFive:
                    if (mapFive != null)
                    {
                        mapFive.SetActive(true);
                    }
                    break;
                case BattleMap.MapSix:
                    if (mapSix != null)
                    {
                        mapSix.SetActive(true);
                    }
                    break;
                case BattleMap.MapSeven:
                    if (mapSeven != null)
                    {
                        mapSeven.SetActive(true);
                    }
                    break;
                case BattleMap.MapEight:
                    if (mapEight != null)
                    {
                        mapEight.SetActive(true);
                    }
                    break;
                case BattleMap.MapNine:
                    if (mapNine != null)
                    {
                        mapNine.SetActive(true);
                    }
                    break;
                default:
                    break;
            }

            //然后处理这三个按钮之间的关系;
            if (!refData.BattleState)
            {
                //尚未开启
                HideBattleBtn();
                // Battle not open yet: single, cancel and team buttons are all hidden and only
                // noOpenObj shows. HideBattleBtn hides noOpenObj, so it is turned back on here.
                if (teamMatchBtn != null)
                {
                    teamMatchBtn.gameObject.SetActive(false);
                }
                if (noOpenObj != null)
                {
                    noOpenObj.SetActive(true);
                }
            }
            else
            {
                //判断匹配列表中是否有数据;
                if (GameCenter.dungeonMng.MatchBattleIDList.Count != 0)
                {
                    // While any match is in progress, team match is hidden. Cancel shows only on
                    // the battle being matched, so other battles show no match button at all.
                    if (teamMatchBtn != null)
                    {
                        teamMatchBtn.gameObject.SetActive(false);
                    }
                    if (GameCenter.dungeonMng.MatchBattleIDList.Contains(refData.ID))
                    {
                        //取消按钮打开;
                        HideBattleBtn();
                        if (cancelBtn != null)
                        {
                            cancelBtn.gameObject.SetActive(true);
                        }
                    }
                    else
                    {
                        HideBattleBtn();
                    }
                }
                else
                {
                    // With no match in progress, team match shows only for Cooperation battles,
                    // and single match always shows.
                    teamMatchBtn.gameObject.SetActive(refData.BattleType == BattleFieldType.Cooperation);
                    HideBattleBtn();
                    if (singleMatchBtn != null)
                    {
                        singleMatchBtn.gameObject.SetActive(true);
                    }
                }
            }

            // Reward slots are reused by index. Slots beyond the new reward count stay hidden from
            // HideItems.
            equipmentList.Clear();
            HideItems();
            for (int i = 0; i < refData.AllrewardList.Count; i++)
            {
                // Each reward is wrapped as a PREVIEW-owned EquipmentInfo for display only.
                EquipmentInfo equipmentInfo = new EquipmentInfo(refData.AllrewardList[i], EquipmentBelongTo.PREVIEW);
                if (!dropItems.ContainsKey(i))
                {
                    // Spawned through GameCenter.spawner under itemGrid. OnDestroy returns these
                    // items to the spawner.
                    ItemUI itemUI = GameCenter.spawner.SpawnItemUI(itemGrid.transform, Vector3.zero, Vector3.one, true);
                    itemUI.FillInfo(equipmentInfo);
                    dropItems.Add(i, itemUI);
                }
                else
                {
                    dropItems[i].FillInfo(equipmentInfo);
                    dropItems[i].gameObject.SetActive(true);
                }
                if (itemGrid != null)
                {
                    // Runs once per reward inside the loop. With an empty reward list it does not
                    // run, and all slots stay hidden.
                    itemGrid.Reposition();
                }
                else
                {
                    Debug.LogError("战场选择界面物品显示grid组件引用丢失");
                }
            }
        }
        else
        {
            Debug.LogError("BattleFieldInfo组件获取失败!");
        }
    }

    protected void HideMaps()
    {
        if (mapOne != null)
        {
            mapOne.SetActive(false);
        }
        if (mapTwo != null)
        {
            mapTwo.SetActive(false);
        }
        if (mapThree != null)
        {
            mapThree.SetActive(false);
        }
        if (mapFour != null)
        {
            mapFour.SetActive(false);
        }
        if (mapFive != null)
        {
            mapFive.SetActive(false);
        }
        if (mapSix != null)
        {
            mapSix.SetActive(false);
        }
        if (mapSeven != null)
        {
            mapSeven.SetActive(false);
        }
        if (mapEight != null)
        {
            mapEight.SetActive(false);
        }
        if (mapNine != null)
        {
            mapNine.SetActive(false);
        }
    }

    /// <summary>
    /// Relies on dropItems keys being 0 to Count-1, as RefreshBattleItem adds them.
    /// </summary>
    private void HideItems()
    {
        for (int i = 0; i < dropItems.Count; i++)
        {
            if (dropItems[i] != null)
            {
                dropItems[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Leaves teamMatchBtn alone; callers set its visibility separately.
    /// </summary>
    private void HideBattleBtn()
    {
        if (singleMatchBtn != null)
        {
            singleMatchBtn.gameObject.SetActive(false);
        }
        if (cancelBtn != null)
        {
            cancelBtn.gameObject.SetActive(false);
        }
        if (noOpenObj != null)
        {
            noOpenObj.SetActive(false);
        }
    }

    /// <summary>
    /// Returns every pooled reward item to the spawner. Battle entries in allItems are not handled
    /// here.
    /// </summary>
    private void OnDestroy()
    {
        var enumerator = dropItems.GetEnumerator();
        while (enumerator.MoveNext())
        {
            GameCenter.spawner.DespawnItemUI(enumerator.Current.Value);
        }
        enumerator.Dispose();
        dropItems.Clear();
    }
}
