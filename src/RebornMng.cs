/*
 * Tracks revival for the main player. It sends revive and revive-count requests, records today's
 * count and the time of the last revive on the current map, and handles dungeon death notices by
 * remembering the position and opening the matching death window. Unlike Init, UnRegist also
 * resets the counters and AutoRelive, so a re-created instance starts clean. This class never
 * raises OnPlayDeadAniOver and never reads AutoRelive or CurPlayerPos; they are only held here for
 * other code.
 */
using System;
using st.net.NetBase;
using UnityEngine;

/// <summary>
/// 复活管理器：复活请求(回城/当前地图/原地、公会副本)、复活结果(D205)、今日复活次数(D207)与副本死亡通知(D242)。
/// </summary>
public class RebornMng
{
    #region 事件与数据
    /// <summary> 复活成功，参数为复活方式 </summary>
    public Action<int> OnRebornEvent;
    /// <summary> 今日复活次数到达 </summary>
    public Action OnGetRebornTimesEvent;
    /// <summary> 主角死亡动画播完，死亡界面据此显示 </summary>
    public Action OnPlayDeadAniOver;
    /// <summary> 倒计时结束时是否自动复活 </summary>
    public bool AutoRelive = false;
    /// <summary> 主角死亡时的位置，自动复活后寻路回去 </summary>
    public Vector3 CurPlayerPos = Vector3.zero;
    protected int rebornTimes = -1;
    protected int successTime = 0;
    #endregion

    #region 构造
    public static RebornMng CreateNew(MainPlayerMng _main)
    {
        if (GameCenter.rebornMng == null)
        {
            RebornMng rebornMng = new RebornMng();
            rebornMng.Init();
            return rebornMng;
        }
        // For an existing instance, UnRegist resets the counters and AutoRelive before Init
        // re-adds the handlers. A new instance gets the same starting values from the field
        // initializers.
        GameCenter.rebornMng.UnRegist();
        GameCenter.rebornMng.Init();
        return GameCenter.rebornMng;
    }

    protected void Init()
    {
        MsgHander.Regist(0xD205, S2C_Reborn);
        MsgHander.Regist(0xD207, S2C_GetRebornTimes);
        MsgHander.Regist(0xD242, S2C_DungeonNoticeRevive);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD205, S2C_Reborn);
        MsgHander.UnRegist(0xD207, S2C_GetRebornTimes);
        MsgHander.UnRegist(0xD242, S2C_DungeonNoticeRevive);
        // Back to -1, meaning no count has been received yet.
        rebornTimes = -1;
        successTime = 0;
        AutoRelive = false;
    }
    #endregion

    #region 属性
    /// <summary> 今日已复活次数，未收到为-1 </summary>
    public int RebornTimes
    {
        get { return rebornTimes; }
    }

    /// <summary> 上次当前地图复活的时刻(Time.time 取整)，0为没有 </summary>
    public int SuccessTime
    {
        get { return successTime; }
    }
    #endregion

    #region 收到服务端数据
    protected void S2C_Reborn(Pt _pt)
    {
        pt_revive_d205 msg = _pt as pt_revive_d205;
        if (msg == null) return;
        // 当前地图复活有冷却，从此刻算起
        if (msg.type == 2) successTime = (int)Time.time;
        // Fires for every revive type, after the time has been stored.
        if (OnRebornEvent != null) OnRebornEvent(msg.type);
    }

    protected void S2C_GetRebornTimes(Pt _pt)
    {
        pt_revive_times_d207 msg = _pt as pt_revive_times_d207;
        if (msg == null) return;
        rebornTimes = msg.times;
        if (OnGetRebornTimesEvent != null) OnGetRebornTimesEvent();
    }

    /// <summary> 副本内死亡：记下位置，公会副本与其他副本打开各自的死亡界面 </summary>
    protected void S2C_DungeonNoticeRevive(Pt _pt)
    {
        // The position is taken before the window opens. With no main player, the previous
        // position is kept.
        if (GameCenter.curMainPlayer != null) CurPlayerPos = GameCenter.curMainPlayer.transform.position;
        DungeonRef dungeonRef = ConfigMng.Instance.GetDungeonSceneTypeRef(GameCenter.mainPlayerMng.MainPlayerInfo.SceneID);
        // A scene with no dungeon config, or a non-guild dungeon, opens the ordinary dungeon death
        // window.
        if (dungeonRef != null && dungeonRef.dungeonsType == DungeonsType.GUILD)
            GameCenter.uIMng.GenGUI(GUIType.GUILDDUNGEONDEAFWND, true);
        else
            GameCenter.uIMng.GenGUI(GUIType.DUNGEONDEADWND, true);
    }
    #endregion

    #region 向服务端发送请求
    /// <summary> 请求复活：1回城 2当前地图 3原地 </summary>
    public void C2S_AskReborn(int _type)
    {
        // The revive type travels as the data value.
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = (int)RebornAction.ASKREBORN, data = (ulong)_type });
    }

    /// <summary> 请求今日复活次数 </summary>
    public void C2S_GetRebornTimes()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)RebornAction.GETREBORNTIMES });
    }

    /// <summary> 公会(魔法)副本复活 </summary>
    public void C2S_GuildDungeonAskReborn()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)RebornAction.GUILDDUNGEONREBORN });
    }
    #endregion
}
