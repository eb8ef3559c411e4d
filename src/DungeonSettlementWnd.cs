/*
 * Shows the end-of-dungeon result screen. On open it reads the result and dungeon type from
 * GameCenter.settlementMng, switches the win or fail panels, and picks which reward layout
 * (typeOne to typeFive) is visible for that type. It then fills the coin, experience, kill and
 * item-drop widgets. Opening also starts a 15 second quit countdown, whose timeout either leaves
 * the dungeon or, on some won tower floors, requests the next climb. The arena cards are filled
 * only when settlementMng raises OnArenaSettlementUpdate, while the window's events are bound.
 * Every button handler sends one request and then hides this window.
 */
using UnityEngine;

public class DungeonSettlementWnd : GUIBase
{
    /// <summary>
    /// Cached by Determine so that the timeout closure in RefreshTime decides on the same result
    /// that is shown on screen.
    /// </summary>
    protected SettlementResult curDungeonResult;

    /// <summary>
    /// Cached with the result, because both Settlement and the timeout closure branch on it.
    /// </summary>
    protected DungeonsType curDungeonType;
    public GameObject whole;
    public GameObject dungeonWin;
    public GameObject dungeonFail;


    public UIGrid itemGrid;
    public ItemUI itemui;

    public GameObject bg;

    public GameObject typeOne;
    public UILabel coin;
    public UILabel exp;

    public GameObject typeTwo;
    public UILabel expRing;
    public UILabel expRingSoul;
    public UILabel totalKill;

    public UIButton qiutBtn;
    /// <summary>
    /// Started by RefreshTime without a null check, so it must be assigned on the prefab.
    /// </summary>
    public UITimer quitWaitTime;

    #region 竞技场
    public GameObject typeThree;

    public UISprite selfIcon;
    public UILabel selfLev;
    public UILabel selfName;
    public UILabel selfFight;
    public UILabel rankUp;
    public UILabel noRankUp;
    public UILabel curRank;

    public UISprite challedIcon;
    public UILabel challedLev;
    public UILabel challedName;
    public UILabel challedFight;

    public UIButton arenaQuit;
    #endregion

    #region 搏击俱乐部的爬塔结算界面
    public GameObject typeFour;

    public GameObject clubWinObj;   //结算界面上获胜的面板

    public GameObject clubQuitBtn;  //获胜界面的退出按钮
    public GameObject clubNextBtn;  //获胜界面的下一关按钮
    public GameObject hasGotObj;      //获胜界面的已领取图样

    public GameObject clubFailObj;  //结算界面上失败的界面

    public GameObject clubQuitBtntwo;   //失败界面的退出按钮
    public GameObject clubAgainBtn; //失败界面的再来一次按钮
    public GameObject clubNoNext;   //失败界面的下一关标识

    public UILabel clubNextLevelLev; //失败界面的下一关难度显示
    #endregion

    #region 双人赛跑结算面板
    public GameObject typeFive;
    public UILabel gradeLabel;//等级
    #endregion

    /// <summary>
    /// Each button is optional and is skipped when unassigned. Listeners are set with = rather than
    /// +=, so each click runs exactly one handler. Background music stops here, and the result
    /// sound is played later by winDelay or failDelay.
    /// </summary>
    private void Awake()
    {
        mutualExclusion = false;
        layer = GUIZLayer.TIP;
        GameCenter.soundMng.StopPlayBGM();
        if (qiutBtn != null) 
			UIEventListener.Get(qiutBtn.gameObject).onClick = OnClickQuitDGBtn;
		if (arenaQuit != null) 
			UIEventListener.Get(arenaQuit.gameObject).onClick = OnClickQuitArenaBtn;


        #region 俱乐部链接
        if (clubQuitBtn != null) UIEventListener.Get(clubQuitBtn.gameObject).onClick = ClubQuit;
        if (clubNextBtn != null) UIEventListener.Get(clubNextBtn.gameObject).onClick = ClubMext;
        if (hasGotObj != null) UIEventListener.Get(hasGotObj.gameObject).onClick = ClubHasGot;
        if (clubQuitBtntwo != null) UIEventListener.Get(clubQuitBtntwo.gameObject).onClick = ClubQuitTwo;
        if (clubAgainBtn != null) UIEventListener.Get(clubAgainBtn.gameObject).onClick = ClubAgain;
        #endregion
    }
    /// <summary>
    /// Called synchronously by Determine on any non-fail result: shows the whole panel, starts the
    /// quit countdown and plays the win sound.
    /// </summary>
    private void winDelay()
    {
        if(whole!=null)
        {
            whole.SetActive(true);
        }
        RefreshTime();
        GameCenter.soundMng.DungeonWin();
    }
    /// <summary>
    /// Fail counterpart of winDelay; the only difference is the sound it plays.
    /// </summary>
    private void failDelay()
    {
        if (whole != null)
        {
            whole.SetActive(true);
        }
        RefreshTime();
        GameCenter.soundMng.DungeonFail();
    }
    /// <summary>
    /// Every open re-reads the settlement data, so a reused window shows the latest result rather
    /// than the previous one.
    /// </summary>
    protected override void OnOpen()
    {
        base.OnOpen();
        Determine();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    /// <summary>
    /// The += and -= must stay paired with bind and unbind. Otherwise a repeated bind would make
    /// one arena update run RefreshArena twice, or a closed window would keep receiving updates.
    /// </summary>
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.settlementMng.OnArenaSettlementUpdate += RefreshArena;
        }
        else
        {
            GameCenter.settlementMng.OnArenaSettlementUpdate -= RefreshArena;
        }
    }

    /// <summary>
    /// Order matters. The win and fail panels are set first, and the quit countdown starts inside
    /// winDelay or failDelay. Settlement then chooses the layout, and Refresh runs last to fill
    /// labels and item drops.
    /// </summary>
    private void Determine()
    {
        curDungeonResult = GameCenter.settlementMng.DGResult;

        curDungeonType = GameCenter.settlementMng.DungeonsType;    

        // Only Fail takes this branch; every other SettlementResult is handled as a win.
        if (curDungeonResult == SettlementResult.Fail)
        {
            if (dungeonFail != null)
            {
                dungeonFail.SetActive(true);
            }
            if (dungeonWin != null)
            {
                dungeonWin.SetActive(false);
            }
			// On a fail the arena rank-up and current-rank labels are hidden and the no-rank-up
			// label is shown. The win branch does the exact opposite.
			if (rankUp != null)
				rankUp.gameObject.SetActive (false);
			if (curRank != null)
                curRank.gameObject.SetActive(false);
            if (noRankUp != null)
                noRankUp.gameObject.SetActive(true);

            #region 战胜失败
            if (clubWinObj != null) clubWinObj.SetActive(false);
            if (clubFailObj != null) clubFailObj.SetActive(true);
            #endregion

            failDelay();
        }
        else
        {
            if (dungeonWin != null)
            {
                dungeonWin.SetActive(true);
            }
            if (dungeonFail != null)
            {
                dungeonFail.SetActive(false);
            }
			if (rankUp != null)
				rankUp.gameObject.SetActive (true);
			if (curRank != null)
                curRank.gameObject.SetActive(true);
            if (noRankUp != null)
                noRankUp.gameObject.SetActive(false);
            #region 战胜胜利
            if (clubWinObj != null) clubWinObj.SetActive(true);
            if (clubFailObj != null) clubFailObj.SetActive(false);
            #endregion

            winDelay();
        }
        Settlement();
        Refresh();
    }
    /// <summary>
    /// Resets all five layout roots so that only what Settlement turns on stays visible when the
    /// window is opened again.
    /// </summary>
    private void HideAll()
    {
        if (typeOne != null)
            typeOne.SetActive(false);

        if (typeTwo != null)
            typeTwo.SetActive(false);

        if (typeThree != null)
            typeThree.SetActive(false);

        if (typeFour != null)
        {
            typeFour.SetActive(false);
        }

        if(typeFive!=null)
        {
            typeFive.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the generic quit button by default, hides every layout, then enables the layout for
    /// curDungeonType. ARENA and CLIMBTOWER hide the generic quit button and show typeThree and
    /// typeFour, which carry their own quit buttons. A type matching no branch leaves every layout
    /// hidden.
    /// </summary>
    private void Settlement()
    {
        if (qiutBtn != null)
        {
            qiutBtn.gameObject.SetActive(true);
        }
        HideAll();
		if (curDungeonType == DungeonsType.NORMAL || curDungeonType == DungeonsType.SMALLRIFT) 
        {
    		if (typeOne != null)
    			typeOne.SetActive (true);
        }
		else if(curDungeonType == DungeonsType.GRASS)
		{
			if (typeOne != null)
				typeOne.SetActive (true);
		}
		else if (curDungeonType == DungeonsType.GOLD)
		{
			if (typeOne != null)
				typeOne.SetActive (true);
		}
		else if (curDungeonType == DungeonsType.EXP)
        {
    		if (typeOne != null)
    			typeOne.SetActive (true);
        }
        else if (curDungeonType == DungeonsType.HERO)
        {
            if (typeOne != null)
                typeOne.SetActive(true);
        }
        else if (curDungeonType == DungeonsType.GUILD)
        {
            if (typeOne != null)
                typeOne.SetActive(true);       
            // A guild dungeon shows coin without experience. The coin label sits at x=38, at y=20
            // when there are no item drops and at y=10 when there are.
            if (exp != null)
                exp.gameObject.SetActive(false);
            if (GameCenter.settlementMng.dungeonSettlementList.Count == 0)
            {
                if (coin != null)
                    coin.transform.localPosition = new Vector3(38, 20, 0);
            }
            else
            {
                if (coin != null)
                    coin.transform.localPosition = new Vector3(38, 10, 0);
            }
        }
		else if (curDungeonType == DungeonsType.ARENA)
        {
            if (qiutBtn != null)
            {
                qiutBtn.gameObject.SetActive(false);
            }

            if (typeThree != null)
                typeThree.SetActive(true); 
        } else if(curDungeonType == DungeonsType.STORY) {
			if (typeOne != null)
				typeOne.SetActive (true);
		}else if(curDungeonType == DungeonsType.STORYDUNGEONS)
		{
			if (typeOne != null)
				typeOne.SetActive (true);
			
		}else if(curDungeonType == DungeonsType.CLIMBTOWER)
		{
            //获取当前是否可以继续爬（如果还可以继续爬，下一关的等级）
            //如果不能继续爬，隐藏继续爬按钮

            bool canNext = false;
            // 100 is the last tower floor that has a next floor to check; at 100 or above canNext
            // stays false.
            // A floor without config (past the last one) has no next floor.
            BoxingClubRef nextClubRef = ConfigMng.Instance.GetBoxingClubRef(GameCenter.boxingClubMng.LittleMapClubNum + 1);
            if (GameCenter.boxingClubMng.LittleMapClubNum < 100 && nextClubRef != null)
            {
                // The next floor is offered only when the player's level meets that floor's gs
                // value. For example, with floor 6 at gs 40 a level 38 player gets canNext false,
                // and a level 40 player gets true.
                canNext = GameCenter.curMainPlayer.Level >= nextClubRef.gs;
            }
            if (clubNextLevelLev != null && nextClubRef != null)
            {
                // Unlike the check above, this has no floor limit, so it shows floor
                // LittleMapClubNum + 1 even when that is past 100.
                clubNextLevelLev.text = nextClubRef.gs.ToString();
            }
			if (typeOne != null)
				typeOne.SetActive (true);
			if (coin != null)
				coin.gameObject.SetActive (false);
			if (exp != null)
				exp.gameObject.SetActive (false);
			// The tower shows typeOne for item drops, with its coin and experience labels hidden,
			// plus the typeFour win or fail panel.
			if (typeFour != null)
				typeFour.SetActive (true);
            if (qiutBtn != null)
                qiutBtn.gameObject.SetActive(false);
            if (clubNoNext != null)
                clubNoNext.gameObject.SetActive(false);
            //如果 宝箱开启完毕
            if (GameCenter.settlementMng.BoxShutNum == ConfigMng.Instance.GetBoxingClubRefTable().Count)
            {
                // Reached when BoxShutNum equals the boxing club table's entry count: the
                // already-got marker replaces the next button and canNext is not consulted.
                if (hasGotObj != null)
                    hasGotObj.SetActive(true);
                if (clubNextBtn != null)
                    clubNextBtn.SetActive(false);
            }
            else
            {
                if (hasGotObj != null)
                    hasGotObj.SetActive(false);
                // Otherwise canNext chooses between offering the next floor and showing the
                // no-next marker.
                if (canNext)
                {
                    clubNextBtn.SetActive(true);
                    clubNoNext.SetActive(false);
                }
                else
                {
                    clubNextBtn.SetActive(false);
                    clubNoNext.SetActive(true);
                }
            }
		
		} else if (curDungeonType == DungeonsType.RING) {
			if (typeTwo != null)
				typeTwo.SetActive (true);
        } else if (curDungeonType == DungeonsType.BIGRIFT)
        {
            // The big rift shows the typeOne rewards together with typeFive, whose grade label
            // takes GradeString from battleFieldMng.
            if (typeOne != null)
                typeOne.SetActive(true);
            if (typeFive != null)
                typeFive.SetActive(true);
            if (gradeLabel != null)
                gradeLabel.text = GameCenter.battleFieldMng.GradeString;
        }
    }
    private void SceneStateChange(bool _bool)
    {
        if (_bool)
        {
            GameCenter.uIMng.HideGUI(GUIType.DUNGEONSETTLEMENT);
        }
    }
    /// <summary>
    /// The countdown ends 15 seconds past Time.realtimeSinceStartup, so it is not affected by
    /// Time.timeScale. Assigning onTimeOut replaces any earlier handler. On timeout every path
    /// hides this window. Only a won tower floor with canNext true and BoxShutNum short of the
    /// table count requests the next climb; every other case requests leaving the dungeon.
    /// </summary>
    private void RefreshTime()
    {
        quitWaitTime.StartTimer(1 * 15 + (int)Time.realtimeSinceStartup);
        quitWaitTime.onTimeOut = ((x) =>
        {
            if (curDungeonType == DungeonsType.CLIMBTOWER)
            {
                // canNext is recomputed at timeout rather than taken from Settlement. Here the
                // floor limit also guards the config lookup, so no next floor is read at 100 or
                // above.
                bool canNext = false;
                if (GameCenter.boxingClubMng.LittleMapClubNum < 100)
                {
                    BoxingClubRef nextClubRef = ConfigMng.Instance.GetBoxingClubRef(GameCenter.boxingClubMng.LittleMapClubNum + 1);
                    canNext = nextClubRef != null && GameCenter.curMainPlayer.Level >= nextClubRef.gs;
                }
                if (curDungeonResult == SettlementResult.Fail)
                {
                    GameCenter.dungeonMng.C2S_RequestQuitDG();
                    GameCenter.uIMng.HideGUI(GUIType.DUNGEONSETTLEMENT);
                }
                else
                {//小关
                    // A won floor whose next floor is locked or missing quits instead of climbing.
                    if (curDungeonResult == SettlementResult.Fail || canNext == false)
                    {
                        GameCenter.dungeonMng.C2S_RequestQuitDG();
                        GameCenter.uIMng.HideGUI(GUIType.DUNGEONSETTLEMENT);
                    }
                    else
                    {
                        //已经配置了宝箱的关卡，全部开启并领取了的话，直接退副本
                        if (GameCenter.settlementMng.BoxShutNum == ConfigMng.Instance.GetBoxingClubRefTable().Count)
                        {
                            GameCenter.dungeonMng.C2S_RequestQuitDG();
                            GameCenter.uIMng.HideGUI(GUIType.DUNGEONSETTLEMENT);
                        }
                        else
                        {
                            // Same request as the next-floor button, so letting the countdown run
                            // out on an eligible floor acts like pressing it.
                            GameCenter.boxingClubMng.C2S_ClimbTowerChallenge(2);
                            GameCenter.uIMng.HideGUI(GUIType.DUNGEONSETTLEMENT);
                        }
                    }
                }
            }
            else
            {
                GameCenter.dungeonMng.C2S_RequestQuitDG();
                GameCenter.uIMng.HideGUI(GUIType.DUNGEONSETTLEMENT);
            }          
        });
    }
    private void OnClickQuitDGBtn(GameObject obj)
    {
        GameCenter.dungeonMng.C2S_RequestQuitDG();
        GameCenter.uIMng.HideGUI(GUIType.DUNGEONSETTLEMENT);
    }
    private void OnClickQuitArenaBtn(GameObject obj)
    {
        // The arena uses its own button but follows the same exit path as the generic quit button.
        GameCenter.dungeonMng.C2S_RequestQuitDG();
        GameCenter.uIMng.HideGUI(GUIType.DUNGEONSETTLEMENT);
    }
    #region 搏击之战

    /// <summary>
    /// 退出本次副本
    /// </summary>
    /// <param name="_obj"></param>
    private void ClubQuit(GameObject _obj)
    {
        GameCenter.dungeonMng.C2S_RequestQuitDG();
        GameCenter.uIMng.HideGUI(GUIType.DUNGEONSETTLEMENT);
    }
    /// <summary>
    /// 继续闯下关
    /// </summary>
    /// <param name="_obj"></param>
    private void ClubMext(GameObject _obj)
    {
        // Sends the climb request with argument 2, the same call the timeout makes when it
        // advances automatically.
        GameCenter.boxingClubMng.C2S_ClimbTowerChallenge(2);
        GameCenter.uIMng.HideGUI(GUIType.DUNGEONSETTLEMENT);
    }
    /// <summary>
    /// 退出副本
    /// </summary>
    /// <param name="_obj"></param>
    private void ClubHasGot(GameObject _obj)
    {
        GameCenter.dungeonMng.C2S_RequestQuitDG();
        GameCenter.uIMng.HideGUI(GUIType.DUNGEONSETTLEMENT);
    }
    /// <summary>
    /// 退出副本
    /// </summary>
    /// <param name="_obj"></param>
    private void ClubQuitTwo(GameObject _obj)
    {
        GameCenter.dungeonMng.C2S_RequestQuitDG();
        GameCenter.uIMng.HideGUI(GUIType.DUNGEONSETTLEMENT);
    }
    /// <summary>
    /// 再来一次
    /// </summary>
    /// <param name="_obj"></param>
    private void ClubAgain(GameObject _obj)
    {
        // Retrying after a fail uses a different request from the next-floor button.
        GameCenter.boxingClubMng.C2S_ClimbTwiceChallenge();
        GameCenter.uIMng.HideGUI(GUIType.DUNGEONSETTLEMENT);
    }
    #endregion

    /// <summary>
    /// 刷新除竞技场以外的副本界面奖励
    /// </summary>
    public void Refresh()
    {

        if (coin != null)
        {
            #region 刷新金币
            coin.text = ("[b]" + GameCenter.settlementMng.DGSettlementCoin.ToString());
            #endregion
        }
        if (exp != null)
        {
            #region 刷新经验
            exp.text = ("[b]" + GameCenter.settlementMng.DGSettlementExp.ToString());
            #endregion
        }
        if (expRing != null)
        {
            #region 刷新精英经验
            expRing.text = ("[b]" + GameCenter.settlementMng.DGSettlementExp.ToString());
            #endregion
        }
        if (expRingSoul != null)
        {
            #region 刷新魂石经验
            expRingSoul.text = ("[b]" + GameCenter.settlementMng.RingSoulExp.ToString());
            #endregion
        }
        if (totalKill != null)
        {
            #region 刷新总击杀数
            totalKill.text = ("[b]" + GameCenter.settlementMng.DGSettlementDamage.ToString());
            #endregion
        }
        if(coin != null)
        {
            #region 冲金币
            // The value is converted to text and parsed back into an int, so it must fit in int
            // range or int.Parse throws.
            TweenerUILabel.Begin(coin.gameObject, 1, int.Parse(GameCenter.settlementMng.DGSettlementCoin.ToString()), 0);
            #endregion
        }
        if(exp != null)
        {
            #region 冲经验值
            TweenerUILabel.Begin(exp.gameObject, 1, int.Parse(GameCenter.settlementMng.DGSettlementExp.ToString()), 0);
            #endregion
        }
        if(expRing != null)
        {
            #region 冲精英经验值
            TweenerUILabel.Begin(expRing.gameObject, 1, int.Parse(GameCenter.settlementMng.DGSettlementExp.ToString()), 0);
            #endregion
        }
        if(expRingSoul != null)
        {
            #region 冲魂石经验值
            TweenerUILabel.Begin(expRingSoul.gameObject, 1, int.Parse(GameCenter.settlementMng.RingSoulExp.ToString()), 0);
            #endregion
        }

        #region 装备相关（创建物品）

        // The last settlement's items are cleared, then a new ItemUI is made for each drop.
        NGUITools.DestroyChildren(itemGrid.transform);
        System.Collections.Generic.List<DungeonInfo> ItemInfo = GameCenter.settlementMng.dungeonSettlementList;
        // With no drops the grid stays empty after the clear above, and Reposition is not called.
        if (ItemInfo.Count != 0)
        {
            for (int i = 0; i < ItemInfo.Count; i++)
            {
                // Each drop becomes a PREVIEW equipment built from its item id and count.
                EquipmentInfo DGItem = new EquipmentInfo(ItemInfo[i].DGSettlementItemID, ItemInfo[i].DGSettlementItemNum, EquipmentBelongTo.PREVIEW);
                ItemUI item = null;
                item = Instantiate<ItemUI>(itemui);
                // itemGrid is used here and in the clearing above before its null check below, so it
                // must be assigned.
                item.transform.parent = itemGrid.transform;
                // Position and scale are reset after parenting so each instance starts at the grid
                // origin at unit scale before Reposition lays it out.
                item.transform.localPosition = Vector3.zero;
                item.transform.localScale = Vector3.one;
                item.ShowTooltip = true;
                item.FillInfo(DGItem);
            }
            if(itemGrid != null)
            {
                // Called once after all items are added, so the grid lays out every drop in a
                // single pass.
                itemGrid.Reposition();
            }
        }
        #endregion
    }

    /// <summary>
    /// 刷新竞技场的内容
    /// </summary>
    public void RefreshArena()
    {
        if (rankUp != null)
            rankUp.text = ("[b]" + GameCenter.settlementMng.RankUp);

        if (curRank != null)
            curRank.text = ("[b]" + GameCenter.settlementMng.NewRank);

        PlayerConfig SelfPlayer = ConfigMng.Instance.GetPlayerConfig(GameCenter.settlementMng.SelfProf);
        if (SelfPlayer != null)
        {
            #region 刷新己方头像

            if (selfIcon != null)
                selfIcon.spriteName = SelfPlayer.res_head_Icon;
            #endregion
        }
        else
        {
            Debug.LogError("角色表中找不到id为：" + GameCenter.settlementMng.SelfProf + " 的配置");
        }

        if (selfLev != null)
            selfLev.text = ("[b]" + GameCenter.settlementMng.SelfLev);

        if (selfName != null)
            selfName.text = ("[b]" + GameCenter.settlementMng.SelfName);

        if (selfFight != null)
            selfFight.text = ("[b]" + GameCenter.settlementMng.SelfFight);

        PlayerConfig ChalledPlayer = ConfigMng.Instance.GetPlayerConfig(GameCenter.settlementMng.ChalledProf);
        if (ChalledPlayer != null)
        {
            #region  刷新敌方头像
            if (challedIcon != null)
                challedIcon.spriteName = ChalledPlayer.res_head_Icon;
            #endregion
        }
        else
        {
            Debug.LogError("角色表中找不到id为：" + GameCenter.settlementMng.ChalledProf + " 的配置");
        }

        if (challedLev != null)
            challedLev.text = ("[b]" + GameCenter.settlementMng.ChalledLev);

        if (challedName != null)
            challedName.text = ("[b]" + GameCenter.settlementMng.ChalledName);

        if (challedFight != null)
            challedFight.text = ("[b]" + GameCenter.settlementMng.ChalledFight);
    }
}
