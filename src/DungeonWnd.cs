/*
 * Shows the dungeon window: builds one list entry per dungeon group from config, and when an entry
 * is picked fills the detail panel with description, drops, boss stats, first-clear reward and
 * stamina, then gates the enter and sweep buttons. RefreshDungeonItem, the click callback handed
 * to each entry, sets curDate, curDiff and freeIntoNum, which the two button handlers read later.
 * Refresh runs on the dungeon manager's list and sweep events, rebuilding entries and recomputing
 * sweep scrolls and the VIP sweep level; on its first run it simulates a click on group 1 so the
 * panel is never empty. A stamina-purchase prompt appears on the purchase-time event only if a
 * button click armed it first.
 */
using UnityEngine;
using System.Collections.Generic;

public class DungeonWnd : GUIBase
{
    //批量副本 单人副本 按钮
    public UIButton sweepBtn;
    public UISpriteEx sweepBgSpEx;
    public UILabel vipOpenSweep;
    public UILabel sweepItemNum;
    public UIButton singleBtn;
    public UISpriteEx singleBgSpEx;
    //副本列表
    public UIScrollView scrollview;
    public UIGrid grid;
    //掉落列表
    public UIGrid itemGrid;
    public UIScrollView itemScrollview;
    //副本了解
    public UILabel dungenDes;
    //首次通过奖励
    public ItemUI firstRewardItem;
    public GameObject firstRewardGo;
    //以获得奖励
    public GameObject haveGet;
    //左边副本单元模板
    public GameObject prefab;
    //关闭界面
    public UIButton closeBtn;
    public UITexture bgTexture;
    public UILabel bossName;
    public UILabel bossLev;
    public UILabel boosFight;
    //体力
    public UILabel physicalLabel;

    /// <summary>
    /// Group selected in the list; null until the first selection, and RefreshIntoNum then leaves
    /// freeIntoNum unchanged.
    /// </summary>
    protected DungeonGroupRef curDate;
    /// <summary>
    /// Dungeon id taken from the selected group's normalLev; used for the cost lookup, the pass
    /// check and every server request.
    /// </summary>
    protected int curDiff;
    /// <summary>
    /// Free entries left, computed as freeTimes minus the server's used count; both buttons refuse
    /// with message 271 when it is zero or less.
    /// </summary>
    protected int freeIntoNum;
    /// <summary>
    /// Number of sweep scrolls (item 8001) the player owns, read either from a player resource or
    /// from the inventory.
    /// </summary>
    protected int sweepNum;
    /// <summary>
    /// Lowest VIP level that allows sweeping; it stays 0 if no VIP row has dungeonSweep, so the
    /// sweep VIP check passes for any non-negative VIP level.
    /// </summary>
    protected int vipSweepLev;
    protected int curVipLev;//当前角色VIP等级

    //======已实例化的UI
    private Dictionary<int, DungeonSingle> allItems = new Dictionary<int, DungeonSingle>();
    /// <summary>
    /// Drop slots keyed by position 0..n-1, so HideItems can walk them by index and later refills
    /// reuse the same slots.
    /// </summary>
    private Dictionary<int, ItemUI> dungeonItems = new Dictionary<int, ItemUI>();
    /// <summary>
    /// Scratch list of drop ids for the current profession, rebuilt on every RefreshInfo.
    /// </summary>
    private List<int> equipmentList = new List<int>();

    /// <summary>
    /// Makes the automatic selection of group 1 happen only once per window instance.
    /// </summary>
    protected bool firstRun = true;
    /// <summary>
    /// Armed by the enter and sweep buttons so the stamina-purchase prompt only follows a player
    /// action.
    /// </summary>
    private bool isClickAddPhy = false;

    private void Awake()
    {
        // The button hooks are null-checked so a prefab missing a button still opens; the template
        // prefab is hidden so it never appears in the grid itself.
        this.mutualExclusion = true;
        layer = GUIZLayer.NORMALWINDOW;
        if (singleBtn != null)
        {
            UIEventListener.Get(singleBtn.gameObject).onClick = this.OnClickPersonInto;
        }
        if (sweepBtn != null)
        {
            UIEventListener.Get(sweepBtn.gameObject).onClick = this.OnClickSweep;
        }
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = TryClose;
        }
        if (prefab != null)
        {
            prefab.SetActive(false);
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // curVipLev is captured only here, so the VIP sweep check and label use the level at open
        // time until the window is reopened.
        GameCenter.dungeonMng.C2S_RequestDGFreeNum();
        curVipLev = GameCenter.mainPlayerMng.MainPlayerInfo.CurVipLevel;
    }

    protected override void OnClose()
    {
        base.OnClose();
        // Clears the pending next-window target on close.
        InventoryUtility.SetNextWndType(GUIType.NONE, SubGUIType.NONE);
    }

    protected override void HandEvent(bool _bind)
    {
        // Each subscription here has a matching removal in the unbind branch; adding one without
        // the other would leave handlers on a closed window.
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.dungeonMng.OnDungeonInfoListUpdate += Refresh;
            GameCenter.dungeonMng.OnDungeonSweepUpdate += Refresh;
            GameCenter.dungeonMng.OnPhiscTimeUpdate += RefreshPhiceTime;
            GameCenter.curMainPlayer.actorInfo.OnBaseUpdate += RefreshPhysical;
        }
        else
        {
            GameCenter.dungeonMng.OnDungeonInfoListUpdate -= Refresh;
            GameCenter.dungeonMng.OnDungeonSweepUpdate -= Refresh;
            GameCenter.dungeonMng.OnPhiscTimeUpdate -= RefreshPhiceTime;
            GameCenter.curMainPlayer.actorInfo.OnBaseUpdate -= RefreshPhysical;
        }
    }

    //一键扫荡按钮
    private void OnClickSweep(GameObject _obj)
    {
        // Arms the stamina-purchase prompt before any check can return.
        isClickAddPhy = true;
        DungeonRef tempRef = ConfigMng.Instance.GetDungeonRef(curDiff);
        if (tempRef != null)
        {
            // Stamina is checked first: below the dungeon's cost, message 474 is shown and nothing
            // else runs. A missing dungeon config skips this check.
            if (GameCenter.mainPlayerMng.MainPlayerInfo.PhysicalCount < tempRef.cost)
            {
                GameCenter.messageMng.AddClientMsg(474);                                
                return;
            }
        }
        // Checks run in this order: free entries, VIP level, dungeon already passed, scroll owned,
        // not in a team; each failure shows its own message.
        if (freeIntoNum > 0)
        {
            if (vipSweepLev <= curVipLev)
            {
                if (GameCenter.dungeonMng.CurPassList.Contains(curDiff))
                {
                    if (sweepNum > 0)
                    {
                        if (GameCenter.teamMng.isInTeam)
                        {
                           GameCenter.messageMng.AddClientMsg(38);
                        }
                        else
                        {
                            GameCenter.dungeonMng.C2S_RequestDgSweep(curDiff);
                        }
                    }
                    else
                    {
                        // With no scrolls, a quick-buy dialog for item 8001 opens and the sweep
                        // request is sent from its callback after purchase.
                        GameCenter.messageMng.OpenQuickBuyUI(new EquipmentInfo(8001, 1, EquipmentBelongTo.PREVIEW), () =>
                        {
                            GameCenter.dungeonMng.C2S_RequestDgSweep(curDiff);
                        });
                    }
                }
                else
                {
                    GameCenter.messageMng.AddClientMsg(127);
                }
            }
            else
            {
                GameCenter.messageMng.AddClientMsg(205, vipSweepLev.ToString());
            }
        }
        else
        {
            GameCenter.messageMng.AddClientMsg(271);
        }
    }

    //进入副本按钮
    private void OnClickPersonInto(GameObject obj)
    {
        isClickAddPhy = true;
        DungeonRef tempRef = ConfigMng.Instance.GetDungeonRef(curDiff);
        if (tempRef != null)
        {
            if (GameCenter.mainPlayerMng.MainPlayerInfo.PhysicalCount < tempRef.cost)
            {
                GameCenter.messageMng.AddClientMsg(474);
                return;
            }
        }
        if (freeIntoNum > 0)
        {
            if (GameCenter.teamMng.isInTeam)
            {
                GameCenter.messageMng.AddClientMsg(38);
            }
            else 
            {
                // Each IsAbandon call gets a callback that enters the dungeon; when one returns
                // true the entry is left to that callback. Only when all three return false and
                // the player is not in a guild dungeon team is the request sent directly.
                bool isTrue = GameCenter.battleFieldMng.IsAbandonBattleMatch(() =>
                {
                    GameCenter.dungeonMng.C2S_RequestSingleIntoDG(curDiff);
                });

                if (!isTrue)
                {
                    bool isTrue1 = GameCenter.toppkMng.IsAbandonToppkMatch(() =>
                    {
                        GameCenter.dungeonMng.C2S_RequestSingleIntoDG(curDiff);
                    });

                    if (!isTrue1)
                    {
                        bool isTrue2 = GameCenter.devilTeamMng.IsAbandonDevilMatch(() =>
                        {
                            GameCenter.dungeonMng.C2S_RequestSingleIntoDG(curDiff);
                        });
                        if (!isTrue2)
                        {
                            bool isTrue3 = GameCenter.guildMng.IsGuildDungeonTeam();
                            if (!isTrue3)
                            {
                                GameCenter.dungeonMng.C2S_RequestSingleIntoDG(curDiff);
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
            GameCenter.messageMng.AddClientMsg(271);
        }
    }

    //购买体力确定界面
    private void RefreshPhiceTime()
    {
        // One click gives at most one prompt: the flag is cleared before building it.
        if (!isClickAddPhy)
        {
            return;
        }
        isClickAddPhy = false;
        int everyTimeAdd = 0;
        ParaConfigRef tempRef = ConfigMng.Instance.GetParaRef(935);
        if (tempRef != null)
        {
            everyTimeAdd = (int)tempRef.val;
        }
        int buyTime = GameCenter.dungeonMng.CurPhiscTime;
        int needDimont = 0;
        ParaConfigRef diaRef = ConfigMng.Instance.GetParaRef(936);
        if (diaRef != null)
        {
            // Price rises with purchases made: base plus purchases times step, e.g. base 20, step
            // 10 and 2 purchases give 40.
            needDimont = (int)diaRef.val + buyTime * (int)ConfigMng.Instance.GetParaRef(937).val;
        }                
        int canGetTime = 0;
        VIPexpRef tempVipRef = ConfigMng.Instance.GetVipRef(GameCenter.mainPlayerMng.MainPlayerInfo.CurVipLevel);
        if (tempVipRef != null)
        {
            // Purchase allowance comes from the current VIP row's buycost field; it stays 0
            // without a row.
            canGetTime = tempVipRef.buycost;
        }
        
        // Message arguments are purchases remaining, diamond price and stamina gained per
        // purchase; the checks below run only when the player confirms.
        GameCenter.messageMng.AddClientMsg(473, new string[] { (canGetTime - buyTime).ToString(), needDimont.ToString(), everyTimeAdd.ToString() }, delegate(object[] vObjs)
        {
            // Checked in order: purchases left, then combined diamonds; a shortage offers the
            // recharge window instead of sending the purchase.
            if (canGetTime <= 0 || (canGetTime - buyTime) <= 0)
            {
                GameCenter.messageMng.AddClientMsg(475);
            }
            else if (GameCenter.curMainPlayer.actorInfo.DiamondCount + GameCenter.curMainPlayer.actorInfo.BindDiamondCount < needDimont)
            {
                GameCenter.messageMng.AddClientMsg(137, delegate(object[] vobjs) 
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.NEWRECHARGEWND, SubGUIType.RECHARGE, GUIType.NONE);
                });
            }
            else
            {
                GameCenter.dungeonMng.C2S_ReqBuyPhiceTime();
            }
        });
    }

    //刷新返回的数据 通讯返回调用
    public void Refresh()
    {
        if (scrollview != null)
        {
            // Scrolls the list back to its start before entries are rebuilt.
            scrollview.ResetPosition();
        }
        foreach (DungeonGroupRef item in ConfigMng.Instance.GetDungeonGroupRefTable().Values)
        {
            // Entries are created once per group id and afterwards only rebound, so repeated
            // refreshes do not duplicate them.
            if (false == allItems.ContainsKey(item.id))
            {
                DungeonSingle single = DungeonSingle.CreateNew(item, grid.transform, RefreshDungeonItem, prefab);
                allItems.Add(item.id, single);
            }
            else
            {
                allItems[item.id].SetData(item, RefreshDungeonItem);
            }
        }
        if (firstRun)
        {
            firstRun = false;
            // Group id 1 must exist in the table, otherwise the dictionary lookup throws; the
            // simulated click goes through the entry's own OnClick and ends in RefreshDungeonItem.
            allItems[1].SendMessage("OnClick", allItems[1].gameObject,SendMessageOptions.DontRequireReceiver);
        }
        if (grid != null)
        {
            grid.Reposition();
        }
        EquipmentRef equipRef = ConfigMng.Instance.GetEquipmentRef(8001);
        if(equipRef != null)
        {
            // A non-zero serverResId means the scroll count is kept as a player resource rather
            // than inventory.
            if (equipRef.serverResId != 0)
            {
                sweepNum = GameCenter.mainPlayerMng.MainPlayerInfo.GetIDToResource((ActorBaseTag)equipRef.serverResId);
            }
            else
            {
                sweepNum = GameCenter.inventoryMng.GetNumberByType(8001);                
            }
            if (sweepItemNum != null)
            {
                // Shown as owned over the one needed per sweep, e.g. 3 scrolls give "3/1".
                sweepItemNum.text = "[b]" + sweepNum.ToString() + "/1";
            }            
        }
        else
        {
            Debug.LogError("物品表中找不到8001扫荡卷轴的配置");
        }
        FDictionary vipDic = ConfigMng.Instance.GetVipRefTable();
        // Takes the first matching row in table enumeration order, which gives the lowest level
        // only if the table enumerates by ascending level.
        foreach (VIPexpRef item in vipDic.Values)
        {
            if (item.dungeonSweep > 0)
            {
                vipSweepLev = item.level;
                break;
            }
        }
        if (vipOpenSweep != null)
        {
            if (vipSweepLev <= curVipLev)
            {
                vipOpenSweep.gameObject.SetActive(false);
            }
            else
            {
                vipOpenSweep.gameObject.SetActive(true);
                vipOpenSweep.text = "[b]" + "VIP" + vipSweepLev.ToString();
            }
        }
        // Recomputes free entries for the current selection because the refreshed server data may
        // have changed the used count.
        RefreshIntoNum(curDate);
    }

    private void RefreshIntoNum(DungeonGroupRef refData)
    {
        if (refData != null)
        {
            DungeonInfo tempInfo = GameCenter.dungeonMng.GetDungeonInfoById(refData.id);
            if (tempInfo != null)
            {
                // E.g. freeTimes 3 with 1 used gives 2; with no server info for the group the full
                // allowance is assumed.
                freeIntoNum = refData.freeTimes - tempInfo.DGFreeNum;
            }
            else
            {
                freeIntoNum = refData.freeTimes;
            }
        }        
    }

    //刷新副本按钮 单击列表中副本单元时
    public void RefreshDungeonItem(GameObject go)
    {
        // Each list entry's listener parameter carries its group config, set when the entry was
        // created.
        DungeonGroupRef _ref = UIEventListener.Get(go).parameter as DungeonGroupRef;
        curDate = _ref;
        RefreshIntoNum(_ref);
        DungeonRef tempRef = ConfigMng.Instance.GetDungeonRef(_ref.normalLev);
        // Only the group's normal difficulty is used for display and requests.
        curDiff = curDate.normalLev;
        if (tempRef != null)
        {
            RefreshInfo(tempRef);
            RefreshBottomBtn(tempRef);
        }
        else
        {
            Debug.LogError("副本表中找不到id为：" + curDiff + " 的配置");
        }
    }

    private void RefreshBottomBtn(DungeonRef _ref)
    {
        if (_ref != null)
        {
            // Unlock depends on player level; disabling the colliders makes clicks ignored and the
            // button sprites turn gray.
            bool isUnlock = GameCenter.mainPlayerMng.MainPlayerInfo.Level >= _ref.dungeonLvl;
            if (sweepBtn != null)
            {
                BoxCollider collider = sweepBtn.GetComponent<BoxCollider>();
                if (collider != null)
                {
                    collider.enabled = isUnlock;
                }
            }
            if (singleBtn != null)
            {
                BoxCollider collider = singleBtn.GetComponent<BoxCollider>();
                if (collider != null)
                {
                    collider.enabled = isUnlock;
                }
            }
            if (isUnlock)
            {
                if (sweepBgSpEx != null)
                {
                    sweepBgSpEx.CurMaterialType = UISpriteEx.MaterialType.normal;
                }
                if (singleBgSpEx != null)
                {
                    singleBgSpEx.CurMaterialType = UISpriteEx.MaterialType.normal;
                }
            }
            else
            {
                if (sweepBgSpEx != null)
                {
                    sweepBgSpEx.CurMaterialType = UISpriteEx.MaterialType.Gray;
                }
                if (singleBgSpEx != null)
                {
                    singleBgSpEx.CurMaterialType = UISpriteEx.MaterialType.Gray;
                }
            }
            // The first-clear reward icon is filled even when first is 0; its container is hidden
            // in that case.
            EquipmentInfo tempInfo = new EquipmentInfo(_ref.first, _ref.firstnum, EquipmentBelongTo.PREVIEW);
            if (tempInfo != null)
            {
                firstRewardItem.FillInfo(tempInfo);
            }
            if (firstRewardGo != null)
            {
                firstRewardGo.SetActive(_ref.first != 0);
            }
            // The received mark shows when this dungeon id is in the passed list.
            if (GameCenter.dungeonMng.CurPassList.Contains(_ref.id))
            {
                if (haveGet != null)
                {
                    haveGet.SetActive(true);
                }
            }
            else
            {
                if (haveGet != null)
                {
                    haveGet.SetActive(false);
                }
            }
            if (bgTexture != null)
            {
                Texture tempTexture = exResources.GetResource(ResourceType.TEXTURE, _ref.bgTexture) as Texture;
                if (tempTexture != null)
                {
                    bgTexture.mainTexture = tempTexture;
                    tempTexture = null;
                }
            }
            MonsterRef monsterref = ConfigMng.Instance.GetMonsterRef(_ref.monsterId);
            if (monsterref != null)
            {
                if (bossName != null)
                {
                    bossName.text = monsterref.name;
                }
                if (bossLev != null)
                {
                    bossLev.text = monsterref.lv.ToString();
                }
                if (boosFight != null)
                {
                    boosFight.text = monsterref.gs.ToString();
                }
            }
            if (physicalLabel != null)
            {
                ParaConfigRef tempRef = ConfigMng.Instance.GetParaRef(934);
                // Shown as current over maximum, the maximum coming from parameter 934 or 50 when
                // it is absent.
                physicalLabel.text = GameCenter.curMainPlayer.actorInfo.PhysicalCount.ToString() + "/" + (tempRef != null ? tempRef.val : 50f);
            }
        }
    }

    /// <summary>
    /// Only stamina changes update the label; other attribute updates are ignored.
    /// </summary>
    void RefreshPhysical(ActorBaseTag tag, int value, bool _fromAbility)
    {
        switch (tag)
        {
            case ActorBaseTag.Physical:                                       
                if(physicalLabel != null)
                {
                    ParaConfigRef tempRef = ConfigMng.Instance.GetParaRef(934);
                    physicalLabel.text = GameCenter.curMainPlayer.actorInfo.PhysicalCount.ToString() + "/" + (tempRef != null ? tempRef.val : 50f);
                }
                break;
        }
    }

    private void RefreshInfo(DungeonRef _ref)
    {
        // Clears the filter list and hides all slots first, so slots beyond the new drop count
        // stay hidden.
        equipmentList.Clear();
        this.HideItems();
        if (dungenDes != null)
        {
            dungenDes.text = "[b]" + _ref.dungeonDes;
        }
        if (itemScrollview != null)
        {
            itemScrollview.ResetPosition();
        }
        for(int i = 0;i < _ref.dropListShow.Count;i++)
        {
            int profid = -1;
            EquipmentRef equipRef = ConfigMng.Instance.GetEquipmentRef(_ref.dropListShow[i]);
            if (equipRef != null)
            {
                profid = equipRef.req_prof;
                // A required profession of 0 means the drop is shown for every profession.
                if (profid == GameCenter.mainPlayerMng.MainPlayerInfo.Prof || profid == 0)
                {
                    equipmentList.Add(_ref.dropListShow[i]);
                }
            }
            else
            {
                Debug.LogError("物品表中找不到id为：" + _ref.dropListShow[i] + " 的配置");
            }
        }       
        //填充掉落list
        for (int i = 0; i < equipmentList.Count; i++)
        {
            EquipmentInfo einfo = new EquipmentInfo(equipmentList[i], EquipmentBelongTo.PREVIEW);
            // Existing slots are reused by index; a new pooled slot is spawned only when the list
            // is longer than before.
            if (false == dungeonItems.ContainsKey(i))
            {
                ItemUI item = GameCenter.spawner.SpawnItemUI(itemGrid.transform, Vector3.zero, Vector3.one, true);
                item.FillInfo(einfo);
                dungeonItems.Add(i,item);
            }
            else
            {
                dungeonItems[i].FillInfo(einfo);
                dungeonItems[i].gameObject.SetActive(true);
            }
            if (itemGrid != null)
            {
                itemGrid.Reposition();
            }
        }
    }
    //隐藏Items
    private void HideItems()
    {
        // Indexing by count works because RefreshInfo only ever adds keys 0, 1, 2 and so on in
        // order.
        for (int i = 0; i < dungeonItems.Count; i++)
        {
            if (dungeonItems[i] != null)
            {
                dungeonItems[i].gameObject.SetActive(false);
            }
        }
    }

    private void OnDestroy()
    {
        // Slots came from the spawner, so they are handed back to it rather than destroyed.
        foreach (var item in dungeonItems)
        {
            GameCenter.spawner.DespawnItemUI(item.Value);
        }
        dungeonItems.Clear();
    }
}
