/*
 * Drives the boss home tab: a row of floor buttons, the boss list for the chosen floor, and a
 * detail panel for the chosen boss with its model, stats, drops, level warning and teleport,
 * screen and cancel buttons. Opening the tab asks the wild boss manager for fresh data, and both
 * of its update events rebuild the view through CreateFloor. CreateFloor hands Refresh to each
 * floor item as its callback; Refresh fills the boss list and sends a click to one boss row. That
 * click runs RefreshBossItem, which sets curDate, the boss that the teleport, screen and cancel
 * handlers act on. Floor rows, boss rows and drop slots are hidden and reused rather than
 * destroyed, so repeated refreshes do not keep creating objects.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
public class WildBossHomeSubWnd : SubWnd
{
    /// <summary>
    /// While true, the next CreateFloor selects the first floor instead of re-showing
    /// curChooseFloor; OnOpen sets it again each time the tab opens.
    /// </summary>
    protected bool firstRun = true;
    /// <summary>
    /// Floors are numbered from 1, matching the i + 1 passed to each floor item in CreateFloor.
    /// </summary>
    protected int curChooseFloor = 1;

    public UIGrid floorGird;
    public GameObject floorItemGo;
    /// <summary>
    /// Pool of floor buttons, indexed by floor minus one; entries past the configured floor count
    /// stay hidden.
    /// </summary>
    private List<WildBossFloorItem> bossFloorItems = new List<WildBossFloorItem>();
    public UILabel bossName;
    public UIScrollView bossScrollView;
    public UIGrid grid;
    /// <summary>
    /// Boss rows keyed by BossWildRef id, kept across floors so returning to a floor reuses its
    /// rows.
    /// </summary>
    private Dictionary<int, WildBossUI> allItems = new Dictionary<int, WildBossUI>();
    public UIScrollView view;
    public UIGrid itemGrid;
    public UIButton transBtn;
    /// <summary>
    /// 屏蔽的按钮
    /// </summary>
    public GameObject screenObj;
    /// <summary>
    /// 取消屏蔽
    /// </summary>
    public GameObject cancelObj;
    public UITexture modelTextrue;
    public UIToggle dropcheck; //掉落开关
    public GameObject dropGroup; //掉落面板
    public GameObject bossGroup; //boss信息展示
    public UILabel bossProp; //boss属性
    /// <summary>
    /// Drop slots keyed by position 0..n-1, so HideItems can walk them by index.
    /// </summary>
    private Dictionary<int, ItemUI> bossDropItems = new Dictionary<int, ItemUI>();
    /// <summary>
    /// Drop ids for the current boss after filtering by profession; cleared on every selection.
    /// </summary>
    private List<int> equipmentList = new List<int>();
    public GameObject lowlevel; //调价不足
    public UILabel needVipLev; //需要vip等级

    /// <summary>
    /// The boss shown in the detail panel; stays null until the first boss row is selected.
    /// </summary>
    protected BossWildRef curDate;
    /// <summary>
    /// Created on first use and reused for every stats string.
    /// </summary>
    protected StringBuilder attStrBuild;

    public GameObject desGo;
    void Awake()
    {
        if(transBtn!=null)
        {
            UIEventListener.Get(transBtn.gameObject).onClick = OnClickTrans;
        }
        if(screenObj!=null)
        {
            UIEventListener.Get(screenObj).onClick = OnClickScreen;
        }
        if(cancelObj!=null)
        {
            UIEventListener.Get(cancelObj).onClick = OnClickCancel;
        }
        if (dropcheck != null)
        {
            // The toggle's listener only shows or hides the drop panel; the toggle's own value
            // decides which.
            UIEventListener.Get(dropcheck.gameObject).onClick += DropboxShow; ;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // Reset so the data arriving after this request selects floor 1 and its first boss.
        firstRun = true;
        GameCenter.wildBossMng.C2S_RequestBossRefresh();
    }
	
    protected override void OnClose()
    {
        base.OnClose();
        // The next open starts on floor 1 again.
        curChooseFloor = 1;
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            // A boss info update and a blacklist change both rebuild the floors and the boss list.
            GameCenter.wildBossMng.OnWildBossInfoUpdate += CreateFloor;
            GameCenter.wildBossMng.OnWildBossBlackListEvent += CreateFloor;
		}
        else
        {
            GameCenter.wildBossMng.OnWildBossInfoUpdate -= CreateFloor;
            GameCenter.wildBossMng.OnWildBossBlackListEvent -= CreateFloor;
        }
    }

    #region 掉落展示
    /// <summary>
    /// 是否显示掉落
    /// </summary>
    /// <param name="_obj"></param>
    public void DropboxShow(GameObject _obj) //掉落开关
    {
        if (_obj != null )
        {
            // The panel follows the toggle's current value, so one listener handles both on and
            // off.
            dropGroup.SetActive(dropcheck.value);
        }
    }
    #endregion

    void OnClickTrans(GameObject _obj)
    {
        // Nothing happens until a boss has been selected.
        if(curDate!=null)
        {
            int mMainVipLevel = GameCenter.mainPlayerMng.MainPlayerInfo.CurVipLevel;
            // An active VIP whose level meets the boss's own requirement teleports for free; an
            // active VIP of level 4 or more who falls short can pay; everyone else is offered the
            // recharge window.
            if (mMainVipLevel >= curDate.vipLev && GameCenter.mainPlayerMng.MainPlayerInfo.VipIsActive)
            {
                GameCenter.wildBossMng.C2S_FlyWildBossHome(curDate.id);
            }
            else if (mMainVipLevel >= 4 && GameCenter.mainPlayerMng.MainPlayerInfo.VipIsActive)
            {
                ParaConfigRef mParaRef = ConfigMng.Instance.GetParaRef(1074);
                // The cost comes from config parameter 1074, or 200 when that entry is missing.
                int consumeDimond = mParaRef != null ? (int)mParaRef.val : 200;
                // The confirm message gets the cost and the current floor number; the cancel
                // callback does nothing.
                GameCenter.messageMng.AddClientMsg(1094, new string[] { consumeDimond.ToString(), curChooseFloor.ToString() }, delegate(object[] objs)
                {
                    // Normal and bound diamonds count together: with a cost of 200, 150 of each is
                    // enough.
                    if (GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount + GameCenter.mainPlayerMng.MainPlayerInfo.BindDiamondCount >= consumeDimond)
                    {
                        GameCenter.wildBossMng.C2S_FlyWildBossHome(curDate.id);
                    }
                    else
                    {
                        // Not enough diamonds leads to a prompt that opens the recharge window.
                        GameCenter.messageMng.AddClientMsg(137, delegate(object[] obj)
                        {
                            GameCenter.uIMng.SwitchToUI(GUIType.NEWRECHARGEWND, SubGUIType.RECHARGE, GUIType.NONE);
                        });
                    }
                },
                (object[] objs) =>
                {
                }
            );
            }
            else
            {
                GameCenter.messageMng.AddClientMsg(1093, (object[] objs) =>
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.NEWRECHARGEWND, SubGUIType.RECHARGE, GUIType.NONE);
                }, (object[] objs) =>
                {
                });
            }
        }
    }

    void OnClickScreen(GameObject _obj)
    {        
        // Acts on the selected boss; RefreshBossItem shows this button only when that boss is not
        // in the attention list, and shows cancelObj when it is.
        GameCenter.wildBossMng.C2S_RequestScreenBossID(curDate.bossId);
    }
    void OnClickCancel(GameObject _obj)
    {
        GameCenter.wildBossMng.C2S_RequestCancelBossID(curDate.bossId);
    }

    public void CreateFloor()
    {
        // The floor count comes from config parameter 1075, or 6 when that entry is missing.
        ParaConfigRef mParaConfigRef = ConfigMng.Instance.GetParaRef(1075);
        int showFloor = mParaConfigRef != null ? (int)mParaConfigRef.val : 6;
        // Every pooled floor item is hidden first, so floors beyond the current count stay hidden.
        for (int i = 0; i < bossFloorItems.Count; i++)
        {
            if (bossFloorItems[i] != null)
                bossFloorItems[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < showFloor; i++)
        {
            // New floor items are created only when the pool is shorter than the floor count;
            // existing ones are reused.
            if(bossFloorItems.Count <= i)
            {
                GameObject go = Object.Instantiate<GameObject>(floorItemGo);
                go.transform.parent = floorGird.transform;
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                WildBossFloorItem floorItem = go.GetComponent<WildBossFloorItem>();
                bossFloorItems.Add(floorItem);
            }
            bossFloorItems[i].gameObject.SetActive(true);
            // Each floor item gets its 1-based floor number and Refresh as the callback for its
            // selection.
            bossFloorItems[i].SetFloorItem(i + 1, Refresh);
        }

        if (floorGird != null)
            floorGird.Reposition();

        if(firstRun)
        {
            firstRun = false;
            if(bossFloorItems.Count > 0)
            {
                // Sends OnClick to the first floor item so that floor is selected the same way a
                // click would; RequireReceiver makes Unity log an error if nothing handles it.
                bossFloorItems[0].SendMessage("OnClick", bossFloorItems[0].gameObject, SendMessageOptions.RequireReceiver);
            }
        }
        else
        {
            // On later updates the same floor is rebuilt without reselecting its first boss.
            Refresh(curChooseFloor, false);
        }
    }

    public void Refresh(int _floor, bool _isRefreshFirst)
    {
        // Stored before the list is built, so a later CreateFloor re-shows this floor.
        curChooseFloor = _floor;
        List<BossWildRef> _floorList = ConfigMng.Instance.GetWildBossListFormFloor(_floor);
        // Rows from every floor are hidden; only bosses of this floor are shown again below.
        foreach (var _auction in allItems.Values)
        {
            _auction.gameObject.SetActive(false);
        }
        int firstId = 0;
        for (int i = 0; i < _floorList.Count; i++)
        {
            BossWildRef boss = _floorList[i];
            if (!allItems.ContainsKey(boss.id))
            {
                // A boss seen for the first time gets a new row under grid; a known boss's row is
                // refilled and shown.
                WildBossUI item = WildBossUI.CreateNew(boss, grid.transform, RefreshBossItem);
                allItems.Add(boss.id, item);
            }
            else
            {
                allItems[boss.id].SetData(boss, RefreshBossItem);
                allItems[boss.id].gameObject.SetActive(true);
            }

            if (i == 0)
                firstId = boss.id;            
        }
        // When true, the floor's first boss is selected and the list scrolls back to its start;
        // otherwise the boss in curDate is selected again so its panel shows the new data.
        if(_isRefreshFirst)
        {
            if (allItems.ContainsKey(firstId))
            {
                // If the floor has no bosses, firstId stays 0 and no row is clicked unless one has
                // id 0.
                allItems[firstId].SendMessage("OnClick", allItems[firstId].bossObj, SendMessageOptions.RequireReceiver);
            }
            if (bossScrollView != null)
            {
                bossScrollView.ResetPosition();
            }
        }
        else
        {
            allItems[curDate.id].SendMessage("OnClick", allItems[curDate.id].bossObj,SendMessageOptions.RequireReceiver);
        }
        if (grid != null)
            grid.Reposition();
    }

    public void RefreshBossItem(GameObject go)
    {
        // The BossWildRef comes from the listener parameter that WildBossUI.SetData stored on the
        // row.
        BossWildRef _data = UIEventListener.Get(go).parameter as BossWildRef;
        if(modelTextrue != null){
            GameCenter.previewManager.TryPreviewSingelMonster(_data.bossId, modelTextrue, PreviewConfigType.Task);
        }
        curDate = _data;
        // Emptied before the new boss's drops are gathered, so drops of the previous boss do not
        // carry over.
        equipmentList.Clear();
        if(bossName != null)
        {
            bossName.text = "[b]" + _data.name;
        }
        if(needVipLev != null)
        {
            needVipLev.text = "[b]" + _data.vipLev;
        }
        if(desGo != null)
        {
            // The description object is shown only for floors above 1.
            desGo.SetActive(_data.floor > 1);
        }

        ParaConfigRef mParaRef = ConfigMng.Instance.GetParaRef(1083);
        // Margin from config parameter 1083, or 50: against a level-100 monster, a level-151
        // player gets the low-level notice with stats and drops hidden, while a level-150 player
        // still sees them.
        int mValue = mParaRef != null ? (int)mParaRef.val : 50;
        MonsterRef mMonster = ConfigMng.Instance.GetMonsterRef(_data.bossId);
        if (mMonster != null && GameCenter.curMainPlayer.Level > mMonster.lv + mValue )
        {
            lowlevel.gameObject.SetActive(true);
            bossGroup.gameObject.SetActive(false);
        }
        else
        {
            lowlevel.gameObject.SetActive(false);
            bossGroup.gameObject.SetActive(true);
        }

        var tempMonsRef = ConfigMng.Instance.GetMonsterRef(_data.bossId);
        if (tempMonsRef != null)
        {
            string mHpMax = string.Empty;
            // Values of one million or more are divided by 10000 and followed by the text of
            // replace-text entry 105, so 2500000 shows as 250 plus that text.
            if (tempMonsRef.hpMax < 1000000)
            {
                mHpMax = tempMonsRef.hpMax.ToString();
            }
            else
            {
                mHpMax = (tempMonsRef.hpMax / 10000).ToString() + ConfigMng.Instance.GetTextReplaceConfigRef(105).textReplace;
            }

            if(attStrBuild == null)
            {
                attStrBuild = new StringBuilder(512);
            }
            // Clears the reused builder before writing six "name:value" lines for HP, attack,
            // defence, crit, hit and dodge.
            attStrBuild.Remove(0, attStrBuild.Length);
            attStrBuild.Append(ConfigMng.Instance.GetAttributeTypeName(ActorPropertyTag.HPLIMIT));
            attStrBuild.Append(":");
            attStrBuild.Append(mHpMax);
            attStrBuild.Append("\n");
            attStrBuild.Append(ConfigMng.Instance.GetAttributeTypeName(ActorPropertyTag.ATK));
            attStrBuild.Append(":");
            attStrBuild.Append(tempMonsRef.atk.ToString());
            attStrBuild.Append("\n");
            attStrBuild.Append(ConfigMng.Instance.GetAttributeTypeName(ActorPropertyTag.DEF));
            attStrBuild.Append(":");
            attStrBuild.Append(tempMonsRef.def.ToString());
            attStrBuild.Append("\n");
            attStrBuild.Append(ConfigMng.Instance.GetAttributeTypeName(ActorPropertyTag.CRI));
            attStrBuild.Append(":");
            attStrBuild.Append(tempMonsRef.cri.ToString());
            attStrBuild.Append("\n");
            attStrBuild.Append(ConfigMng.Instance.GetAttributeTypeName(ActorPropertyTag.HIT));
            attStrBuild.Append(":");
            attStrBuild.Append(tempMonsRef.hit.ToString());
            attStrBuild.Append("\n");
            attStrBuild.Append(ConfigMng.Instance.GetAttributeTypeName(ActorPropertyTag.DOD));
            attStrBuild.Append(":");
            attStrBuild.Append(tempMonsRef.dod.ToString());

            if (bossProp != null)
            {
                bossProp.text = attStrBuild.ToString();
            }
        }

        // A boss in the attention list shows the cancel button; any other shows the screen button.
        if (GameCenter.wildBossMng.CurBossIsAttention(_data.bossId))
        {
            if(screenObj!=null)
            {
                screenObj.SetActive(false);
            }
            if(cancelObj!=null)
            {
                cancelObj.SetActive(true);
            }
        }
        else
        {
            if(screenObj!=null)
            {
                screenObj.SetActive(true);
            }
            if(cancelObj!=null)
            {
                cancelObj.SetActive(false);
            }
        }
        // Drops are rebuilt only while the info group is visible, so in the low-level case the old
        // slots and the cleared list are left as they are.
        if(bossGroup.activeSelf)
        {
            HideItems();
            for (int i = 0; i < _data.rewardShow.Count; i++)
            {
                EquipmentRef temEquipRef = ConfigMng.Instance.GetEquipmentRef(_data.rewardShow[i]);
                if (temEquipRef != null)
                {
                    int _profNeed = temEquipRef.req_prof;
                    // An item whose profession requirement is 0 is shown to every profession; any
                    // other only to the matching one.
                    if (_profNeed == GameCenter.mainPlayerMng.MainPlayerInfo.Prof || _profNeed == 0)
                    {
                        equipmentList.Add(_data.rewardShow[i]);
                    }
                }
            }
            // Slot i shows the i-th kept drop; slots beyond the new count stay hidden from
            // HideItems.
            for (int i = 0; i < equipmentList.Count; i++)
            {
                EquipmentInfo tempInfo = new EquipmentInfo(equipmentList[i], EquipmentBelongTo.PREVIEW);
                // A missing slot is spawned under itemGrid; an existing one is refilled and shown
                // again.
                if (!bossDropItems.ContainsKey(i))
                {
                    ItemUI tempItemUI = GameCenter.spawner.SpawnItemUI(itemGrid.transform, Vector3.zero, Vector3.one, true);
                    tempItemUI.FillInfo(tempInfo);
                    bossDropItems.Add(i, tempItemUI);
                }
                else
                {
                    bossDropItems[i].FillInfo(tempInfo);
                    bossDropItems[i].gameObject.SetActive(true);
                }

                if (itemGrid != null)
                {
                    itemGrid.Reposition();
                }
                if (view != null)
                {
                    view.ResetPosition();
                }
            }
        }
    }

    /// <summary>
    /// 隐藏boss信息
    /// </summary>
    private void HideItems()
    {
        // Works by index because slot keys run from 0 with no gaps.
        for (int i = 0; i < bossDropItems.Count; i++)
        {
            if (bossDropItems[i] != null)
            {
                bossDropItems[i].gameObject.SetActive(false);
            }
        }
    }

    void OnDestroy()
    {
        // Slots came from the spawner, so each is handed back to it before the dictionary is
        // cleared.
        Dictionary<int, ItemUI>.Enumerator enumerator = bossDropItems.GetEnumerator();
        while(enumerator.MoveNext())
        {
            GameCenter.spawner.DespawnItemUI(enumerator.Current.Value);
        }
        enumerator.Dispose();
        bossDropItems.Clear();
    }
}
