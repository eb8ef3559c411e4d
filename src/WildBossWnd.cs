/*
 * Shows the wild boss list and the details of one selected boss: model preview, stats, kill count
 * and a drop preview filtered by profession. Opening the window asks the boss manager for a
 * refresh, and the manager's info and blacklist events, bound in HandEvent, both run Refresh.
 * Refresh builds or reuses one WildBossUI per configured boss and sends an OnClick message to one
 * of them. RefreshBossItem is the callback handed to every WildBossUI, and it stores the chosen
 * boss in curDate, which the go, transfer, screen and cancel buttons read. Drop item UIs are
 * pooled by slot index and despawned when the window is destroyed.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class WildBossWnd : SubWnd
{
    public UILabel bossName;
    public UIGrid grid;
    public UIScrollView view;
    public UIGrid itemGrid;
    public UIButton goBtn;
    public UIButton transBtn;
    public GameObject screenObj;
    public GameObject cancelObj;
    public UITexture modelTextrue;
    public UIToggle dropcheck;
    public GameObject dropGroup;
    public GameObject bossGroup;
    public UILabel bossProp;
    public GameObject lowlevel;
    public UILabel killNumLabel;

    /// <summary>
    /// Keyed by the config id (data.id), not by bossId. Entries are never removed, only refilled
    /// and reactivated.
    /// </summary>
    private Dictionary<int, WildBossUI> allItems = new Dictionary<int, WildBossUI>();
    /// <summary>
    /// Keyed by slot index 0..n-1, so HideItems can walk it with a plain index loop.
    /// </summary>
    private Dictionary<int, ItemUI> bossDropItems = new Dictionary<int, ItemUI>();
    /// <summary>
    /// Reused for every selection: cleared at the top of RefreshBossItem and refilled with the
    /// reward ids that suit the player's profession.
    /// </summary>
    private List<int> equipmentList = new List<int>(50);
    /// <summary>
    /// Set only in RefreshBossItem. Refresh uses it to reselect the same boss after the first run.
    /// </summary>
    protected BossWildRef curDate;
    /// <summary>
    /// OnOpen does not reset this flag, so after the first Refresh a reopened window keeps the last
    /// selected boss instead of choosing again.
    /// </summary>
    protected bool firstRun = true;
    /// <summary>
    /// Created lazily on the first boss that has monster config, then cleared and reused for each
    /// stats text.
    /// </summary>
    protected StringBuilder attStrBuild;

    private void Awake()
    {
        if (goBtn != null)
        {
            UIEventListener.Get(goBtn.gameObject).onClick = OnClickGoTo;
        }
        if (transBtn != null)
        {
            UIEventListener.Get(transBtn.gameObject).onClick = OnClickTrans;
        }
        if (screenObj != null)
        {
            UIEventListener.Get(screenObj.gameObject).onClick = OnClickScreen;
        }
        if (cancelObj != null)
        {
            UIEventListener.Get(cancelObj.gameObject).onClick = OnClickCancel;
        }
        if (dropcheck != null)
        {
            // Uses += so the toggle's other click handlers stay attached, while the button
            // handlers above replace whatever was there.
            UIEventListener.Get(dropcheck.gameObject).onClick += DropboxShow;
        }

    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // Nothing is drawn here; the list appears when the manager raises one of the events that
        // HandEvent binds to Refresh.
        GameCenter.wildBossMng.C2S_RequestBossRefresh();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        // The unbind branch must remove exactly the handlers the bind branch adds, or Refresh
        // would keep firing after the window closes.
        if (_bind)
        {
            GameCenter.wildBossMng.OnWildBossInfoUpdate += Refresh;
            GameCenter.wildBossMng.OnWildBossBlackListEvent += Refresh;

        }
        else
        {
            GameCenter.wildBossMng.OnWildBossInfoUpdate -= Refresh;
            GameCenter.wildBossMng.OnWildBossBlackListEvent -= Refresh;
        }
    }
    public void DropboxShow(GameObject _obj)
    {


        if (_obj != null)
        {
            // Shows the drop group to match the toggle's current checked state.
            dropGroup.SetActive(dropcheck.value);
        }
    }
    void OnClickGoTo(GameObject _obj)
    {
        if (curDate != null)
        {
            // Pathing starts only if a boss has been selected, but the window hides either way.
            GameCenter.curMainPlayer.GoTraceWildBoss(curDate.bossId);
        }

        GameCenter.uIMng.HideGUI(GUIType.WILDBOSS);
    }
    void OnClickTrans(GameObject _obj)
    {
        // The transfer button is visible only for an active VIP of level 1 or more (see Refresh);
        // everyone else gets the go button.
        GameCenter.wildBossMng.C2S_RequestTransBossID(curDate.bossId);
    }

    void OnClickScreen(GameObject _obj)
    {
        // Screen and cancel are never shown together; RefreshBossItem picks one based on whether
        // the current boss is already under attention.
        GameCenter.wildBossMng.C2S_RequestScreenBossID(curDate.bossId);
    }

    void OnClickCancel(GameObject _obj)
    {
        GameCenter.wildBossMng.C2S_RequestCancelBossID(curDate.bossId);
    }

    public void Refresh()
    {
        int vipLevel = GameCenter.mainPlayerMng.MainPlayerInfo.CurVipLevel;
        // Only floor 0 of the wild boss config is listed.
        List<BossWildRef> _bossList = ConfigMng.Instance.GetWildBossListFormFloor(0);
        for (int i = 0; i < _bossList.Count; i++)
        {
            BossWildRef data = _bossList[i];
            if (!allItems.ContainsKey(data.id))
            {
                WildBossUI item = WildBossUI.CreateNew(data, grid.transform, RefreshBossItem);
                allItems.Add(data.id, item);
            }
            else
            {
                allItems[data.id].SetData(data, RefreshBossItem);
                allItems[data.id].gameObject.SetActive(true);
            }
        }
        if (firstRun)
        {
            firstRun = false;
            // On the first run the pick is: CheckBossID 0 gives config id 1. Otherwise the boss id
            // is looked up in config, and if that fails it again falls back to id 1. Both
            // fallbacks need a floor-0 boss with config id 1.
            if (GameCenter.wildBossMng.CheckBossID == 0)
            {
                allItems[1].SendMessage("OnClick", allItems[1].bossObj, SendMessageOptions.RequireReceiver);
            }
            else
            {
                BossWildRef _data = ConfigMng.Instance.GetWildBossByBossIDRef(GameCenter.wildBossMng.CheckBossID);
                if (_data != null)
                {
                    allItems[_data.id].SendMessage("OnClick", allItems[_data.id].bossObj, SendMessageOptions.RequireReceiver);
                }
                else
                {
                    allItems[1].SendMessage("OnClick", allItems[1].bossObj, SendMessageOptions.RequireReceiver);
                }
            }

        }
        else
        {
            // Reselecting the current boss makes its detail panel pick up the new data, such as
            // attention state and kill count.
            allItems[curDate.id].SendMessage("OnClick", allItems[curDate.id].bossObj, SendMessageOptions.RequireReceiver);

        }
        if (grid != null)
        {
            grid.Reposition();
        }
        // For example, VIP level 2 with VIP active shows transfer and hides go, while VIP level 2
        // that has lapsed shows go.
        if (vipLevel >= 1 && GameCenter.mainPlayerMng.MainPlayerInfo.VipIsActive)
        {
            if (goBtn != null) { goBtn.gameObject.SetActive(false); }
            if (transBtn != null) { transBtn.gameObject.SetActive(true); }
        }
        else
        {
            if (goBtn != null) { goBtn.gameObject.SetActive(true); }
            if (transBtn != null) { transBtn.gameObject.SetActive(false); }
        }
    }

    public void RefreshBossItem(GameObject go)
    {
        
        // The clicked object carries its BossWildRef as the listener parameter.
        BossWildRef _ref = UIEventListener.Get(go).parameter as BossWildRef;

        if (modelTextrue != null)
        {
            GameCenter.previewManager.TryPreviewSingelMonster(_ref.bossId, modelTextrue, PreviewConfigType.Task);
        }
        curDate = _ref;
        equipmentList.Clear();
        if (bossName != null)
        {
            bossName.text = "[b]"+ _ref.name;
        }
        ParaConfigRef levelpara = ConfigMng.Instance.GetParaRef(1083);
        // Config 1083 sets how many levels above the boss the player may be; it falls back to 50
        // when missing. With boss level 60 and margin 50, a level 111 player sees the low-level
        // panel, while a level 110 player still sees the boss panel.
        int levelPer = levelpara == null ? 50 : (int)levelpara.val;

        MonsterRef monster = ConfigMng.Instance.GetMonsterRef(_ref.bossId);
        // A boss id with no monster config is never treated as too low and shows the boss panel.
        if (monster != null && GameCenter.curMainPlayer.Level > monster.lv+ levelPer)
        {
            lowlevel.gameObject.SetActive(true);
            bossGroup.gameObject.SetActive(false);
        }
        else
        {
            lowlevel.gameObject.SetActive(false);
            bossGroup.gameObject.SetActive(true);
        }
        if (monster != null)
        {

            string hpText = string.Empty;
            // HP below 1,000,000 is shown in full. Otherwise it is divided by 10000 with integer
            // division and followed by replacement text 105, so 2,345,678 becomes "234" plus that
            // text.
            if (monster.hpMax < 1000000)
            {
                hpText = monster.hpMax.ToString();
            }
            else
            {
                hpText = (monster.hpMax / 10000).ToString()+ (ConfigMng.Instance.GetTextReplaceConfigRef(105)).textReplace;
            }
            if (attStrBuild == null)
            {
                attStrBuild = new StringBuilder(512);
            }
            // Builds six "name:value" lines (HP, attack, defense, crit, hit, dodge) joined by
            // newlines, with no newline after the last one.
            attStrBuild.Remove(0, attStrBuild.Length);
            attStrBuild.Append(ConfigMng.Instance.GetAttributeTypeName(ActorPropertyTag.HPLIMIT));
            attStrBuild.Append(":");
            attStrBuild.Append(hpText);
            attStrBuild.Append("\n");
            attStrBuild.Append(ConfigMng.Instance.GetAttributeTypeName(ActorPropertyTag.ATK));
            attStrBuild.Append(":");
            attStrBuild.Append(monster.atk.ToString());
            attStrBuild.Append("\n");
            attStrBuild.Append(ConfigMng.Instance.GetAttributeTypeName(ActorPropertyTag.DEF));
            attStrBuild.Append(":");
            attStrBuild.Append(monster.def.ToString());
            attStrBuild.Append("\n");
            attStrBuild.Append(ConfigMng.Instance.GetAttributeTypeName(ActorPropertyTag.CRI));
            attStrBuild.Append(":");
            attStrBuild.Append(monster.cri.ToString());
            attStrBuild.Append("\n");
            attStrBuild.Append(ConfigMng.Instance.GetAttributeTypeName(ActorPropertyTag.HIT));
            attStrBuild.Append(":");
            attStrBuild.Append(monster.hit.ToString());
            attStrBuild.Append("\n");
            attStrBuild.Append(ConfigMng.Instance.GetAttributeTypeName(ActorPropertyTag.DOD));
            attStrBuild.Append(":");
            attStrBuild.Append(monster.dod.ToString());
            if (bossProp != null)
            {
                bossProp.text = attStrBuild.ToString();
            }
           
        }
        if (GameCenter.wildBossMng.CurBossIsAttention(_ref.bossId))
        {
            if (screenObj != null)
            {
                screenObj.SetActive(false);
            }
            if (cancelObj != null)
            {
                cancelObj.SetActive(true);
            }
        }
        else
        {
            if (screenObj != null)
            {
                screenObj.SetActive(true);
            }
            if (cancelObj != null)
            {
                cancelObj.SetActive(false);
            }
        }
        if (killNumLabel != null)
        {
            // Remaining = bossNum minus the manager's haveBossKillNum. That count is not per boss,
            // so it applies to whichever boss is shown; for example, 5 and 2 give "3/5".
            killNumLabel.text = (_ref.bossNum - GameCenter.wildBossMng.haveBossKillNum) + "/" + _ref.bossNum;
        }


        // The drop preview is rebuilt only when the boss panel is visible, meaning the player is
        // not too high level for this boss.
        if (bossGroup.activeSelf)
        {
            HideItems();

            for (int i = 0; i < _ref.rewardShow.Count; i++)
            {
                EquipmentRef er = ConfigMng.Instance.GetEquipmentRef(_ref.rewardShow[i]);
                if (er != null)
                {
                    int prof = er.req_prof;
                    // A req_prof of 0 counts as any profession. Reward ids with no equipment
                    // config are skipped.
                    if (prof == GameCenter.mainPlayerMng.MainPlayerInfo.Prof || prof == 0)
                    {
                        equipmentList.Add(_ref.rewardShow[i]);
                    }
                }
            }
            for (int i = 0; i < equipmentList.Count; i++)
            {
                EquipmentInfo itemInfo = new EquipmentInfo(equipmentList[i], EquipmentBelongTo.PREVIEW);
                // Slot i reuses the ItemUI it already has or spawns one. Slots beyond the new
                // count stay hidden after HideItems.
                if (!bossDropItems.ContainsKey(i))
                {
                    ItemUI item = GameCenter.spawner.SpawnItemUI(itemGrid.transform, Vector3.zero, Vector3.one, true);
                    item.FillInfo(itemInfo);
                    bossDropItems.Add(i, item);
                }
                else
                {
                    bossDropItems[i].FillInfo(itemInfo);
                    bossDropItems[i].gameObject.SetActive(true);
                }

                if (itemGrid != null)
                {
                    // These layout calls run once per item inside the loop, so the last pass is
                    // the one that sticks.
                    itemGrid.Reposition();
                }
                if (view != null)
                {
                    view.ResetPosition();
                }
            }
        }
    }

    private void HideItems()
    {
        // Index access works only because keys are added contiguously from 0 in RefreshBossItem.
        for (int i = 0; i < bossDropItems.Count; i++)
        {
            if (bossDropItems[i]!=null) 
            bossDropItems[i].gameObject.SetActive(false);
        }
    }

    void OnDestroy()
    {
        foreach (var item in bossDropItems)
        {
            // Returns every pooled drop ItemUI to the spawner, visible or hidden.
            GameCenter.spawner.DespawnItemUI(item.Value);
        }

        bossDropItems.Clear();
    }
}
