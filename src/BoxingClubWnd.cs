/*
 * Shows the player's tower-climb progress, taken from GameCenter.boxingClubMng: rank, best floor,
 * reset count, the three level nodes, the current floor's reward items, a first-pass glow and the
 * next star-craft hole hint. It also sends the challenge, reset and sweep requests. Awake asks the
 * managers for data and wires the buttons, and OnOpen draws whatever data is already held. The
 * handlers bound in HandEvent redraw the window when manager events fire later. UpdateData is the
 * central refresh, and reward ItemUIs are pooled in DropItems across refreshes until OnDestroy
 * returns them to the spawner.
 */
using UnityEngine;
using System.Collections.Generic;

public class BoxingClubWnd : GUIBase
{
    /// <summary>
    /// Snapshot of boxingClubMng.BoxClubInfo, taken by UpdateData. It stays null until the manager
    /// holds data, and the reset handlers return early while it is null.
    /// </summary>
    private BoxingClubInfo boxClubInfo;

    /// <summary>
    /// 关卡的节点
    /// </summary>
    public GameObject[] levelObjs = new GameObject[3];

    /// <summary>
    /// 关闭按钮
    /// </summary>
    public GameObject closeBtn;

    /// <summary>
    /// 重置按钮
    /// </summary>
    public GameObject resetBtn;

    /// <summary>
    /// Opens the ranking UI with the tower total ranking type preselected.
    /// </summary>
    public GameObject viewRankBtn;

    /// <summary>
    /// 挑战按钮
    /// </summary>
    public GameObject challengeBtn;

    /// <summary>
    /// 扫荡按钮
    /// </summary>
    public GameObject sweepBtn;

    /// <summary>
    /// Optional sprite that switches between the normal and Gray materials as the sweep button is
    /// enabled or disabled.
    /// </summary>
    public UISpriteEx sweepBg;

    /// <summary>
    /// 首通按钮
    /// </summary>
    public GameObject firstPassBtn;

    /// <summary>
    /// 首通按钮特效
    /// </summary>
    public GameObject firstPassEffect;

    /// <summary>
    /// 最多显示的节点数
    /// </summary>
    private int MAX_LEVEL_SHOW = 3;

    /// <summary>
    /// 启用重置功能的最低层数
    /// </summary>
    private int ENABLE_RESET_LEVEL = 5;

    /// <summary>
    /// 奖励控件
    /// </summary>
    public UIGrid grid;
    /// <summary>
    /// Pooled reward items, keyed by their index in the drop list. Each entry is spawned once and
    /// refilled afterwards. ResetWnd hides all of them at the start of every UpdateData, and
    /// OnDestroy despawns them.
    /// </summary>
    private Dictionary<int, ItemUI> DropItems = new Dictionary<int, ItemUI>();

    /// <summary>
    /// 我的排名
    /// </summary>
    public UILabel myRankLabel;

    /// <summary>
    /// 我的镇压塔层数
    /// </summary>
    public UILabel myScoreLabel;

    /// <summary>
    /// 重置次数
    /// </summary>
    public UILabel resetCntLabel;

    /// <summary>
    /// Shows MaxTower, the same value as myScoreLabel.
    /// </summary>
    public UILabel sweepLabel;

    /// <summary>
    /// Refreshed by onBoxClubPick whenever a first-pass reward event arrives.
    /// </summary>
    public BoxingClubFirstRewardWnd BoxClubFirstWnd;

    /// <summary>
    /// Moved by UpdateLevel into one of three positions chosen from CurrentTower.
    /// </summary>
    public GameObject towerPic;

    /// <summary>
    /// Activated and filled by RefreshRank on every ranking update.
    /// </summary>
    public BoxingRankWnd BoxingRankWnd;

    private void Awake()
    {
        // These requests go out as soon as the window is created. The handlers bound in HandEvent
        // redraw the window when the managers raise their events.
        GameCenter.boxingClubMng.C2S_GetClimbTowerData();
        GameCenter.starCraftMng.C2S_AskStarCraftHolesInfo();
        // 关闭按钮监听
        UIEventListener.Get(closeBtn).onClick = TryClose;
        UIEventListener.Get(resetBtn).onClick = OnClickResetBtn;
        UIEventListener.Get(viewRankBtn).onClick = OnClickViewRankBtn;
        UIEventListener.Get(challengeBtn).onClick = OnClickChallengeBtn;
        UIEventListener.Get(sweepBtn).onClick = OnClickSweepBtn;
        mutualExclusion = true;
        layer = GUIZLayer.NORMALWINDOW;

        // The description panel is optional, starts hidden, and only OnClickDes shows it.
        if (desBtn != null)
        {
            UIEventListener.Get(desBtn).onClick = OnClickDes;
        }
        if (desObj != null)
        {
            desObj.SetActive(false);
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // If the manager holds no data yet, UpdateData logs a warning and returns, so the labels
        // keep their old text until OnGetBoxClubInfo fires.
        UpdateData();
        SetHoleUnlockTip();
        UpdateChallengeStates();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        // Every handler added here has a matching removal in the else branch. Keep the two lists
        // in step, or a handler would keep running against this window after it is unbound.
        if (_bind)
        {
            GameCenter.boxingClubMng.OnGetBoxClubInfo += this.UpdateData;
            // Reset and sweep replies both redraw the whole window through UpdateData.
            GameCenter.boxingClubMng.OnBoxClubReset += onBoxClubReset;
            GameCenter.boxingClubMng.OnBoxClubSweep += onBoxClubSweep;
            GameCenter.boxingClubMng.OnBoxClubFirsetReward += onBoxClubPick;
            GameCenter.rankingMng.OnRankUpdate += this.RefreshRank;
            GameCenter.starCraftMng.OnUpdateStarCraftHoleEvent += this.SetHoleUnlockTip;
        }
        else
        {
            GameCenter.boxingClubMng.OnGetBoxClubInfo -= this.UpdateData;
            GameCenter.boxingClubMng.OnBoxClubReset -= onBoxClubReset;
            GameCenter.boxingClubMng.OnBoxClubSweep -= onBoxClubSweep;
            GameCenter.boxingClubMng.OnBoxClubFirsetReward -= onBoxClubPick;
            GameCenter.rankingMng.OnRankUpdate -= this.RefreshRank;
            GameCenter.starCraftMng.OnUpdateStarCraftHoleEvent -= this.SetHoleUnlockTip;
        }
    }

    /// <summary>
    /// 锁定重置按钮
    /// </summary>
    /// <param name="_enable"></param>
    private void UpdateResetBtnState(bool _enable)
    {
        // This overload only shows or hides the button. The parameterless overload toggles
        // UIButton.isEnabled, and UpdateData calls both.
        resetBtn.gameObject.SetActive(_enable);
    }

    /// <summary>
    /// 锁定扫荡按钮
    /// </summary>
    /// <param name="_enable"></param>
    private void UpdateSweepBtnState(bool _enable)
    {
        // Unlike reset, the sweep button stays visible and is only disabled and greyed.
        sweepBtn.GetComponent<UIButton>().isEnabled = _enable;
        if (_enable == true)
        {
            if (sweepBg != null)
                sweepBg.CurMaterialType = UISpriteEx.MaterialType.normal;
        }
        else
        {
            if (sweepBg != null)
                sweepBg.CurMaterialType = UISpriteEx.MaterialType.Gray;
        }
    }

    private void onBoxClubReset()
    {
        UpdateData();
    }

    private void onBoxClubSweep()
    {
        UpdateData();
    }

    private void onBoxClubPick()
    {
        // A reward pick refreshes only the first-reward window and the glow, not the rest of this
        // window.
        if (BoxClubFirstWnd != null)
            BoxClubFirstWnd.UpdatePanel();

        UpdateFRewardEffect();
    }

    private void UpdateFRewardEffect()
    {
        // The UnityEngine.Object bool check is false when the effect is unassigned or destroyed.
        if (firstPassEffect)
        {
            // The glow is on only if at least one reward has stat equal to 1. For example, stats
            // {2,1,0} turn it on and {0,2} leave it off. A null Rewards list hides it.
            if (boxClubInfo.Rewards == null)
            {
                firstPassEffect.SetActive(false);
            }
            else
            {
                bool isAvailable = false;
                foreach (var item in boxClubInfo.Rewards)
                {
                    if (item.stat == 1)
                    {
                        isAvailable = true;
                        break;
                    }
                }

                firstPassEffect.SetActive(isAvailable);
            }
        }
    }

    /// <summary>
    /// 更新镇压塔数据
    /// </summary>
    private void UpdateData()
    {
        // All pooled rewards are hidden first, so items that UpdateReward does not refill for the
        // new floor stay hidden.
        ResetWnd();
        UpdateChallengeStates();
        boxClubInfo = GameCenter.boxingClubMng.BoxClubInfo;
        // On null data the labels keep their previous text and the reward items stay hidden.
        if (boxClubInfo == null)
        {
            Debug.LogWarning("Socket Data Error!");
            return;
        }
        myRankLabel.text = boxClubInfo.Rank.ToString();
        myScoreLabel.text = boxClubInfo.MaxTower.ToString();
        resetCntLabel.text = boxClubInfo.Times.ToString();
        sweepLabel.text = boxClubInfo.MaxTower.ToString();
        VIPexpRef vipRef = ConfigMng.Instance.GetVipRef(GameCenter.mainPlayerMng.MainPlayerInfo.VipLev);
        if (vipRef != null)
        {
            
        }
        // The reset button is visible only when the best floor is at least ENABLE_RESET_LEVEL (5).
        // For example, MaxTower 4 hides it and MaxTower 5 shows it.
        if (boxClubInfo.MaxTower >= ENABLE_RESET_LEVEL)
        {
            UpdateResetBtnState(true);
        }
        else
        {
            UpdateResetBtnState(false);
        }

        // Sweep is enabled only while the best floor is above the current floor. CurrentTower 3
        // with MaxTower 10 enables it, and 10 with 10 disables it.
        if(boxClubInfo.CurrentTower < boxClubInfo.MaxTower)
        {
            UpdateSweepBtnState(true);
        }
        else
        {
            UpdateSweepBtnState(false);
        }

        GameCenter.previewManager.TryPreviewTower(tex, 6);
        UpdateLevel();
        UpdateReward();
        UpdateFRewardEffect();
        // This runs after the visibility check, so a visible reset button is still disabled when
        // Times is 0.
        UpdateResetBtnState();
    }

    /// <summary>
    /// 刷新层节点数据
    /// </summary>
    private void UpdateLevel()
    {
        // levelObjs needs at least MAX_LEVEL_SHOW (3) entries. Each node gets a BoxingClubLevel on
        // first use and is passed only its slot index, 0 to 2.
        for (int i = 0; i < MAX_LEVEL_SHOW; i++)
        {
            BoxingClubLevel boxingClubLevel = levelObjs[i].GetComponent<BoxingClubLevel>();
            if (boxingClubLevel == null)
            {
                boxingClubLevel = levelObjs[i].AddComponent<BoxingClubLevel>();
            }
            boxingClubLevel.UpdateData(i);
        }
        // CurrentTower 2 or less gives (0,0,0), 99 or more gives (0,-273,0), and 3 to 98 give
        // (1,-135,0). For example, floor 50 uses the middle position.
        if (GameCenter.boxingClubMng.BoxClubInfo.CurrentTower <= 2)
        {
            towerPic.transform.localPosition = new Vector3(0, 0, 0);
        }
        else if (GameCenter.boxingClubMng.BoxClubInfo.CurrentTower >= 99)
        {
            towerPic.transform.localPosition = new Vector3(0, -273, 0);
        }
        else
        {
            towerPic.transform.localPosition = new Vector3(1, -135, 0);
        }
    }

    /// <summary>
    /// 刷新奖励
    /// </summary>
    private void UpdateReward()
    {
        // 获得当前关卡奖励
        BoxingClubRef boxRef = ConfigMng.Instance.GetBoxingClubRef(
            boxClubInfo.CurrentTower);
        // If the current floor has no config entry, the previous floor's entry is used, for
        // example when CurrentTower is one past the last configured floor. If that entry is
        // missing too, the method returns with all rewards hidden.
        if (boxRef == null)
        {
            boxRef = ConfigMng.Instance.GetBoxingClubRef(
            boxClubInfo.CurrentTower-1);
        if (boxRef == null)
        {
            Debug.LogWarning("BoxingClubRef Error ! id :" +
                boxClubInfo.CurrentTower);
            return;
        }
        }
        List<DropContentRef> dropItemList = ConfigMng.Instance.GetDropItemListByDropId(
            boxRef.customsReward);
        // An unknown drop id leaves every reward hidden.
        if (dropItemList == null)
        {
            Debug.LogWarning("Drop Id Is not Exist ! id :" +
                boxRef.customsReward);
            return;
        }
        
        // Each drop becomes a preview EquipmentInfo. It is shown only when NeedProf is 0 or
        // matches the player's Prof. The else belongs to the ContainsKey check, so drops that fail
        // the profession test are neither spawned nor refilled.
        for (int i = 0; i < dropItemList.Count; i++)
        {
            // 写入数据

           EquipmentInfo info = new EquipmentInfo(dropItemList[i].rewardItemId,
               dropItemList[i].rewardNum, EquipmentBelongTo.PREVIEW);
           if (info.NeedProf == GameCenter.mainPlayerMng.MainPlayerInfo.Prof
               || info.NeedProf == 0)
               if (!DropItems.ContainsKey(i))
               {
                   // The first refresh that reaches an index spawns an ItemUI under the grid, and
                   // later refreshes reuse it.
                   ItemUI pItemUI = GameCenter.spawner.SpawnItemUI(grid.transform, Vector3.zero, Vector3.one, true);
                   pItemUI.FillInfo(info);
                   DropItems[i] = pItemUI;
                   DropItems[i].gameObject.SetActive(true);
               }
               else
               {
                   DropItems[i].FillInfo(info);
                   DropItems[i].gameObject.SetActive(true);
               }
        }
        // The grid is laid out again after activation, so the positions match the items now shown.
        grid.Reposition();
    }
    private void ResetWnd()
    {
        foreach (ItemUI dropItem in DropItems.Values)
        {
            // Entries whose objects were destroyed are skipped.
            if (dropItem != null && dropItem.gameObject != null)
            {
                dropItem.gameObject.SetActive(false);
            }
            
        }
    }

    /// <summary>
    /// Reads the manager's data directly, not the cached boxClubInfo. For floors up to 100, the
    /// challenge button shows when the player's Level reaches the floor's gs. Otherwise the button
    /// hides and NextLevelNeedLev shows gs: Level 40 against gs 45 shows "45". Above floor 100 only
    /// the label is hidden, and the button keeps its last state.
    /// </summary>
    private void UpdateChallengeStates()
    {
        bool IsCanChallenge = false;
        if (GameCenter.boxingClubMng.BoxClubInfo == null) return;
        if (GameCenter.boxingClubMng.BoxClubInfo.CurrentTower <= 100)
        {
            IsCanChallenge = GameCenter.curMainPlayer.Level >= ConfigMng.Instance.GetBoxingClubRef(GameCenter.boxingClubMng.BoxClubInfo.CurrentTower).gs ? true : false;
            if (IsCanChallenge)
            {
                challengeBtn.gameObject.SetActive(true);
                NextLevelNeedLev.gameObject.SetActive(false);
            }
            else
            {
                challengeBtn.gameObject.SetActive(false);
                NextLevelNeedLev.text = ConfigMng.Instance.GetBoxingClubRef(GameCenter.boxingClubMng.BoxClubInfo.CurrentTower).gs.ToString();
                NextLevelNeedLev.gameObject.SetActive(true);
            }
        }
        else
        {
            NextLevelNeedLev.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 重置按钮的状态
    /// </summary>
    private void UpdateResetBtnState()
    {
        // Times 2 enables the button, and Times 0 disables it.
        if (boxClubInfo == null) return;
        if (resetBtn == null) return;
        if (boxClubInfo.Times > 0)
        {
            resetBtn.GetComponent<UIButton>().isEnabled = true;
        }
        else
        {
            resetBtn.GetComponent<UIButton>().isEnabled = false;
        }
    }

    /// <summary>
    /// 刷新排行数据
    /// </summary>
    /// <param name="_list"></param>
    private void RefreshRank(List<RankingInfo> _list)
    {
        // Any OnRankUpdate list reaches this method, with no check on ranking type here.
        if (BoxingRankWnd != null)
        {
            BoxingRankWnd.gameObject.SetActive(true);
            BoxingRankWnd.RefreshRankThree(_list);
        }
    }


    /// <summary>
    /// Set The Star Craft Hole Unlock Tip
    /// </summary>
    private void SetHoleUnlockTip()
    {
        // Counts holes in the OPEN state. With fewer than 7, the hint for hole number count+1 is
        // shown, so 3 open holes look up entry 4. With 7 or more the hint hides. A missing entry
        // logs an error and leaves the label as it was.
        List<StarCraftMng.StarCraftHole> starCraftHoleList = GameCenter.starCraftMng.StarCraftHoleList;
        List<StarCraftMng.StarCraftHole> unlockHoles = starCraftHoleList.FindAll(item => item.HoleState == StarSoulHoleState.OPEN);
        if (unlockHoles.Count < 7)
        {
            StarSoulHolesRef starSoulHolesRef = ConfigMng.Instance.GetStarSoulHolesRef(unlockHoles.Count + 1);
            if (starSoulHolesRef != null)
            {
                unLockNextHoleTipLabel.text = starSoulHolesRef.words;
                unLockNextHoleTipLabel.gameObject.SetActive(true);
            }
            else
            {
                Debug.LogError("Method----->SetHoleUnlockTip starSoulHolesRef is null!");
                return;
            }
        }
        else
        {
            unLockNextHoleTipLabel.gameObject.SetActive(false);
        }
    }

#region 页面监听
    /// <summary>
    /// 监听关闭按钮
    /// </summary>
    /// <param name="obj"></param>
    private void OnClickCloseBtn(GameObject obj)
    {
        GameCenter.uIMng.HideGUI(GUIType.BOXINGCLUB);
    }

    /// <summary>
    /// 监听重置按钮
    /// </summary>
    /// <param name="obj"></param>
    private void OnClickResetBtn(GameObject obj)
    {
        if (boxClubInfo == null)
        {
            return;
        }
        // The reset request is sent only from the confirmation callback of client message 412.
        if (boxClubInfo.Times > 0)
        {
            GameCenter.messageMng.AddClientMsg(412, delegate(object[] objs)
            {
                GameCenter.boxingClubMng.C2S_ClimbTowerReset();
            });
        }
    }

    private void OnClickViewRankBtn(GameObject obj)
    {
        // The ranking type is stored in the ranking manager before switching UI.
        GameCenter.rankingMng.needOpenRankType = NewRankType.TOWERTOTAL;
        GameCenter.uIMng.SwitchToUI(GUIType.RANKING, GUIType.NONE);
    }

    /// <summary>
    /// 监听挑战按钮
    /// </summary>
    /// <param name="obj"></param>
    private void OnClickChallengeBtn(GameObject obj)
    {
        // Floors past the size of the config table are refused with message 438. For example, a
        // 100-entry table blocks CurrentTower 101.
        if ((GameCenter.boxingClubMng.BoxClubInfo.CurrentTower >
            ConfigMng.Instance.GetBoxingClubRefTable().Count))
        {
            GameCenter.messageMng.AddClientMsg(438);
            return;
        }

        // Each match check receives a callback that sends the challenge. When one returns true,
        // this method stops and leaves any sending to that callback. The request goes out directly
        // only when all three checks return false.
        bool isAbandon = GameCenter.battleFieldMng.IsAbandonBattleMatch(() =>
        {
            GameCenter.boxingClubMng.C2S_ClimbTowerChallenge(1);
        });
        if (!isAbandon)
        {
            bool isTopAbandon = GameCenter.toppkMng.IsAbandonToppkMatch(() =>
                {
                    GameCenter.boxingClubMng.C2S_ClimbTowerChallenge(1);
                });
            if (!isTopAbandon)
            {
                bool isDevilAbandon = GameCenter.devilTeamMng.IsAbandonDevilMatch(() =>
                {
                    GameCenter.boxingClubMng.C2S_ClimbTowerChallenge(1);
                });
                if (!isDevilAbandon)
                {
                    GameCenter.boxingClubMng.C2S_ClimbTowerChallenge(1);
                }
            }
        }
    }

    /// <summary>
    /// 监听扫荡按钮
    /// </summary>
    /// <param name="obj"></param>
    private void OnClickSweepBtn(GameObject obj)
    {
        // The window redraws through OnBoxClubSweep, not here.
        GameCenter.boxingClubMng.C2S_ClimbTowerSweep();
    }

    public GameObject desBtn;

    public GameObject desObj;
    #endregion
    private void OnClickDes(GameObject obj)
    {
        if (desObj != null)
        {
            // Nothing here hides the panel again.
            desObj.SetActive(true);
        }
    }

    private void OnDestroy()
    {
        // Every pooled reward is returned to the spawner, then the dictionary is cleared.
        foreach (var item in DropItems)
        {
            GameCenter.spawner.DespawnItemUI(item.Value);
        }
        DropItems.Clear();
    }
	
	/// <summary>
	/// Texture handed to previewManager.TryPreviewTower in UpdateData.
	/// </summary>
	public UITexture tex;

    public UILabel unLockNextHoleTipLabel;

    /// <summary>
    /// Shows the floor's gs requirement while the challenge button is hidden.
    /// </summary>
    public UILabel NextLevelNeedLev;
}
