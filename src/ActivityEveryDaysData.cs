/*
 * Wraps one row of the daily activity table together with the player's server-side progress for
 * it, and turns them into display values and a click action. Static fields come from the table row
 * held in curRef, while the progress count comes from the ActivityEveryDaysSerData created in the
 * constructor and updated elsewhere. Openness is computed on each access from the main player's
 * function unlocks or level, and CurState compares the progress count with the row's required
 * times. The table id is cast to ActionType, so Action picks which window to open or which NPC to
 * walk to from that id alone.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 每日活跃度_静态表ActivitiesData
/// </summary>
public class ActivityEveryDaysData
{
    // 策划配的表
    protected ActivitiesRef curRef;
    // 服务器发的的数据
    protected ActivityEveryDaysSerData curSerData;       
    /// <summary>
    /// Snapshot of IsOpen taken by UpdateNewFuntion; IsNewFunction compares the live IsOpen against
    /// it, so an activity that was closed at snapshot time and is open now counts as new.
    /// </summary>
    protected bool isInitFunctionOpen;
    /// <summary>
    /// CurAcionType casts the table id straight to this enum, so each member's position is the id
    /// it handles: None is 0, OpenDungeonWnd 1, and so on. Inserting or reordering members changes
    /// which table rows map to which action.
    /// </summary>
    public enum ActionType
    { 
        // 无
        None,
        // 打开地下城【页签】
        OpenDungeonWnd,
        // 打开悬赏任务【页签】
        OpenPostTaskWnd,
        // 打开阵营任务【页签】
        OpenCampTaskWnd,
        // 打开魔魂宝藏【页签】
        OpenMoHunBaoZangWnd,
        // 打开公会任务【页签】
        OpenGuildTaskWnd,
        // 打开夺人地下城【页签】
        OpenDuoRenDundeonWnd,
        // 打开至圣使运表【页签】
        OpenShengTianShiYunBiao,
        // 打开夺天使运表【页签】
        OpenDuoTianShiYunBiao,
        // 打开魔王讨伐界面
        OpenMoWangTaoFa,
		// 经验试炼
		ExpTrial,
		// 金币试炼
		GoldTrial,
		// 能量试炼
		NengLiangTrial,
        // 打开英灵挑战界面
        YingLingTiaoZhan,
        // 打开界灵试炼界面
        JieLingTiaoZhan,
        // 世界Boss
        WildBoss,
        // 打开要塞战楼层界面
        YaoSaiZhan,
        // 给好友点赞
        FriendDianZan,   // 现在没有点赞界面，打开好友界面赠送沙漏
        // 公会签到
        GuildSign,
        // 竞技场比赛
        BoxingClub,
        // 公会换神庇佑
        GuildChangeGod,
        // 最强王者
        TOPPK,
        // 大裂隙
        BIGRIFT,
        //深渊
        ABYSS,
        //角斗场
        Arene,
        // TaoFa
        PrivateBoss,
        /// <summary>
        /// Last member, value 26; ids above it reach the default branch of Action and do nothing.
        /// </summary>
        YingLingExpedition,
    }
    // 状态
    public enum State
    { 
        // 新功能开启
        NewFunction = 0,
        // 未开启
        NotOpen = 2,
        // 进行中
        Process = 1,
        // 完成
        Finish = 3,
    }  
    // ------------------------------------------------------------
    public ActivityEveryDaysData(ActivitiesRef _curRef)
    {
        // 初始化静态表数据
        curRef = _curRef;
        // Created empty here so CurSerData is non-null from the start; server packets later write
        // counts into this same object.
        curSerData = new ActivityEveryDaysSerData();
    }
    // 服务器数据
    public ActivityEveryDaysSerData CurSerData
    {
        get
        {
            if (curSerData == null)
            {
                Debug.LogError("当前的服务器服务为Null");
            }
            return curSerData;
        }
    }
    // ID
    public int ID
    {
        get { return curRef == null ? 0 : curRef.id; }
    }
    public int Camp
    {
        // With no row the camp is -1, which is neither a player camp nor the shared camp 0 that
        // the list builder also accepts.
        get { return curRef == null ? -1:curRef.camp; }
    }
    // 是否是新开放的功能
    public bool IsNewFunction
    {
        // True only when the activity is open now and was not open at the last UpdateNewFuntion
        // snapshot; before any snapshot isInitFunctionOpen is false, so every open activity reads
        // as new.
        get { return !isInitFunctionOpen && IsOpen; }
    }
    // 索引值
    public int IndexID
    {
        get { return curRef == null ? 0 : curRef.indexId; }
    }
    /// <summary>
    /// Records the current openness as the baseline for IsNewFunction; ActivityEveryDaysInfo calls
    /// it per activity only while its first-login flag is set.
    /// </summary>
    public void UpdateNewFuntion()
    {
        isInitFunctionOpen = IsOpen ? true : false;
    }
    // 名称
    public string Name
    {
        get{return curRef == null ? string.Empty : curRef.name;}
    }
    // 说明
    public string Des
    {
        get{return curRef == null ? string.Empty : curRef.actText;}
    }
    // 产出内容
    public List<EquipmentInfo> ProductList
    {
        get
        {
            if (curRef != null)
            {
                // Builds a fresh list on each access, with one preview item of count 1 per product
                // id; with no row an empty list is returned instead.
                List<EquipmentInfo> productList = new List<EquipmentInfo>();
                for (int i = 0; i < curRef.productList.Count; i++)
                {
                    EquipmentInfo itemInfo = new EquipmentInfo(curRef.productList[i], 1, EquipmentBelongTo.PREVIEW);
                    productList.Add(itemInfo);
                }
                return productList;
            }
            return new List<EquipmentInfo>();
        }
    }
    // 活动总计
    public int ActoinNum
    {
        get{return curRef != null ? curRef.actTimes : 0;}
    }
    //-----------------------------------------
    // 活动总计
    public string ActoinNumTest
    {
        get
        { 
            // Example: 2 completions with actTimes 3 gives "2/3"; without a row the denominator is
            // 0, giving "2/0".
            int curValue = CurSerData != null ? CurSerData.CurActivityDot : 0; 
            return curRef != null ? 
                curValue + "/" + curRef.actTimes : curValue + "/0";
        }
    }
    // 总计Slider 的值
    public float ActoinNumSlider
    {
        get
        {
            // Fraction of required times done, e.g. 2 of 4 gives 0.5; the value is not clamped, so
            // counts above actTimes give more than 1.
            int curValue = CurSerData != null ? CurSerData.CurActivityDot : 0;
            return curRef != null ?
                (float)curValue / (float)curRef.actTimes : 0;
        }
    }
    // 获取的活跃点数
    public string GetActivityCount
    {
        get{return curRef == null ? string.Empty : curRef.actRewards.ToString();}
    }
    // 状态
    public State CurState
    {
        get
        {
            // Closed activities report NotOpen whatever their count; this getter never returns
            // NewFunction.
            if (IsOpen)
            {
                int curValue = CurSerData != null ? CurSerData.CurActivityDot : 0;
                // Example: actTimes 3 and count 2 gives Process, count 3 or more gives Finish;
                // with no row ActoinNum is 0, so any open activity reads as Finish.
                return curValue >= ActoinNum ? State.Finish : State.Process;
            }
            else
            {
                return State.NotOpen;
            }
        }
    }
    protected int VIPLevel
    {
        get { return GameCenter.mainPlayerMng.MainPlayerInfo != null ? GameCenter.mainPlayerMng.MainPlayerInfo.VipLev : 0; }
    }

    // 活动执行类型
    protected ActionType CurAcionType
    {
        // The row id doubles as the action selector; with no row this yields ActionType.None.
        get { return curRef != null ? (ActionType)curRef.id : 0; }
    }
    // 要去的NPCid
    protected int Npc
    {
        get { return curRef == null ? 0 : curRef.pathfindNPC; }
    }
    // 功能ID
    protected int SystemID
    {
        get { return curRef == null ? 0 : curRef.sysIdOne; }
    }
    // 子功能ID
    protected int SystemSecID
    {
        get { return curRef == null ? 0 : curRef.sysIdTwo; }
    }
    public int OpenLv
    {
        get { return curRef == null ? 0 : curRef.openLv; }
    }
    // 是否开启
    protected bool IsOpen
    {
        get
        {
            bool isOpen = true;
            // The function-unlock check is used only when both function ids are nonzero; otherwise
            // the player's level is compared with openLv, e.g. level 30 against openLv 35 gives
            // false.
            if (SystemID != 0 && SystemSecID != 0)
            {
                isOpen = GameCenter.mainPlayerMng.IsOpenFun((FunctionType)SystemID, 
                    SystemSecID);
            }
            else
            {
                isOpen = GameCenter.mainPlayerMng.MainPlayerInfo.Level >= OpenLv;
            }
            return isOpen;
        }
    }
    // 图标
    public string Icon
    {
        get { return curRef == null ? string.Empty : curRef.icon; }
    }
    // 开始时间
    protected int OpenTime
    {
        get { return curRef == null ? 0 : curRef.openTime; }
    }
    // 结束时间
    protected int EndTime
    {
        get { return curRef == null ? 0 : curRef.endTime; }
    }
    // 开放时间段
    public string DuringTime
    {
        get
        {
            // Both times 0 means no fixed period; the text then comes from text replace config
            // entry 110, or is empty when that entry is missing.
            if (OpenTime == 0 && EndTime == 0)
            {
                TextReplaceConfigRef curTextReplaceConfigRef = ConfigMng.Instance.GetTextReplaceConfigRef(110);
                if (curTextReplaceConfigRef != null)
                {
                    return curTextReplaceConfigRef.textReplace;
                }
                else
                {
                    return "";
                }
            }
            // 拼字符串
            string startTime = string.Empty;
            string endTime = string.Empty;
            // Times are stored as HHMM integers: 1930 gives hour 1930/100 = 19 and minute 1930%100
            // = 30, so "19:30". A zero part prints as "00", so 0 gives "00:00", while nonzero
            // parts are printed as plain integers.
            startTime = (OpenTime / 100 == 0 ? "00" : (OpenTime / 100).ToString()) + ":" + (OpenTime % 100 == 0 ? "00" : (OpenTime % 100).ToString());
            endTime = (EndTime / 100 == 0 ? "00" : (EndTime / 100).ToString()) + ":" + (EndTime % 100 == 0 ? "00" : (EndTime % 100).ToString());
            // Example: OpenTime 1200 and EndTime 2130 give "12:00 - 21:30".
            return startTime + " - " + endTime;
        }
    }
    // 当前时间是否处于有效期
    protected int IsInsideTime()
    {
        // Returns 0 without asking the time manager when either bound is 0; otherwise the result
        // is whatever JugeMentTimeIsInside returns for the current Beijing time.
        int insideTimeType = 0;
        if (OpenTime != 0 && EndTime != 0)
        {
            System.DateTime curTime = GameCenter.timeMng.GetBeijingTime();
            // Only hour and minute are filled in, split from the HHMM value the same way as in
            // DuringTime.
            System.DateTime startTime = GameCenter.timeMng.ChangeToDateTime(0, 0, 0, OpenTime / 100, OpenTime % 100, 0);
            System.DateTime endTime = GameCenter.timeMng.ChangeToDateTime(0, 0, 0, EndTime / 100, EndTime % 100, 0);
            insideTimeType = GameCenter.timeMng.JugeMentTimeIsInside(startTime, endTime, curTime);
        }
        return insideTimeType;
    }
    // 当前日期是否处于开放的星期
    public bool IsInWeek
    {
        get
        {
            bool isInside = false;
            if (curRef != null)
            {
                System.DateTime curTime = GameCenter.mainPlayerMng.TimeDate;
                // 7 acts as every day: DayOfWeek runs from Sunday 0 to Saturday 6, so 7 never
                // matches a real day and is checked on its own. Otherwise the weekday of the
                // player's current date must be listed, e.g. a Wednesday needs 3.
                isInside = curRef.openWeeks.Contains(7) || curRef.openWeeks.Contains((int)curTime.DayOfWeek);
            }
            return isInside;
        }
    }
    // 类型
    public string TypeName
    {
        get { return curRef == null ? string.Empty : curRef.typeName; }
    }

	/// <summary>
	/// 点击执行
	/// </summary>
	public void Action()
	{
        // Window cases pass GUIType.GROWBOOK as the last argument, except the friend case, which
        // passes GUIType.NONE; the NPC cases start pathing instead of opening a window.
        switch ((ActionType)CurAcionType)
        {
            case ActionType.None:
                break;
            case ActionType.OpenDungeonWnd:
                GameCenter.uIMng.SwitchToUI(GUIType.DUNGEON,GUIType.GROWBOOK);
                break;
            case ActionType.OpenPostTaskWnd:
                GameCenter.uIMng.SwitchToUI(GUIType.POSTCRUSADE,SubGUIType.POSTREWWRD, GUIType.GROWBOOK);
                break;
            case ActionType.OpenCampTaskWnd:
                GameCenter.uIMng.SwitchToUI(GUIType.POSTCRUSADE, SubGUIType.CAMPPOSTREWARD, GUIType.GROWBOOK);
                break;
            case ActionType.OpenMoHunBaoZangWnd:
                GameCenter.uIMng.SwitchToUI(GUIType.SEARCHTREASURE, GUIType.GROWBOOK);
                break;
            case ActionType.OpenGuildTaskWnd:
                GameCenter.uIMng.SwitchToUI(GUIType.POSTCRUSADE, SubGUIType.GuildDaliyTask, GUIType.GROWBOOK);
                break;
            case ActionType.OpenDuoRenDundeonWnd:
                GameCenter.uIMng.SwitchToUI(GUIType.BATTLEFIELD, GUIType.GROWBOOK);
                break;
            case ActionType.OpenShengTianShiYunBiao:
                GameCenter.uIMng.SwitchToUI(GUIType.CROSSSERVERMAINWND, GUIType.GROWBOOK);
                break;
            case ActionType.OpenDuoTianShiYunBiao:
                GameCenter.uIMng.SwitchToUI(GUIType.CROSSSERVERMAINWND, GUIType.GROWBOOK);
                break;
            case ActionType.OpenMoWangTaoFa:
                // With an empty devil player list the team window opens, otherwise the player
                // window.
                if (GameCenter.devilTeamMng.devilPlayerList.Count == 0)
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.DEVILTEAMWND, GUIType.GROWBOOK);
                }
                else
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.DEVILPLAYERWND, GUIType.GROWBOOK);
                }
                break;
            case ActionType.ExpTrial:
                // The three trial actions go through NewTrialMainWnd with the matching trial type
                // rather than through SwitchToUI.
                NewTrialMainWnd.OpenTrialsWndByType(TrialsOpenType.Exp, GUIType.GROWBOOK);
				break;
			case ActionType.GoldTrial:
				NewTrialMainWnd.OpenTrialsWndByType(TrialsOpenType.Gold, GUIType.GROWBOOK);
				break;
			case ActionType.NengLiangTrial:
				NewTrialMainWnd.OpenTrialsWndByType(TrialsOpenType.Grass, GUIType.GROWBOOK);
				break;
            case ActionType.YingLingTiaoZhan:
                GameCenter.uIMng.SwitchToUI(GUIType.HEROKILLER, GUIType.GROWBOOK);
                break;
            case ActionType.JieLingTiaoZhan:
                GameCenter.uIMng.SwitchToUI(GUIType.LORDRINGS, GUIType.GROWBOOK);
                break;
            case ActionType.WildBoss:
                GameCenter.uIMng.SwitchToUI(GUIType.WILDBOSS, SubGUIType.WOLRDWILDBOSS, GUIType.GROWBOOK);
                break;
            case ActionType.YaoSaiZhan:
                GameCenter.uIMng.SwitchToUI(GUIType.ANGELTRIAL, GUIType.GROWBOOK);
                break;
            case ActionType.FriendDianZan:
                // The chat manager flag is set first, then the chat UI opens with GUIType.NONE
                // rather than GROWBOOK.
                GameCenter.mainPlayerMng.chatMng.isOpenFriendWnd = true;
                GameCenter.uIMng.SwitchToUI(GUIType.CHAT, GUIType.NONE);
                break;
            case ActionType.GuildSign:
                // Both guild actions need the player to be in a guild; without one they show
                // client message 358 instead of opening a window.
                if (GameCenter.guildMng.MyGuildInfo != null)
                    GameCenter.uIMng.SwitchToUI(GUIType.GUILDMAIN, SubGUIType.GuildInfo, GUIType.GROWBOOK);
                else
                    GameCenter.messageMng.AddClientMsg(358);
                break;
            case ActionType.BoxingClub:
                GameCenter.uIMng.SwitchToUI(GUIType.BOXINGCLUB, GUIType.GROWBOOK);
                break;
            case ActionType.GuildChangeGod:
                if (GameCenter.guildMng.MyGuildInfo != null)
                    GameCenter.uIMng.SwitchToUI(GUIType.GUILDMAIN, SubGUIType.GuildAngel, GUIType.GROWBOOK);
                else
                    GameCenter.messageMng.AddClientMsg(358);
                break;
            case ActionType.TOPPK:
                GameCenter.uIMng.SwitchToUI(GUIType.TOPPK, GUIType.GROWBOOK);
                break;
            case ActionType.BIGRIFT:
                // BIGRIFT, PrivateBoss and YingLingExpedition all walk the main player to the NPC
                // from the row's pathfindNPC field.
                GameCenter.curMainPlayer.GoTraceNPC(Npc);
                break;
            case ActionType.ABYSS:
                GameCenter.uIMng.SwitchToUI(GUIType.ABYSS, GUIType.GROWBOOK);
                break;
            case ActionType.Arene:
                GameCenter.uIMng.SwitchToUI(GUIType.ARENE, GUIType.GROWBOOK);
                break;
            case ActionType.PrivateBoss:
                GameCenter.curMainPlayer.GoTraceNPC(Npc);
                break;
            case ActionType.YingLingExpedition:
                GameCenter.curMainPlayer.GoTraceNPC(Npc);
                break;
            default:
                break;          
        }
	}
}
