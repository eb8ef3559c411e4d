/*
 * Init builds one MoveSandInfo per handing row, keyed by config id for D161 and also kept in a
 * list for lookups by NPC or task. D161 updates one row's accepted count and raises
 * OnMoveSandNumUpdate; D162 only stores the buff id. CreateNew reuses GameCenter.moveSandMng.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 搬砖(搬沙)活动管理器：各接任务NPC的已接次数(D161)与当前品质buff(D162)，配置来自 handing 表。
/// </summary>
public class MoveSandMng
{
    #region 事件与数据
    /// <summary> 已接次数更新 </summary>
    public Action OnMoveSandNumUpdate;
    /// <summary> 各接任务NPC的搬砖活动 </summary>
    public List<MoveSandInfo> moveSandList = new List<MoveSandInfo>();
    /// <summary> 玩家想要的品质buff，0为不选 </summary>
    public int CurMoveSandBetterID = 0;
    /// <summary> 当前身上的搬砖品质buff(服务端) </summary>
    public int MoveSandBuffID = 0;
    /// <summary> 配置ID -> 搬砖活动 </summary>
    protected Dictionary<int, MoveSandInfo> moveSandDic = new Dictionary<int, MoveSandInfo>();
    #endregion

    #region 构造
    public static MoveSandMng CreateNew(MainPlayerMng _main)
    {
        if (GameCenter.moveSandMng == null)
        {
            MoveSandMng moveSandMng = new MoveSandMng();
            moveSandMng.Init();
            return moveSandMng;
        }
        // The lists are cleared before Init reads the config again, so rows are not duplicated.
        GameCenter.moveSandMng.UnRegist();
        GameCenter.moveSandMng.Init();
        return GameCenter.moveSandMng;
    }

    protected void Init()
    {
        MsgHander.Regist(0xD161, S2C_GetMoveSandTimes);
        MsgHander.Regist(0xD162, S2C_GetMoveSandBuff);
        foreach (MoveSandRef item in ConfigMng.Instance.GetMoveSandRefTable().Values)
        {
            MoveSandInfo info = new MoveSandInfo(item);
            moveSandDic[item.id] = info;
            moveSandList.Add(info);
        }
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD161, S2C_GetMoveSandTimes);
        MsgHander.UnRegist(0xD162, S2C_GetMoveSandBuff);
        moveSandDic.Clear();
        moveSandList.Clear();
        CurMoveSandBetterID = 0;
        MoveSandBuffID = 0;
    }
    #endregion

    #region 收到服务端数据
    protected void S2C_GetMoveSandTimes(Pt _pt)
    {
        pt_move_sand_buff_d161 msg = _pt as pt_move_sand_buff_d161;
        if (msg == null) return;
        MoveSandInfo info;
        // An unknown id changes nothing, but the event still fires.
        if (moveSandDic.TryGetValue((int)msg.id, out info))
        {
            info.HasTimes = (int)msg.times;
        }
        if (OnMoveSandNumUpdate != null) OnMoveSandNumUpdate();
    }

    protected void S2C_GetMoveSandBuff(Pt _pt)
    {
        pt_move_sand_buff_id_d162 msg = _pt as pt_move_sand_buff_id_d162;
        if (msg == null) return;
        // No event is raised for a buff change.
        MoveSandBuffID = (int)msg.buff_id;
    }
    #endregion

    #region 查询
    /// <summary> 某NPC的剩余次数 "剩余/总数" </summary>
    public string MoveSandTimesByNpcId(int _npcID)
    {
        // The first row with this NPC is used.
        MoveSandInfo info = moveSandList.Find((x) => x.NpcID == _npcID);
        // Example: Times 5 and HasTimes 2 give "3/5"; an unknown NPC gives empty text.
        return info == null ? string.Empty : (info.Times - info.HasTimes) + "/" + info.Times;
    }

    /// <summary> 某搬砖任务的剩余次数，非搬砖任务为0 </summary>
    public int SearchMoveSandInfoTimesByTaskID(int _taskID)
    {
        MoveSandInfo info = moveSandList.Find((x) => x.TaskId == _taskID);
        // Clamped at 0, e.g. Times 5 and HasTimes 6 give 0.
        return info == null ? 0 : Math.Max(0, info.Times - info.HasTimes);
    }

    /// <summary> 某搬砖任务的接任务NPC </summary>
    public int SearchMoveSandNpcIDByTaskID(int _taskID)
    {
        MoveSandInfo info = moveSandList.Find((x) => x.TaskId == _taskID);
        return info == null ? 0 : info.NpcID;
    }
    #endregion

    #region 向服务端发送请求
    /// <summary> 请求各NPC已接次数与当前品质buff </summary>
    public void C2S_RequestMoveSandData()
    {
        // A plain action packet with no data.
        NetMsgMng.SendMsg(new pt_action_d002() { action = 1211 });
    }
    #endregion
}
