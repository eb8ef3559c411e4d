/*
 * Drives the side panel shown inside dungeons and similar scenes. On enable it hides every
 * sub-panel, then shows the one that fits the current scene type and, in dungeons, the dungeon
 * type from config. It also subscribes to manager events that refresh the stage hint, the
 * countdown, the devil battlefield team rows and the guild angel state; OnDisable removes them all
 * again. findPathPoint is shared between the stage refresh and the find-path button, and
 * curDungeonRef is shared between the layout refresh and the quit button. Quitting always goes
 * through a confirmation message, and the quit request is only sent from its confirm callback.
 */
using System.Collections.Generic;
using st.net.NetBase;
using UnityEngine;

public class DungeonMapUI : MonoBehaviour
{

    public RingDungeon ringDungeonGo; // 环任务副本
    public GameObject otherDungeonGo;

    public GameObject normalDunDes; // 普通副本信息
    public UILabel dungeonDes;
    public UIButton findPathBtn;
    /// <summary>
    /// Holds the last stage target point set by RefreshNormalDungeonDes. Vector3.zero means there
    /// is no target, and in that case the find-path button does nothing.
    /// </summary>
    protected Vector3 findPathPoint;

    public GameObject otherDunDes; // 其他副本信息
    public UILabel otherDunDesLabel;
    public UILabel boxClubNum;

    /// <summary>
    /// Set by RereshDungeon only in dungeon scenes that have a config. OnClickQuitDGBtn reads it to
    /// tell devil dungeons apart, so outside dungeons it keeps the value left by the last dungeon.
    /// </summary>
    private DungeonRef curDungeonRef;


    public GameObject devilGo; // 魔神战场
    public UIGrid devilGird; // 魔神战场组队 网格(DevilTeamPlayerItem)
    public GameObject devilPrefab; // 魔神战场组队
    /// <summary>
    /// A pool of row items, created on demand and reused by index. The pool never shrinks; rows
    /// that are not needed are only hidden.
    /// </summary>
    private List<DevilTeamPlayerItem> devilTeamList = new List<DevilTeamPlayerItem>();
    /// <summary>
    /// Scratch lists rebuilt on each RefreshTeamHp: the hp entries of known players, the leader
    /// first, and the others after.
    /// </summary>
    private List<devil_team_hp_list> playerHpList = new List<devil_team_hp_list>();
    private List<devil_team_hp_list> teamList = new List<devil_team_hp_list>();//首领
    private List<devil_team_hp_list> otherList = new List<devil_team_hp_list>();//队员

    public BattleFieldDungeonMap battleDungeon; // 战场副本
    public GameObject fortBattle; // 国家战场
    public TrialDungeonMap trialDungeon; // 试炼场景
    public GuildHomelandMonsterWnd honelandDungeon;//家族领地怪物
    public UITimer homelandTime; // 领地怪物刷新倒计时
    public GameObject guildAngelStatePanel; // 家族光灵状态面板
    public GameObject guildAngelAliveobj; // 光灵存活
    public GameObject guildAngelDeadObj; // 光灵死亡
    public UIButton findPathToAngelButton; // 光灵寻路按钮
    public UITimer guildAngelTimer; // 光灵时间
    public BigRiftDungeonMap bigRiftDungeon; // 大裂谷

    // 四个类似副本共用一个按钮,
    public GameObject quitDungeon;
    public UITimer time;
    
    
    /// <summary>
    /// Click handlers are bound once here rather than in OnEnable. Assigning onClick replaces any
    /// earlier handler, so enabling the panel again cannot stack calls.
    /// </summary>
    private void Awake()
    {
        if (quitDungeon != null)
        {
            UIEventListener.Get(quitDungeon.gameObject).onClick = OnClickQuitDGBtn;
        }
        if (findPathBtn != null)
        {
            UIEventListener.Get(findPathBtn.gameObject).onClick = OnClickFindPath;
        }
        if (findPathToAngelButton != null)
        {
            UIEventListener.Get(findPathToAngelButton.gameObject).onClick = OnToAngel;
        }

    }


    void Start()
    {
    }


    /// <summary>
    /// Refreshes at once before subscribing, so the panel is right even if no event arrives while
    /// it is visible. Both devil events go to RefreshTeamHp, which rebuilds the whole row list
    /// either way.
    /// </summary>
    private void OnEnable()
    {
        HomelandMonsterCountDownTime();
        RereshDungeon();
        GameCenter.dungeonMng.OnGetDungeonStage += RefreshNormalDungeonDes;
        GameCenter.dungeonMng.OnDungeonTimeUpdate += RefreshDungeonTime;
        GameCenter.devilTeamMng.OnGetDevilPlayerHp += RefreshTeamHp;
        GameCenter.devilTeamMng.OnGetDevilPlayerList += RefreshTeamHp;

        // A change in the homeland activity state re-runs the whole RereshDungeon layout.
        GameCenter.guildMng.OnGuildHomelandUpdate += RereshDungeon;//家族领地活动状态更新
        GameCenter.guildMng.OnGuildAngelEvent += SetAngelState;

    }

    private void OnDisable()
    {
        GameCenter.dungeonMng.OnGetDungeonStage -= RefreshNormalDungeonDes;
        GameCenter.dungeonMng.OnDungeonTimeUpdate -= RefreshDungeonTime;
        GameCenter.devilTeamMng.OnGetDevilPlayerHp -= RefreshTeamHp;
        GameCenter.devilTeamMng.OnGetDevilPlayerList -= RefreshTeamHp;
        GameCenter.guildMng.OnGuildHomelandUpdate -= RereshDungeon;

        GameCenter.guildMng.OnGuildAngelEvent -= SetAngelState;
        // RefreshDamage is only added inside RereshDungeon for devil dungeons. Removing a handler
        // that was never added leaves a C# event unchanged, so this is harmless in other scenes.
        GameCenter.battleFieldMng.OnPlayerDamageChangeEvent -= RefreshDamage;
    }

    // 隐藏全部副本显示(方便状态切换)
    private void HideAll()
    {
        if (ringDungeonGo != null)
        {
            ringDungeonGo.gameObject.SetActive(false);
        }
        if (otherDungeonGo != null)
        {
            otherDungeonGo.SetActive(false);
        }

        if(devilGo != null)
        {
            devilGo.SetActive(false);
        }

        if(trialDungeon != null)
        {
            trialDungeon.gameObject.SetActive(false);
        }

        if(honelandDungeon!=null)
        {
            honelandDungeon.gameObject.SetActive(false);
        }

        if (this.battleDungeon != null)
        {
            this.battleDungeon.gameObject.SetActive(false);
        }
        if (this.fortBattle != null)
        {
            this.fortBattle.SetActive(false);
        }

        if (guildAngelStatePanel != null)
        {
            guildAngelStatePanel.SetActive(false);
        }

        if (this.bigRiftDungeon != null)
        {
            this.bigRiftDungeon.gameObject.SetActive(false);
        }
        // boxClubNum is hidden here as well, so that only the climb-tower case in RereshDungeon
        // turns it back on.
        if(boxClubNum!=null)
        {
            boxClubNum.gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// Always starts from HideAll and then turns panels on by scene type. A scene type matched by
    /// no branch ends with every sub-panel hidden and quitDungeon left as it was.
    /// </summary>
    private void RereshDungeon()
    {
        HideAll();
        if (GameCenter.curGameStage.SceneType == SceneType.DUNGEONS)
        {
            // The dungeon type comes from the config keyed by the main player's scene id. If no
            // config is found, nothing is shown, not even the quit button.
            curDungeonRef = ConfigMng.Instance.GetDungeonSceneTypeRef(GameCenter.mainPlayerMng.MainPlayerInfo.SceneID);
            if (curDungeonRef != null)
            {
                if (ringDungeonGo != null)
                {
                    ringDungeonGo.gameObject.SetActive(curDungeonRef.dungeonsType == DungeonsType.RING);
                }

                if (otherDungeonGo != null)
                {
                    // The generic panel appears for every dungeon type except those with their own
                    // panel: ring, devil, the three trial types and big rift. For example, NORMAL
                    // or CLIMBTOWER shows it, while GOLD does not.
                    otherDungeonGo.SetActive(curDungeonRef.dungeonsType != DungeonsType.RING && curDungeonRef.dungeonsType != DungeonsType.DEVIL && curDungeonRef.dungeonsType != DungeonsType.EXP && curDungeonRef.dungeonsType != DungeonsType.GOLD && curDungeonRef.dungeonsType != DungeonsType.GRASS && curDungeonRef.dungeonsType != DungeonsType.BIGRIFT);
                    if (otherDungeonGo.activeSelf)
                    {
                        if (normalDunDes != null)
                        {
                            // Inside the generic panel, NORMAL shows the stage hint area and every
                            // other type shows the scene description.
                            normalDunDes.SetActive(curDungeonRef.dungeonsType == DungeonsType.NORMAL);
                        }

                        if (otherDunDes != null)
                        {
                            otherDunDes.SetActive(curDungeonRef.dungeonsType != DungeonsType.NORMAL);
                        }
                        if (otherDunDes.activeSelf)
                        {
                            RefreshOtherDungeonDes();
                            if (boxClubNum != null)
                            {
                                // The club count label is shown only for climb tower, but its text
                                // is set for every type that reaches this point.
                                boxClubNum.gameObject.SetActive(curDungeonRef.dungeonsType ==DungeonsType.CLIMBTOWER);
                                boxClubNum.text = GameCenter.boxingClubMng.LittleMapClubNum.ToString();
                            }
                        }
                        
                    }

                }
                // 魔神战场
                if(devilGo != null)
                {
                    devilGo.SetActive(curDungeonRef.dungeonsType == DungeonsType.DEVIL);
                }
                if(curDungeonRef.dungeonsType == DungeonsType.DEVIL)
                {
                    // Removing before adding keeps exactly one subscription, even when the layout
                    // is refreshed several times in a devil dungeon. The team hp list and the
                    // damage info are then requested from the server.
                    GameCenter.battleFieldMng.OnPlayerDamageChangeEvent -= RefreshDamage;
                    GameCenter.battleFieldMng.OnPlayerDamageChangeEvent += RefreshDamage;
                    GameCenter.devilTeamMng.C2S_GetDevilTeamHpList();
                    GameCenter.battleFieldMng.C2S_ReqGetDamageInfo();
                }
                // 试炼场景
                if(trialDungeon!=null)
                {
                    // EXP, GOLD and GRASS share the trial panel.
                    trialDungeon.gameObject.SetActive(curDungeonRef.dungeonsType == DungeonsType.EXP || curDungeonRef.dungeonsType == DungeonsType.GOLD || curDungeonRef.dungeonsType == DungeonsType.GRASS);
                }
                //大裂谷
                if (this.bigRiftDungeon != null)
                {
                    this.bigRiftDungeon.gameObject.SetActive(curDungeonRef.dungeonsType == DungeonsType.BIGRIFT);
                }

                // Every dungeon type except NORMAL starts auto-fight whenever the layout
                // refreshes. Normal dungeons instead choose between moving and fighting per stage
                // in RefreshNormalDungeonDes.
                if (curDungeonRef.dungeonsType != DungeonsType.NORMAL)
                {
                    GameCenter.curMainPlayer.GoAutoFight();// 除普通副本，其他副本开启挂机
                }
                if (quitDungeon != null)
                {
                    quitDungeon.gameObject.SetActive(true);
                }
            }
        }
        else if (GameCenter.curGameStage.SceneType == SceneType.SKYLADDER || GameCenter.curGameStage.SceneType == SceneType.ARENA)
        {
            // Arena and sky ladder reuse the generic panel in its description mode, without any
            // dungeon config lookup.
            if (otherDungeonGo != null)
            {
                otherDungeonGo.SetActive(true);
            }


            if (normalDunDes != null)
            {
                normalDunDes.SetActive(false);
            }

            if (otherDunDes != null)
            {
                otherDunDes.SetActive(true);
            }

            if (quitDungeon != null)
            {
                quitDungeon.gameObject.SetActive(true);
            }

            RefreshOtherDungeonDes();
        }
        else if (GameCenter.curGameStage.SceneType == SceneType.COUNTRYWARFIELD)
        {
            if (fortBattle != null)
            {
                fortBattle.SetActive(true);
            }
            if (quitDungeon != null)
            {
                quitDungeon.gameObject.SetActive(true);
            }
        }
        else if (GameCenter.curGameStage.SceneType == SceneType.BATTLEFIELD)
        {
            if (this.battleDungeon != null)
            {
                this.battleDungeon.gameObject.SetActive(true);
            }
            if (quitDungeon != null)
            {
                quitDungeon.gameObject.SetActive(true);
            }
        }
        else if (GameCenter.curGameStage.SceneType == SceneType.NONE && GameCenter.curGameStage.SceneID == 5000001)// 家族领地
        {
            if(honelandDungeon!=null)
            {
                // The monster panel follows guildHomelandState, and the quit button stays hidden
                // in this scene.
                honelandDungeon.gameObject.SetActive(GameCenter.guildMng.guildHomelandState);
            }
            if (quitDungeon != null)
            {
                quitDungeon.gameObject.SetActive(false);
            }
            if (guildAngelStatePanel != null)
            {
                // Asks the server for angel info, then draws from the cached state right away.
                // SetAngelState also runs whenever OnGuildAngelEvent fires.
                GameCenter.guildMng.C2S_AskGuildAngelInfo();
                guildAngelStatePanel.SetActive(true);
                SetAngelState();
            }
        }
    }

    /// <summary>
    /// A refresh time of 0 means the angel is alive. Any other value shows the dead marker and
    /// counts that value down, switching back to alive on timeout.
    /// </summary>
    private void SetAngelState()
    {
        int lastTime = GameCenter.mainPlayerMng.guildMng.GuildAngelReFreshTime;
        if (lastTime == 0)
        {
            if (guildAngelAliveobj != null)
            {
                guildAngelAliveobj.SetActive(true);
            }
            if (guildAngelDeadObj != null)
            {
                guildAngelDeadObj.SetActive(false);
            }
        }
        else
        {
            if (guildAngelDeadObj != null)
            {
                guildAngelDeadObj.SetActive(true);
            }
            if (guildAngelAliveobj != null)
            {
                guildAngelAliveobj.SetActive(false);
            }
            guildAngelTimer.StartIntervalTimer(lastTime);
            // onTimeOut is assigned, not added, so each call replaces the previous callback on
            // this timer.
            guildAngelTimer.onTimeOut = (x) =>
            {
                if (guildAngelAliveobj != null)
                {
                    guildAngelAliveobj.SetActive(true);
                }
                if (guildAngelDeadObj != null)
                {
                    guildAngelDeadObj.SetActive(false);
                }
            };
        }
    }
    
    /// <summary>
    /// 刷新普通副本提示空间
    /// </summary>
    /// <param name="_step"></param>
    private void RefreshNormalDungeonDes(int _step)
    {       
        // Called with a stage step from the dungeon manager. The hint text and the point come from
        // the stage config for the current scene id and that step. An unknown step leaves both the
        // label and findPathPoint unchanged.
        int sceneId = GameCenter.curGameStage.SceneID;
        DunGeonStageRef stageRef = ConfigMng.Instance.GetDungeonStageRef(sceneId, _step);
        if (stageRef != null)
        {
            if (dungeonDes != null)
            {                              
                dungeonDes.text = stageRef.text;                               
            }
            // A non-zero point first clears the focused task, NPC and boss, so that path finding
            // heads only for the stage point. A zero point means fighting in place.
            if (stageRef.point != Vector3.zero)
            {
                GameCenter.taskMng.CurfocusTask = null;
                PathFindUtility.CurfocusNpc = 0;
                PathFindUtility.CurfocusBoss = 0;
                PathFindUtility.TraceToScene(sceneId, stageRef.point);
                GameCenter.curMainPlayer.GoTrace(); // 寻路赶往
            }
            else
            {
                GameCenter.curMainPlayer.GoAutoFight(); // 站桩挂机
            }

            // Stored even when it is zero. A zero point disables the find-path button until a
            // later stage gives a real point.
            findPathPoint = stageRef.point;
        }
    }


    private void OnClickFindPath(GameObject _go)
    {
        // Repeats the trace to the current stage point on demand, with the same focus resets as
        // the stage refresh.
        if (findPathPoint != Vector3.zero)
        {
            GameCenter.taskMng.CurfocusTask = null;
            PathFindUtility.CurfocusNpc = 0;
            PathFindUtility.CurfocusBoss = 0;
            PathFindUtility.TraceToScene(GameCenter.curGameStage.SceneID, findPathPoint);
            GameCenter.curMainPlayer.GoTrace();// 寻路赶往
        }
    }

    private void OnToAngel(GameObject _go)
    {
        AngelConfigRef angel;
        // The angel config id is the guild angel level plus 1000 when the camp is 3, and plus 2000
        // otherwise. For example, level 4 gives 1004 or 2004.
        if (GameCenter.curMainPlayer.actorInfo.Camp == 3)
        {
            angel = ConfigMng.Instance.GetAngelInfo((int)GameCenter.guildMng.GuildAngelLv+1000);
        }
        else
        {
            angel = ConfigMng.Instance.GetAngelInfo((int)GameCenter.guildMng.GuildAngelLv +2000);
        }
        if(angel == null)
        {
            Debug.LogError("Method----->OnToAngel:angel is null");
            return ;
        }
        GameCenter.taskMng.CurfocusTask = null;
        PathFindUtility.CurfocusNpc = 0;
        PathFindUtility.CurfocusBoss = 0;
        // The config position is copied into a new Vector3, and the player goes to it in the
        // current scene.
        GameCenter.curMainPlayer.GoToScene(GameCenter.curGameStage.SceneID,new Vector3(angel.angelPos.x,angel.angelPos.y,angel.angelPos.z));// 寻路赶往

    }

    /// <summary>
    /// 刷新其他副本提示空间
    /// </summary>
    private void RefreshOtherDungeonDes()
    {
        // Shows the scene config description. If the config or the label is missing, the old text
        // stays.
        SceneRef sceneRef = ConfigMng.Instance.GetSceneRef(GameCenter.mainPlayerMng.MainPlayerInfo.SceneID);
        if (sceneRef != null && otherDunDesLabel != null)
        {
            otherDunDesLabel.text = "[b]" + sceneRef.des;
        }
    }
    /// <summary>
    /// 点击退出副本
    /// </summary>
    /// <param name="obj"></param>
    private void OnClickQuitDGBtn(GameObject obj)
    {
        // Each scene sort opens its own confirmation message, and the cancel callbacks do nothing.
        // The checks are separate ifs, but a scene has a single sort value, so at most one branch
        // runs.
        SceneRef sceneRef = ConfigMng.Instance.GetSceneRef(GameCenter.mainPlayerMng.MainPlayerInfo.SceneID);
        if (sceneRef.sort == SceneType.COUNTRYWARFIELD)
        {
            GameCenter.messageMng.AddClientMsg(105001001, (o) =>
            {
                GameCenter.dungeonMng.C2S_RequestQuitDG();
            }, (o) => { });

        }
        if (sceneRef.sort == SceneType.DUNGEONS || sceneRef.sort == SceneType.ARENA || sceneRef.sort == SceneType.SKYLADDER)
        {
            // Devil dungeons are recognised through curDungeonRef from the last RereshDungeon. The
            // leader and the members get different messages, but the confirm actions are the same:
            // return to normal state, quit the dungeon and leave the devil team.
            if (sceneRef.sort == SceneType.DUNGEONS && curDungeonRef != null && curDungeonRef.dungeonsType == DungeonsType.DEVIL)
            {
                if (GameCenter.devilTeamMng.isDevilTeamLeader)
                {
                    GameCenter.messageMng.AddClientMsg(1033, (o) =>
                    {
                        GameCenter.curMainPlayer.GoNormal();
                        GameCenter.dungeonMng.C2S_RequestQuitDG();
                        GameCenter.devilTeamMng.C2S_LeaveDevilTeam();
                    }, (o) => { });
                }
                else
                {
                    GameCenter.messageMng.AddClientMsg(1031, (o) =>
                    {
                        GameCenter.curMainPlayer.GoNormal();
                        GameCenter.dungeonMng.C2S_RequestQuitDG();
                        GameCenter.devilTeamMng.C2S_LeaveDevilTeam();
                    }, (o) => { });
                }

            }
            else
            {
                GameCenter.messageMng.AddClientMsg(44, (o) =>
                {
                    // Other dungeons, arena and sky ladder mark the settlement as failed before
                    // quitting, but only if the settlement manager exists.
                    if (GameCenter.settlementMng != null)
                    {
                        GameCenter.settlementMng.DGResult = SettlementResult.Fail;
                        GameCenter.settlementMng.NeedStongWnd = true;
                    }
                    GameCenter.curMainPlayer.GoNormal();
                    GameCenter.dungeonMng.C2S_RequestQuitDG();
                }, (o) => { });
            }
        }
        if (sceneRef.sort == SceneType.BATTLEFIELD)
        {
            GameCenter.messageMng.AddClientMsg(105001002, (o) =>
            {
                // Quitting a battlefield marks the battle result as a failure before the quit
                // request.
                GameCenter.battleFieldMng.BattleResult = BattleResult.Fail;
                GameCenter.settlementMng.NeedStongWnd = true;
                GameCenter.curMainPlayer.GoNormal();
                GameCenter.dungeonMng.C2S_RequestQuitDG();
                    
            }, (o) => { });
        }
    }

    /// <summary>
    /// 刷新副本时间 
    /// </summary>
    private void RefreshDungeonTime()
    {
        // Only these four scene types show the countdown. In other scenes the update is ignored
        // and the timer is left as it was.
        if (GameCenter.curGameStage.SceneType == SceneType.DUNGEONS || GameCenter.curGameStage.SceneType == SceneType.ARENA || GameCenter.curGameStage.SceneType == SceneType.SKYLADDER|| GameCenter.curGameStage.SceneType==SceneType.BATTLEFIELD)
        {
            // A positive DungeonTime restarts the timer from that value and hides it on timeout.
            // Zero or below hides the timer at once.
            if (GameCenter.dungeonMng.DungeonTime > 0)
            {
                if (time != null)
                {
                    time.gameObject.SetActive(true);
                    // 限时开启
                    time.StartIntervalTimer(GameCenter.dungeonMng.DungeonTime);
                    time.onTimeOut = (x) =>
                    {
                        time.gameObject.SetActive(false);
                    };
                }
            }
            else
            {
                if (time != null)
                {
                    time.gameObject.SetActive(false);
                }
            }

        }
    }

    /// <summary>
    /// 魔神血量刷新
    /// </summary>
    private void RefreshTeamHp()
    {
        // Every pooled row is hidden first, so rows beyond the new count stay hidden.
        for (int i = 0; i < devilTeamList.Count; i++)
        {
            if (devilTeamList[i] != null)
            {
                devilTeamList[i].gameObject.SetActive(false);
            }
        }
        playerHpList.Clear();
        teamList.Clear();
        otherList.Clear();
        // Keeps only the hp entries whose uid is in devilPlayerDic. The leader then goes first and
        // the others follow in list order. For example, hp uids [7, 3, 9] with leader 3, all
        // known, give rows 3, 7, 9.
        for (int i = 0; i < GameCenter.devilTeamMng.devilPlayerHpList.Count; i++)
        {
            if (GameCenter.devilTeamMng.devilPlayerDic.ContainsKey(GameCenter.devilTeamMng.devilPlayerHpList[i].uid))
            {
                playerHpList.Add(GameCenter.devilTeamMng.devilPlayerHpList[i]);
            }
        }
        for (int i = 0; i < playerHpList.Count; i++)
        {
            if (GameCenter.devilTeamMng.leaderId == playerHpList[i].uid)
            {
                teamList.Add(playerHpList[i]);
            }
            else
            {
                otherList.Add(playerHpList[i]);
            }
        }
        teamList.AddRange(otherList);
        for (int i = 0; i < teamList.Count; i++)
        {
            if (teamList[i] != null)
            {

                // A new row is instantiated only when the pool has no item at this index yet;
                // otherwise the existing row is reused.
                if (devilTeamList.Count <= i)
                {
                    GameObject insGameObject = GameObject.Instantiate(devilPrefab);
                    DevilTeamPlayerItem itemScript = insGameObject.GetComponent<DevilTeamPlayerItem>();
                    insGameObject.transform.parent = devilGird.transform;
                    insGameObject.transform.localPosition = Vector3.zero;
                    insGameObject.transform.localScale = Vector3.one;
                    devilTeamList.Add(itemScript);
                }

                devilTeamList[i].gameObject.SetActive(true);
                // Every entry passed the ContainsKey filter above, but this lookup still falls
                // back to null on a miss.
                devil_team_des devilInfo = GameCenter.devilTeamMng.devilPlayerDic.ContainsKey(teamList[i].uid) ? GameCenter.devilTeamMng.devilPlayerDic[teamList[i].uid] : null;
                devilTeamList[i].SetDevilDundeonPlayerInfo(devilInfo, teamList[i]);
            }
        }
        if (devilGird != null)
        {
            // Lays the grid out again after rows were shown, hidden or added.
            devilGird.Reposition();
        }
    }
    /// <summary>
    /// 刷新总伤害
    /// </summary>
    private void RefreshDamage()
    {
        // Tells every pooled row, hidden ones included, to refresh its own damage display.
        for (int i = 0; i < devilTeamList.Count; i++)
        {
            if (devilTeamList[i] != null)
            {
                devilTeamList[i].SetDamageInfo();
            }
        }
    }

    /// <summary>
    /// 家族领地怪物刷新时间
    /// </summary>
    private void HomelandMonsterCountDownTime()
    {
        // Acts only in the guild homeland while the activity is not running. If the start time is
        // still ahead, the countdown runs to it plus 10, then shows the monster panel and hides
        // itself. For example, a start of 1000 with a current time of 940 gives a timer of 70.
        if (GameCenter.curGameStage.SceneType==SceneType.NONE && GameCenter.curGameStage.SceneID == 5000001)
        {
            if (GameCenter.guildMng.guildHomelandState == false)
            {
                if (homelandTime != null)
                {
                    homelandTime.gameObject.SetActive(true);
                }

                if ((GameCenter.guildMng.guildHomelandStartTime - GameCenter.mainPlayerMng.CurTime) > 0)
                {
                    homelandTime.StartIntervalTimer(GameCenter.guildMng.guildHomelandStartTime - GameCenter.mainPlayerMng.CurTime + 10);
                    homelandTime.onTimeOut = (x) =>
                    {
                        if (honelandDungeon != null)
                        {
                            honelandDungeon.gameObject.SetActive(true);
                        }
                        if (homelandTime != null)
                        {
                            homelandTime.gameObject.SetActive(false);
                        }
                    };
                }
            }

        }
            
    }
}
