/*
 * Tracks the palace square event: activity times come from the lowest-id KingSquare table row and
 * are compared with the player manager's clock, while three message handlers store camp scores,
 * boss states and battle-front results and then raise the matching Action. CreateNew keeps one
 * instance on GameCenter, unregistering handlers and clearing data before registering again. UI
 * code reads the public fields after an event fires and can ask for fresh scores or boss states
 * with the two request methods.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 皇宫(荣耀)广场管理器：活动时间(EventConfig 表)、两阵营积分(D221)、广场BOSS状态(D280)与战线结算(D27F)。
/// </summary>
public class KingSquareMng
{
    /// <summary>
    /// 广场活动配置：场景与每日开启、结束时间("时:分")
    /// </summary>
    public class KingSquareInfo
    {
        public KingSquareRef refData;
        public KingSquareInfo(KingSquareRef _ref) { refData = _ref; }
        /// <summary>
        /// A missing row yields scene 0 and open and end times of 0.
        /// </summary>
        public int SceneId { get { return refData == null ? 0 : refData.scene; } }
        /// <summary> 开启时刻(当日秒数) </summary>
        public int OpenSeconds { get { return ToSeconds(refData == null ? null : refData.openTime); } }
        /// <summary> 结束时刻(当日秒数) </summary>
        public int EndSeconds { get { return ToSeconds(refData == null ? null : refData.endTime); } }

        /// <summary>
        /// e.g. "20:30" gives 20*3600 + 30*60 = 73800; a part that fails to parse counts as 0, and
        /// anything after the minutes is ignored.
        /// </summary>
        protected static int ToSeconds(string _time)
        {
            if (string.IsNullOrEmpty(_time)) return 0;
            string[] numbers = _time.Split(':');
            int hour = 0, minute = 0;
            int.TryParse(numbers[0], out hour);
            if (numbers.Length > 1) int.TryParse(numbers[1], out minute);
            return hour * 3600 + minute * 60;
        }
    }

    /// <summary>
    /// 战线结算：剩余时间与所得荣誉、经验
    /// </summary>
    public class BattleFrontResult
    {
        public int battleFrontLeftTime;
        public int HonourGot;
        public int ExpGot;
    }

    #region 事件与数据
    public Action OnKingSquareScoreUpdate;
    public Action OnHonourSquareBossStateEvent;
    public Action OnGotHonourSquareBattleResultEvent;
    /// <summary> 部落积分 </summary>
    public int Trip = 0;
    /// <summary> 联盟积分 </summary>
    public int Alliance = 0;
    public List<HonourSquareBossInfo> HonourSquareBossInfoList = new List<HonourSquareBossInfo>();
    public BattleFrontResult BattleFrontResultInfo = null;
    /// <summary>
    /// Cached config wrapper, filled lazily by kingSquareInfo.
    /// </summary>
    protected KingSquareInfo info;
    #endregion

    #region 构造
    public static KingSquareMng CreateNew()
    {
        if (GameCenter.kingSquareMng == null)
        {
            KingSquareMng kingSquareMng = new KingSquareMng();
            kingSquareMng.Init();
            return kingSquareMng;
        }
        // Unregistering first keeps each handler registered once and resets scores, bosses and
        // results.
        GameCenter.kingSquareMng.UnRegist();
        GameCenter.kingSquareMng.Init();
        return GameCenter.kingSquareMng;
    }

    protected void Init()
    {
        MsgHander.Regist(0xD221, S2C_GetKingSquareScore);
        MsgHander.Regist(0xD280, S2C_GetHonourSquareBossState);
        MsgHander.Regist(0xD27F, S2C_GetBattleFrontResult);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD221, S2C_GetKingSquareScore);
        MsgHander.UnRegist(0xD280, S2C_GetHonourSquareBossState);
        MsgHander.UnRegist(0xD27F, S2C_GetBattleFrontResult);
        Trip = 0;
        Alliance = 0;
        HonourSquareBossInfoList.Clear();
        BattleFrontResultInfo = null;
    }
    #endregion

    #region 活动时间
    /// <summary> 广场活动配置(表中第一行) </summary>
    public KingSquareInfo kingSquareInfo
    {
        get
        {
            // The wrapper is cached once a row is found; with an empty table refData stays null
            // and the table is scanned again on each access.
            if (info == null || info.refData == null)
            {
                KingSquareRef first = null;
                foreach (KingSquareRef item in ConfigMng.Instance.GetKingSquareRefTable().Values)
                {
                    // Picks the lowest id, so the dictionary's enumeration order does not matter.
                    if (first == null || item.id < first.id) first = item;
                }
                info = new KingSquareInfo(first);
            }
            return info;
        }
    }

    protected int NowSeconds
    {
        get
        {
            DateTime now = GameCenter.mainPlayerMng.TimeDate;
            // Seconds since midnight of the manager's current date; e.g. 20:45:10 gives 74710.
            return now.Hour * 3600 + now.Minute * 60 + now.Second;
        }
    }

    /// <summary> 当前是否在活动时间内 </summary>
    public bool IsInKingTime
    {
        get
        {
            int now = NowSeconds;
            // The window includes the open second and excludes the end second.
            return now >= kingSquareInfo.OpenSeconds && now < kingSquareInfo.EndSeconds;
        }
    }

    /// <summary> 距下次开启的秒数(今日已开过则到明日) </summary>
    public int TotalSeconds
    {
        get
        {
            int left = kingSquareInfo.OpenSeconds - NowSeconds;
            // e.g. open 73800 and now 75000 give -1200, so 85200 is returned; at exactly the open
            // second the result is a full day, 86400.
            return left > 0 ? left : left + 24 * 3600;
        }
    }

    /// <summary> 距本次活动结束的秒数 </summary>
    public int KingWarEndSeconds
    {
        // After the end time this returns 0 rather than a negative value.
        get { return Math.Max(0, kingSquareInfo.EndSeconds - NowSeconds); }
    }
    #endregion

    #region 收到服务端数据
    /// <summary> 两阵营积分 </summary>
    protected void S2C_GetKingSquareScore(Pt _pt)
    {
        pt_camp_activity_d221 msg = _pt as pt_camp_activity_d221;
        if (msg == null) return;
        // Both scores are replaced, not added to.
        Trip = (int)msg.tribe_score;
        Alliance = (int)msg.union_score;
        if (OnKingSquareScoreUpdate != null) OnKingSquareScoreUpdate();
    }

    /// <summary> 广场BOSS状态 </summary>
    protected void S2C_GetHonourSquareBossState(Pt _pt)
    {
        pt_battle_front_boss_stat_d280 msg = _pt as pt_battle_front_boss_stat_d280;
        if (msg == null) return;
        // Each message replaces the whole boss list.
        HonourSquareBossInfoList.Clear();
        int now = GameCenter.mainPlayerMng.CurTime;
        for (int i = 0; i < msg.infos.Count; i++)
        {
            // state：0未开启 1开启未结算 2开启已结算；只有1为存活，time 为结束时刻，换算成剩余秒数
            battle_front_boss_stat data = msg.infos[i];
            // e.g. time 1000 with CurTime 940 gives 60 seconds left; a time already passed gives
            // 0.
            HonourSquareBossInfoList.Add(new HonourSquareBossInfo((int)data.index, (int)data.monster, data.state != 1, Math.Max(0, (int)data.time - now)));
        }
        if (OnHonourSquareBossStateEvent != null) OnHonourSquareBossStateEvent();
    }

    /// <summary> 战线结算：剩余时间为0时战线结束，弹出结算界面 </summary>
    protected void S2C_GetBattleFrontResult(Pt _pt)
    {
        pt_battle_front_d27f msg = _pt as pt_battle_front_d27f;
        if (msg == null) return;
        // A new result object replaces the previous one on each message.
        BattleFrontResultInfo = new BattleFrontResult() { battleFrontLeftTime = (int)msg.left_time, HonourGot = (int)msg.honour, ExpGot = (int)msg.exp };
        if (OnGotHonourSquareBattleResultEvent != null) OnGotHonourSquareBattleResultEvent();
        // Listeners run before the result window opens, and only a left time of zero opens it.
        if (msg.left_time == 0) GameCenter.uIMng.GenGUI(GUIType.HONOURSQUAREBATTLEFRONTRESULT, true);
    }
    #endregion

    #region 向服务端发送请求
    /// <summary> 请求两阵营积分(阵营活动信息) </summary>
    public void C2S_RequestKingSquareScore()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 29 });
    }

    /// <summary> 请求广场BOSS状态 </summary>
    public void C2S_AskHonourSquareBossState()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 1210 });
    }
    #endregion
}
