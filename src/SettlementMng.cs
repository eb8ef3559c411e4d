/*
 * Receives dungeon and arena result packets and holds the last result for the settlement windows.
 * CreateNew builds or re-initialises the GameCenter instance, and Init registers the two handlers.
 * The dungeon handler resets the reward list, looks up the dungeon type from the player's current
 * scene, copies coin, experience, damage and items, opens the matching window and raises
 * OnDungeonSettlementUpdate. The arena handler copies both fighters' details and rank data, marks
 * the type as ARENA, switches to the settlement window and raises OnArenaSettlementUpdate. Both
 * handlers write DGResult and NeedStongWnd, so those reflect whichever packet came last.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

public class SettlementMng
{
    /// <summary>
    /// 副本结算的类型
    /// </summary>
    protected DungeonsType dungeonsType;//涉及资源表  1、练功房 2、通天塔  3、普通副本 4、英雄副本 5、时装副本6、部落战7、竞技场   
    /// <summary>
    /// 副本结果
    /// </summary>
    protected SettlementResult dgResult;
    /// <summary>
    /// 副本里需要弹出结算框
    /// </summary>
    protected bool needStongWnd;
    /// <summary>
    /// 10    副本结算包
    /// </summary>
    public System.Action OnDungeonSettlementUpdate;
    /// <summary>
    /// 11    副本惨败包
    /// </summary>
    public System.Action OnDungeonFailUpdate;

    public DungeonsType DungeonsType
    {
        get { return dungeonsType; }
        set { dungeonsType = value; }

    }

    public SettlementResult DGResult
    {
        get { return dgResult; }
        set { dgResult = value; }
    }

    public bool NeedStongWnd
    {
        get { return needStongWnd; }
        set { needStongWnd = value; }
    }

    protected int dgSettlementCoin;

    protected int dgSettlementExp;

    protected int dgSettlementDamage;

    protected int ringSoulExp;

    /// <summary>
    /// The dictionary and the list hold the same DungeonInfo objects, keyed by item id and in
    /// packet order. Both are cleared together at the start of each dungeon result and in UnRegist.
    /// </summary>
    protected FDictionary dungeonSettlementDic = new FDictionary();//副本奖励物品的清单

    public List<DungeonInfo> dungeonSettlementList = new List<DungeonInfo>();//副本奖励物品的清单


    public FDictionary DungeonSettlementDic
    {
        get
        {
            return dungeonSettlementDic;
        }
    }

    public int DGSettlementCoin
    {
        get { return dgSettlementCoin; }
        set { dgSettlementCoin = value; }
    }

    public int DGSettlementExp
    {
        get { return dgSettlementExp; }
        set { dgSettlementExp = value; }
    }

    public int DGSettlementDamage
    {
        get { return dgSettlementDamage; }
        set { dgSettlementDamage = value; }
    }

    public int RingSoulExp
    {
        get { return ringSoulExp; }
        set { ringSoulExp = value; }
    }
    /// <summary>
    /// Starts at 1 and is overwritten only for CLIMBTOWER results whose scene has a boxing-club
    /// entry, so other results keep the previous value.
    /// </summary>
    protected int boxShutNum = 1;
    public int BoxShutNum
    {
        get { return boxShutNum; }
        set { boxShutNum = value; }
    }

    public static SettlementMng CreateNew()
    {
        if (GameCenter.settlementMng == null)
        {
            SettlementMng temp = new SettlementMng();
            temp.Init();
            return temp;
        }
        else
        {
            // UnRegist also clears the reward collections, so a reused instance starts without the
            // last dungeon's items.
            GameCenter.settlementMng.UnRegist();
            GameCenter.settlementMng.Init();
            return GameCenter.settlementMng;
        }
    }

    protected void Init()
    {
        //10、
        MsgHander.Regist((int)NetMsg.MSG_COPY_WIN_SEND, S2C_GotDGSettlement);
        //13、
        MsgHander.Regist((int)NetMsg.MSG_ARENA_RESULT_SEND, S2C_GotArenaSettlement);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist((int)NetMsg.MSG_COPY_WIN_SEND, S2C_GotDGSettlement);
        MsgHander.UnRegist((int)NetMsg.MSG_ARENA_RESULT_SEND, S2C_GotArenaSettlement);
        dungeonSettlementDic.Clear();
        dungeonSettlementList.Clear();
    }


    //10、返回副本结算协议
    protected void S2C_GotDGSettlement(Pt _info)
    {
        pt_copy_win_d20e data = _info as pt_copy_win_d20e;
        dungeonSettlementDic.Clear();
        dungeonSettlementList.Clear();
        // Coin and experience are zeroed up front, while damage and ring soul experience keep
        // their old values until they are copied from the packet below.
        DGSettlementCoin = 0;
        DGSettlementExp = 0;

        var zz = ConfigMng.Instance.GetDungeonSceneTypeRef(GameCenter.mainPlayerMng.MainPlayerInfo.SceneID);
        // If the scene has no config entry, the error is logged and DungeonsType keeps its
        // previous value. That value then drives the tower check and the choice of window.
        if (zz != null)
        {
            DungeonsType = (DungeonsType)zz.dungeonsType;
        }
        else
        {
            UnityEngine.Debug.LogError("副本表中找不到id为：" + GameCenter.mainPlayerMng.MainPlayerInfo.SceneID + " 的场景配置");
        }
        if (DungeonsType == DungeonsType.CLIMBTOWER)
        {
            var temp = ConfigMng.Instance.GetBoxingClubSceneRef(GameCenter.mainPlayerMng.MainPlayerInfo.SceneID);
            if (temp != null)
            {
                BoxShutNum = temp.id;
            }
        }
        DGResult = (SettlementResult)data.winorlose;
        // This class only ever sets NeedStongWnd to true; a loss leaves whatever value it already
        // had.
        if ((int)DGResult == (int)SettlementResult.Win)
        {
            NeedStongWnd = true;
        }

        if (data != null)
        {
            DGSettlementCoin = (int)data.coin;
            DGSettlementExp = (int)data.exp;
            DGSettlementDamage = (int)data.damage;
            RingSoulExp = (int)data.totalexp;
            int num = data.items.Count;//服务器给的数量
            if (num > 0)
            {
                for (int i = 0; i < num; i++)
                {
                    item_list items = data.items[i];//先拿出来
                    // A repeated item id keeps only its first entry; later entries with that id
                    // are dropped, not summed.
                    if (!dungeonSettlementDic.ContainsKey((int)items.item_id))
                    {
                        dungeonSettlementDic[(int)items.item_id] = new DungeonInfo(items);
                        dungeonSettlementList.Add(dungeonSettlementDic[(int)items.item_id] as DungeonInfo);
                    }
                }
            }

            // DEVIL results switch to their own finish window, and every other type opens the
            // shared settlement window. The update event fires after the window is requested.
            if (DungeonsType == DungeonsType.DEVIL)
                GameCenter.uIMng.SwitchToUI(GUIType.DEVILFINISHWND);
            else
                GameCenter.uIMng.GenGUI(GUIType.DUNGEONSETTLEMENT, true);

            if (OnDungeonSettlementUpdate != null)
            {
                OnDungeonSettlementUpdate();
            }
        }
    }


    #region 竞技场相关
    //返回挑战结算结果
    protected void S2C_GotArenaSettlement(Pt _info)
    {
        pt_arena_result_d22e data = _info as pt_arena_result_d22e;
        if (data != null)
        {
            DGResult = (SettlementResult)data.result;
            if ((int)DGResult == (int)SettlementResult.Win)
            {
                NeedStongWnd = true;
            }
            // Arena results only overwrite the rank and fighter fields; the dungeon item list,
            // coin and experience from the last dungeon stay as they were.
            AgoRank = data.curr_rank;
            NewRank = data.to_rank;
            Diamond = (int)data.diamond;
            RankUp = data.up_rank;
            SelfProf = data.prof;
            SelfLev = data.lev;
            SelfName = data.name;
            SelfFight = (int)data.fighting;
            ChalledProf = data.challed_prof;
            ChalledLev = data.challed_lev;
            ChalledName = data.challed_name;
            ChalledFight = (int)data.challed_fighting;
            // The backing field is set directly, so DungeonsType reads ARENA until the next
            // dungeon result looks it up again.
            dungeonsType = DungeonsType.ARENA;
            // The window is switched to before OnArenaSettlementUpdate fires, so listeners run
            // with the window already requested.
            GameCenter.uIMng.SwitchToUI(GUIType.DUNGEONSETTLEMENT);
            if (OnArenaSettlementUpdate != null)
            {
                OnArenaSettlementUpdate();
            }
        }
    }

    protected int agoRank; //之前名次
    protected int newRank; //现在名次
    protected int diamond; //钻石数量
    protected int rankUp; //名次变化

    public int AgoRank
    {
        get { return agoRank; }
        set { agoRank = value; }
    }

    public int NewRank
    {
        get { return newRank; }
        set { newRank = value; }
    }

    public int Diamond
    {
        get { return diamond; }
        set { diamond = value; }
    }
    /// <summary>
    /// <50代表已跌落名次
    /// 50-150代表可能跌名次
    /// 150-200代表锁定名次
    /// >200代表可能涨名次
    /// =255代表已经涨名次  特殊标识
    /// </summary>
    public int RankUp
    {
        get { return rankUp; }
        set { rankUp = value; }
    }

    protected int selfProf; //我自己的职业 
    protected int selfLev;  //我自己的等级
    protected string selfName; //我自己的名称
    protected int selfFight; //我自己的战力
    public int SelfProf
    {
        get { return selfProf; }
        set { selfProf = value; }
    }

    public int SelfLev
    {
        get { return selfLev; }
        set { selfLev = value; }
    }

    public string SelfName
    {
        get { return selfName; }
        set { selfName = value; }
    }

    public int SelfFight
    {
        get { return selfFight; }
        set { selfFight = value; }
    }

    protected int challedProf; //被挑战对象职业
    protected int challedLev; //被挑战对象等级
    protected string challedName; //被挑战对象名称
    protected int challedFight; //被挑战对象战力

    public int ChalledProf
    {
        get { return challedProf; }
        set { challedProf = value; }
    }

    public int ChalledLev
    {
        get { return challedLev; }
        set { challedLev = value; }
    }

    public string ChalledName
    {
        get { return challedName; }
        set { challedName = value; }
    }

    public int ChalledFight
    {
        get { return challedFight; }
        set { challedFight = value; }
    }

    public System.Action OnArenaSettlementUpdate;
    #endregion
}
