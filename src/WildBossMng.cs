/*
 * Keeps the client copy of wild boss data: a dictionary of boss status keyed by id, a list of
 * followed ids, today's kill count and the last kill settlement. Init registers six message
 * handlers that fill this data and then raise OnWildBossInfoUpdate or OnWildBossBlackListEvent, or
 * generate the win or fail GUI. The request methods only send messages, so follow state changes
 * when the D247 reply is handled, not when the request goes out. GetNextTime finds the earliest
 * hour, minute pair still ahead today, and BossRefTimes and GetNearTime build on it.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 野外BOSS管理器：BOSS存活状态(D227/D248)、关注列表(D246/D247)、击杀结算(D228/D229)，
/// 以及刷新、关注、传送与BOSS之家传送请求。
/// </summary>
public class WildBossMng
{
    #region 事件与数据
    /// <summary> BOSS状态更新 </summary>
    public Action OnWildBossInfoUpdate;
    /// <summary> 关注(屏蔽)列表更新 </summary>
    public Action OnWildBossBlackListEvent;
    /// <summary> 最近一次击杀结算的BOSS(怪物ID) </summary>
    public int BossID = 0;
    /// <summary> 最近一次击杀结算的奖励 </summary>
    public List<WildBossInfo> bossWinSettlementList = new List<WildBossInfo>();
    /// <summary> 今日已击杀BOSS次数 </summary>
    public int haveBossKillNum = 0;
    /// <summary> 打开界面时优先选中的BOSS(怪物ID)，0为默认 </summary>
    public int CheckBossID = 0;

    /// <summary> 怪物ID -> BOSS状态 </summary>
    protected Dictionary<int, WildBossInfo> wildBossDic = new Dictionary<int, WildBossInfo>();
    /// <summary> 关注的BOSS(怪物ID) </summary>
    protected List<int> attentionList = new List<int>();
    #endregion

    #region 构造
    /// <summary>
    /// An existing instance is reused: UnRegist removes its handlers and clears its data before
    /// Init registers them again, so that instance does not end up with each handler registered
    /// twice and starts empty.
    /// </summary>
    public static WildBossMng CreateNew()
    {
        if (GameCenter.wildBossMng == null)
        {
            WildBossMng wildBossMng = new WildBossMng();
            wildBossMng.Init();
            return wildBossMng;
        }
        GameCenter.wildBossMng.UnRegist();
        GameCenter.wildBossMng.Init();
        return GameCenter.wildBossMng;
    }

    protected void Init()
    {
        // UnRegist has to pass the same number and method pairs, because delegates built from the
        // same method on the same instance compare equal when they are removed.
        MsgHander.Regist(0xD227, S2C_GetBossInfo);
        MsgHander.Regist(0xD228, S2C_BossWin);
        MsgHander.Regist(0xD229, S2C_BossLose);
        MsgHander.Regist(0xD246, S2C_GetAttentionList);
        MsgHander.Regist(0xD247, S2C_AttentionResult);
        MsgHander.Regist(0xD248, S2C_BossBornAndDie);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD227, S2C_GetBossInfo);
        MsgHander.UnRegist(0xD228, S2C_BossWin);
        MsgHander.UnRegist(0xD229, S2C_BossLose);
        MsgHander.UnRegist(0xD246, S2C_GetAttentionList);
        MsgHander.UnRegist(0xD247, S2C_AttentionResult);
        MsgHander.UnRegist(0xD248, S2C_BossBornAndDie);
        // Clears every cached value, so a reset manager shows no bosses, follows or settlement
        // from before the reset.
        wildBossDic.Clear();
        attentionList.Clear();
        bossWinSettlementList.Clear();
        BossID = 0;
        CheckBossID = 0;
        haveBossKillNum = 0;
    }
    #endregion

    #region 收到服务端数据
    /// <summary> BOSS列表状态与今日击杀次数 </summary>
    protected void S2C_GetBossInfo(Pt _pt)
    {
        pt_boss_info_d227 msg = _pt as pt_boss_info_d227;
        if (msg == null) return;
        // The boss list below is merged into the dictionary, so bosses missing from this message
        // keep their earlier entry.
        haveBossKillNum = (int)msg.boss_time;
        for (int i = 0; i < msg.boss_list.Count; i++)
        {
            boss_ex_info data = msg.boss_list[i];
            wildBossDic[(int)data.boss_id] = new WildBossInfo(data);
            // A nonzero attention value follows the boss and zero unfollows it. Followed ids that
            // are not in this message stay in attentionList.
            SetAttention((int)data.boss_id, data.attention != 0);
        }
        // Raised once after the whole list is merged, not once per boss.
        if (OnWildBossInfoUpdate != null) OnWildBossInfoUpdate();
    }

    /// <summary> BOSS出生或死亡 </summary>
    protected void S2C_BossBornAndDie(Pt _pt)
    {
        pt_boss_born_and_die_d248 msg = _pt as pt_boss_born_and_die_d248;
        if (msg == null) return;
        WildBossInfo info;
        // A known boss is updated in place. An unseen boss gets an entry built from only its id
        // and state, so its other fields keep their boss_ex_info defaults.
        if (wildBossDic.TryGetValue((int)msg.boss_id, out info))
        {
            info.Update(msg);
        }
        else
        {
            wildBossDic[(int)msg.boss_id] = new WildBossInfo(new boss_ex_info() { boss_id = msg.boss_id, state = (byte)msg.stat });
        }
        // 关注的BOSS出生后，下次打开界面时选中它
        if (msg.stat == 1 && CurBossIsAttention((int)msg.boss_id)) CheckBossID = (int)msg.boss_id;
        // Raised for births and deaths alike, after CheckBossID may have changed.
        if (OnWildBossInfoUpdate != null) OnWildBossInfoUpdate();
    }

    /// <summary> 击杀结算：BOSS与奖励 </summary>
    protected void S2C_BossWin(Pt _pt)
    {
        pt_boss_win_d228 msg = _pt as pt_boss_win_d228;
        if (msg == null) return;
        // BossID and the reward list are filled before the GUI is generated, so the win GUI can
        // read them. Clear drops the previous kill's rewards, and an empty items list leaves the
        // list empty.
        BossID = (int)msg.boss_id;
        bossWinSettlementList.Clear();
        for (int i = 0; i < msg.items.Count; i++)
        {
            bossWinSettlementList.Add(new WildBossInfo(msg.items[i]));
        }
        GameCenter.uIMng.GenGUI(GUIType.WILDBOSSWIN, true);
    }

    protected void S2C_BossLose(Pt _pt)
    {
        // The message body is not read; only the fail GUI is generated.
        GameCenter.uIMng.GenGUI(GUIType.WILDBOSSFAIL, true);
    }

    /// <summary> 关注列表(整表) </summary>
    protected void S2C_GetAttentionList(Pt _pt)
    {
        pt_hide_boss_data_d246 msg = _pt as pt_hide_boss_data_d246;
        if (msg == null) return;
        // The list is replaced whole, so ids the server no longer sends are dropped. SetAttention
        // drops repeats, so hides {5, 5, 9} gives {5, 9}.
        attentionList.Clear();
        for (int i = 0; i < msg.hides.Count; i++)
        {
            SetAttention((int)msg.hides[i].id, true);
        }
        if (OnWildBossBlackListEvent != null) OnWildBossBlackListEvent();
    }

    /// <summary> 关注/取消关注结果：sort 1 关注，其他为取消 </summary>
    protected void S2C_AttentionResult(Pt _pt)
    {
        pt_hide_boss_response_d247 msg = _pt as pt_hide_boss_response_d247;
        if (msg == null) return;
        // A sort of 1 follows the boss and any other value unfollows it. The two request methods
        // below send this same message type with sort 1 or 0.
        SetAttention(msg.boss_id, msg.sort == 1);
        if (OnWildBossBlackListEvent != null) OnWildBossBlackListEvent();
    }

    protected void SetAttention(int _bossID, bool _attention)
    {
        // The Contains check keeps each id in the list at most once. Unfollowing an id that is not
        // in the list does nothing.
        if (_attention && !attentionList.Contains(_bossID)) attentionList.Add(_bossID);
        else if (!_attention) attentionList.Remove(_bossID);
    }
    #endregion

    #region 查询
    public WildBossInfo GetWildBossInfoById(int _bossID)
    {
        WildBossInfo info;
        // Returns null for an id that no message has added yet.
        return wildBossDic.TryGetValue(_bossID, out info) ? info : null;
    }

    public bool CurBossIsAttention(int _bossID)
    {
        return attentionList.Contains(_bossID);
    }

    /// <summary>
    /// 怪物分布表中该BOSS的下一次刷新时间(刷新时间按 时,分 成对配置)，今日已过则为明日首次
    /// </summary>
    public string BossRefTimes(int _distributionId)
    {
        MonsterDistributionRef distribution = ConfigMng.Instance.GetMonsterDistributionRef(_distributionId);
        // Returns an empty string when the row is missing or has no complete hour, minute pair.
        if (distribution == null || distribution.refreshTime.Count < 2) return string.Empty;
        List<int> next = GetNextTime(distribution.refreshTime);
        // When no time is left today, the first configured pair is shown. For example, times {8,
        // 0, 20, 0} at 21:00 give "08:00".
        if (next.Count < 2) next = new List<int> { distribution.refreshTime[0], distribution.refreshTime[1] };
        // ToString("00") pads each part to two digits, so 8 and 5 give "08:05".
        return next[0].ToString("00") + ":" + next[1].ToString("00");
    }

    /// <summary>
    /// 关注的BOSS中今日最近的一次出现时间 {时, 分}，没有则为空表
    /// </summary>
    public List<int> GetNearTime()
    {
        List<int> near = new List<int>();
        for (int i = 0; i < attentionList.Count; i++)
        {
            BossWildRef bossRef = ConfigMng.Instance.GetWildBossByBossIDRef(attentionList[i]);
            // Followed bosses with no BossWildRef are skipped.
            if (bossRef == null) continue;
            List<int> next = GetNextTime(bossRef.time);
            // Compares minutes since midnight. 14:30 (870) against 12:05 (725) keeps {12, 5}.
            // Because the test is strict, on a tie the boss found first in attentionList wins.
            if (next.Count == 2 && (near.Count == 0 || next[0] * 60 + next[1] < near[0] * 60 + near[1])) near = next;
        }
        return near;
    }

    /// <summary> 时,分 成对的时间表中今日还未到的最早一个 </summary>
    protected List<int> GetNextTime(List<int> _times)
    {
        // Takes the current time from GameCenter.mainPlayerMng.TimeDate rather than DateTime.Now.
        DateTime now = GameCenter.mainPlayerMng.TimeDate;
        int nowMinute = now.Hour * 60 + now.Minute;
        List<int> next = new List<int>();
        // Steps through the list in pairs; the i + 1 < Count test ignores a trailing value that
        // has no pair.
        for (int i = 0; i + 1 < _times.Count; i += 2)
        {
            int minute = _times[i] * 60 + _times[i + 1];
            // The time must be strictly later than the current minute. For example, {8, 0, 12, 30,
            // 20, 0} at 13:10 (790) checks 480, 750 and 1200 and returns {20, 0}; at 21:00 it
            // returns an empty list.
            if (minute > nowMinute && (next.Count == 0 || minute < next[0] * 60 + next[1]))
                next = new List<int> { _times[i], _times[i + 1] };
        }
        return next;
    }
    #endregion

    #region 向服务端发送请求
    /// <summary> 请求BOSS状态 </summary>
    public void C2S_RequestBossRefresh()
    {
        // Sends action 1207 with no data; nothing local changes until a reply is handled.
        NetMsgMng.SendMsg(new pt_action_d002() { action = 1207 });
    }

    /// <summary> 关注BOSS </summary>
    public void C2S_RequestScreenBossID(int _bossID)
    {
        // Only sends the request; attentionList changes when S2C_AttentionResult handles the
        // reply.
        NetMsgMng.SendMsg(new pt_hide_boss_response_d247() { sort = 1, boss_id = _bossID });
    }

    /// <summary> 取消关注 </summary>
    public void C2S_RequestCancelBossID(int _bossID)
    {
        NetMsgMng.SendMsg(new pt_hide_boss_response_d247() { sort = 0, boss_id = _bossID });
    }

    /// <summary> VIP传送到BOSS </summary>
    public void C2S_RequestTransBossID(int _bossID)
    {
        // The int id is cast to the ulong data field.
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = 1208, data = (ulong)_bossID });
    }

    /// <summary> 传送到BOSS之家(boss 表 id) </summary>
    public void C2S_FlyWildBossHome(int _id)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = 1209, data = (ulong)_id });
    }
    #endregion
}
