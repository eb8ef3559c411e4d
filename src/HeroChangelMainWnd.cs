/*
 * Runs the hero challenge panel. Enabling it subscribes Refresh to the challenge manager's event
 * and asks the server for data, and each reply fills the main target and the companion targets
 * from the HeroDekaronRef for the current checkpoint and difficulty. RefreshReward then rebuilds
 * the reward icons for the main target and each chosen companion, sums their gs values into the
 * total, and lights one effect object by how many companions are chosen. The start button runs
 * match and team checks before gotoHeroChallenge hands the chosen monster IDs to the second
 * window.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class HeroChangelMainWnd : SubWnd
{
    public MainHeroItem mainTarget;
    public UILabel todayProcess;
    /// <summary>
    /// Indexed in parallel with the HeroDekaronRef fettersList, so the config must hold at least as
    /// many fetter entries as this array has items.
    /// </summary>
    public OtherHeroItem[] otherTargets;
    /// <summary>
    /// Spawned under mainRewardItemParent on the first RefreshReward and reused afterwards.
    /// </summary>
    protected ItemUI mainItem;
    public GameObject startChangglen;
    public HeroChangllenageSecondwnd secondWnd;
    public GameObject remind;
    public GameObject finished;
    public UIExGrid grid;
    public UILabel totalFight;
    public UITexture modelTextrue;

    public GameObject bossGrid;
    public GameObject lockLabel;

    public GameObject effectShow1;
    public GameObject effectShow2;
    public GameObject effectShow3;
    public GameObject effectShow4;
    public GameObject effectShow5;

    public UILabel timesLimitationLabel;
    public GameObject LimitationTipsLabel;

    /// <summary>
    /// Taken from heroList[0] of the current HeroDekaronRef in Refresh and passed to the second
    /// window alongside the chosen companions.
    /// </summary>
    public int CurMainMonsterID { get; protected set; }

    /// <summary>
    /// Reused buffer: it is cleared and refilled on every start click rather than reallocated.
    /// </summary>
    private List<uint> monsterListe = new List<uint>();
    /// <summary>
    /// Keyed by the otherTargets index; an entry is spawned the first time its index is seen,
    /// reused on later refreshes, and despawned in OnDestroy.
    /// </summary>
    private Dictionary<uint,ItemUI> rewardList = new Dictionary<uint,ItemUI>();

    public Transform mainRewardItemParent;

    void Awake()
    {
        
    }
    void OnEnable()
    {
        // Subscribing before sending the request lets the reply's event reach Refresh; OnDisable
        // removes the handler, so each enable adds exactly one subscription.
        GameCenter.heroChangllageMng.OnNewHeroChanllengeEvent += Refresh;
        GameCenter.heroChangllageMng.C2S_RequestHeroData();
        if (startChangglen!=null)
        UIEventListener.Get(startChangglen).onClick = x =>
        {
            // 如果是组队中状态,提示不能进入
            if (GameCenter.teamMng.isInTeam)
            {
                GameCenter.messageMng.AddClientMsg(38);
                return;
            }
            // Each of the three match checks receives gotoHeroChallenge as a callback. If a check
            // returns true, this handler stops there and goes no further; only when all three
            // return false is the guild team check reached.
            bool flag=GameCenter.battleFieldMng.IsAbandonBattleMatch(new Action(()=>{gotoHeroChallenge();}));
            if (!flag)
            {
                bool flag1 = GameCenter.toppkMng.IsAbandonToppkMatch(new Action(() => { gotoHeroChallenge(); }));
                if (!flag1)
                {
                    bool flag2 = GameCenter.devilTeamMng.IsAbandonDevilMatch(new Action(()=>{ gotoHeroChallenge();}));
                    if (!flag2)
                    {
                        // 工会庄园队伍中禁止报名其他玩法
                        bool flagGuild = GameCenter.guildMng.IsGuildDungeonTeam();
                        if (flagGuild)
                        {
                            // 若存在则提示
                            GameCenter.messageMng.AddClientMsg(417);
                        }
                        else
                        {
                            gotoHeroChallenge();
                        }
                    }
                }
            }

            
        };
    }

    /// <summary>
    /// Collects the MonsterID of every companion whose IsChose flag is set, in array order; the
    /// main monster is passed separately as CurMainMonsterID.
    /// </summary>
    private void gotoHeroChallenge()
    {
        monsterListe.Clear();

        for (uint i = 0; i < otherTargets.Length; i++)
        {
            if (otherTargets[i].IsChose)
            {
                monsterListe.Add((uint)otherTargets[i].MonsterID);
            }
        }
        secondWnd.Show(monsterListe,CurMainMonsterID);
    }

    void OnDisable()
    {
        GameCenter.heroChangllageMng.OnNewHeroChanllengeEvent -= Refresh;
    }

    /// <summary>
    /// Called through OnNewHeroChanllengeEvent after each server reply, so it reads the checkpoint,
    /// difficulty and challenge count the manager has just stored.
    /// </summary>
    private void Refresh()
    {
        #region 随从等级开启
        // The boss grid and the lock label are exclusive: exactly one of them is shown, depending
        // on whether the Entourage function is open at level 2.
        if (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Entourage, 2))
        {
            bossGrid.gameObject.SetActive(true);
            lockLabel.gameObject.SetActive(false);
        }
        else
        {
            lockLabel.gameObject.SetActive(true);
            bossGrid.gameObject.SetActive(false);
        }
        #endregion

        if (GameCenter.heroChangllageMng.HeroDekaronRef != null)
        {
            HeroDekaronRef _heroDekaronRef = GameCenter.heroChangllageMng.HeroDekaronRef;

            // A difficulty of 0 or above 10 shows the finished state and returns at once, so
            // RefreshReward at the end of this method is skipped on this path.
            if (GameCenter.heroChangllageMng.CurLevDiff == 0 || GameCenter.heroChangllageMng.CurLevDiff > 10 || _heroDekaronRef == null)
            {
                remind.SetActive(false);
                finished.SetActive(true); 
                return;
            }
            else
            {
                remind.SetActive(true);
                finished.SetActive(false);

                int curprogress = 0;
                // Values above 10 already returned, so this branch is reached only at exactly 10.
                // A difficulty of 4 shows "[b]4/10".
                if (GameCenter.heroChangllageMng.CurLevDiff >= 10)
                {
                    curprogress = 10;
                }
                else
                {
                    curprogress = GameCenter.heroChangllageMng.CurLevDiff;
                }


                todayProcess.text = "[b]" + curprogress + "/10";
                // heroList must have at least one entry; its first entry is the main target.
                CurMainMonsterID = _heroDekaronRef.heroList[0].monsterid;
                MonsterRef mainMonster = ConfigMng.Instance.GetMonsterRef((int)_heroDekaronRef.heroList[0].monsterid);
                if (modelTextrue != null)
                {
                    GameCenter.previewManager.TryPreviewSingelMonster(mainMonster.id, modelTextrue, PreviewConfigType.Task);
                }

#region 剩余次数与十连抽可以点击的效果 王者之路

                // The count label shows the value over 10. The start button is visible only while
                // the value is below 10, and the tips label only at 10 or more, so the two are
                // never shown together.
                if (timesLimitationLabel != null)
                {
                    timesLimitationLabel.text = GameCenter.mainPlayerMng.heroChangllageMng.LeftChallengeTime + "/10";
                }

                if (startChangglen != null)
                {
                    startChangglen.SetActive(GameCenter.mainPlayerMng.heroChangllageMng.LeftChallengeTime < 10);
                }

                if (LimitationTipsLabel != null)
                {
                    LimitationTipsLabel.SetActive(GameCenter.mainPlayerMng.heroChangllageMng.LeftChallengeTime >= 10);
                }
#endregion


                mainTarget.Set(mainMonster.res,
                    mainMonster.name, mainMonster.gs.ToString()
                    , _heroDekaronRef.heroList[0].awardid);

                // Each companion slot i is filled from fettersList[i] and receives RefreshReward
                // as its callback argument.
                for (int i = 0; i < otherTargets.Length; i++)
                {
                    MonsterRef tm = ConfigMng.Instance.GetMonsterRef((int)_heroDekaronRef.fettersList[i].monsterid);
                    
                    otherTargets[i].Set(tm.res, tm.name, tm.gs.ToString(),
                        _heroDekaronRef.fettersList[i].monsterid,
                        _heroDekaronRef.fettersList[i].awardid,
                        RefreshReward);
                }
            }
        }
        else
        {
            remind.SetActive(false);
            finished.SetActive(true);
        }

        // Reached after a full fill or after the null-config branch; in the latter case
        // RefreshReward returns at its own null check.
        RefreshReward();
    }

    /// <summary>
    /// Rebuilds the reward icons and the total gs from the current config and the companions'
    /// IsChose flags. For example, a main gs of 5000 plus two chosen companions with 3000 and 2000
    /// shows 10000.
    /// </summary>
    private void RefreshReward()
    {
        int totalGS = 0;

        HeroDekaronRef _heroDekaronRef = GameCenter.heroChangllageMng.HeroDekaronRef;
        if (_heroDekaronRef == null)
        {
            return;
        }
        
        MonsterRef mainMonster = ConfigMng.Instance.GetMonsterRef((int)_heroDekaronRef.heroList[0].monsterid);
        totalGS += mainMonster.gs;

        // Main reward
        if (mainItem == null)
        {
            mainItem = GameCenter.spawner.SpawnItemUI(mainRewardItemParent,Vector3.zero,Vector3.one,true);            
        }
        // Uses mainTarget.RewardID, which is set by mainTarget.Set in Refresh, so Refresh must
        // have filled the main target first.
        mainItem.FillInfo(new EquipmentInfo(mainTarget.RewardID,EquipmentBelongTo.PREVIEW));
        mainItem.gameObject.SetActive(true);

        // Others reward
        for (uint i = 0; i < otherTargets.Length; i++)
        {
            if (!rewardList.ContainsKey(i))
            {
                rewardList.Add(i, GameCenter.spawner.SpawnItemUI(grid, (int)i));
            }

            rewardList[i].FillInfo(null);
            rewardList[i].gameObject.SetActive(false);
        }

        int count = 0;
        // Second pass: fill and show the icon for each chosen companion, add its gs, and count how
        // many are chosen.
        for (uint i = 0; i < otherTargets.Length; i++)
        {
            int index = (int)i;
            MonsterRef other = ConfigMng.Instance.GetMonsterRef((int)_heroDekaronRef.fettersList[index].monsterid);

            if (otherTargets[i].IsChose)
            {
                if (rewardList.ContainsKey(i))
                {
                    rewardList[i].FillInfo(new EquipmentInfo(otherTargets[i].RewardID, EquipmentBelongTo.PREVIEW));
                    rewardList[i].gameObject.SetActive(true);
                    totalGS += other.gs;
                }
                count++;
            }
            else
            {
                rewardList[i].gameObject.SetActive(false);
            }
        }

        // The number of chosen companions selects which effect object is lit.
        effectShowSetActive(count);
        // Items were shown or hidden above, so the grid is laid out again.
        grid.Reposition();
        totalFight.text = totalGS + "";
    }

    /// <summary>
    /// Compares the count with the woodenWidgetEffectNumbers cases; each matching case turns on
    /// exactly one of the five effect objects and turns the other four off, and any other count
    /// turns all five off.
    /// </summary>
    private void effectShowSetActive(int i)
    {
        switch (i)
        {
            case (int)woodenWidgetEffectNumbers.ZEROEFFECTS:
                effectShow1.gameObject.SetActive(true);
                effectShow2.gameObject.SetActive(false);
                effectShow3.gameObject.SetActive(false);
                effectShow4.gameObject.SetActive(false);
                effectShow5.gameObject.SetActive(false);
                break;
            case (int)woodenWidgetEffectNumbers.ONEEFFECTS:
                effectShow1.gameObject.SetActive(false);
                effectShow2.gameObject.SetActive(true);
                effectShow3.gameObject.SetActive(false);
                effectShow4.gameObject.SetActive(false);
                effectShow5.gameObject.SetActive(false);
                break;
            case (int)woodenWidgetEffectNumbers.TWOEFFECTS:
                effectShow1.gameObject.SetActive(false);
                effectShow2.gameObject.SetActive(false);
                effectShow3.gameObject.SetActive(true);
                effectShow4.gameObject.SetActive(false);
                effectShow5.gameObject.SetActive(false);
                break;
            case (int)woodenWidgetEffectNumbers.THREEEFFECTS:
                effectShow1.gameObject.SetActive(false);
                effectShow2.gameObject.SetActive(false);
                effectShow3.gameObject.SetActive(false);
                effectShow4.gameObject.SetActive(true);
                effectShow5.gameObject.SetActive(false);
                break;
            case (int)woodenWidgetEffectNumbers.FOUREFFECTS:
                effectShow1.gameObject.SetActive(false);
                effectShow2.gameObject.SetActive(false);
                effectShow3.gameObject.SetActive(false);
                effectShow4.gameObject.SetActive(false);
                effectShow5.gameObject.SetActive(true);
                break;
            default:
                effectShow1.gameObject.SetActive(false);
                effectShow2.gameObject.SetActive(false);
                effectShow3.gameObject.SetActive(false);
                effectShow4.gameObject.SetActive(false);
                effectShow5.gameObject.SetActive(false);
                break;
        }
    }
    void OnDestroy()
    {
        // Returns every pooled reward icon to the spawner, then empties the dictionary.
        Dictionary<uint, ItemUI>.Enumerator itor = rewardList.GetEnumerator();

        while (itor.MoveNext())
        {
            GameCenter.spawner.DespawnItemUI(itor.Current.Value);
        }
        itor.Dispose();

        rewardList.Clear();
    }

}
