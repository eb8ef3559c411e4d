using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 分线：当前场景各分线的人数、主角所在的线，换线与回城的请求
/// </summary>
public class ChangeLineMng
{
    /// <summary>
    /// 当前场景的分线(ChangeLineWnd 按线号排序后显示)
    /// </summary>
    public List<ChangeLineInfo> lineInfoList = new List<ChangeLineInfo>();

    /// <summary>
    /// 分线数据刷新
    /// </summary>
    public Action OnLineInfoUpdate;

    /// <summary>
    /// Starts at 1 and goes back to 1 on UnRegist until a message sets it.
    /// </summary>
    protected int curLineID = 1;

    public static ChangeLineMng CreateNew(MainPlayerMng _mng)
    {
        if (GameCenter.changeLineMng == null)
        {
            ChangeLineMng changeLineMng = new ChangeLineMng();
            changeLineMng.Init(_mng);
            return changeLineMng;
        }
        else
        {
            // Unregistering first keeps S2C_GotLineInfo from being registered twice on the same
            // message.
            GameCenter.changeLineMng.UnRegist(_mng);
            GameCenter.changeLineMng.Init(_mng);
            return GameCenter.changeLineMng;
        }
    }

    protected void Init(MainPlayerMng _mng)
    {
        MsgHander.Regist(0xD145, S2C_GotLineInfo);
    }

    protected void UnRegist(MainPlayerMng _mng)
    {
        MsgHander.UnRegist(0xD145, S2C_GotLineInfo);
        lineInfoList.Clear();
        curLineID = 1;
    }

    /// <summary>
    /// 主角当前所在的分线
    /// </summary>
    public int GotCurMainPlayerLocalLine()
    {
        return curLineID;
    }

    #region S2C
    /// <summary>
    /// 场景分线信息：整表替换后通知
    /// </summary>
    protected void S2C_GotLineInfo(Pt _pt)
    {
        pt_scene_branching_info_d145 msg = _pt as pt_scene_branching_info_d145;
        // Messages of another type are ignored, leaving the previous list in place.
        if (msg == null) return;
        lineInfoList.Clear();
        for (int i = 0; i < msg.infos.Count; i++)
        {
            lineInfoList.Add(new ChangeLineInfo(msg.infos[i]));
        }
        curLineID = (int)msg.cur_branching_id;
        if (OnLineInfoUpdate != null) OnLineInfoUpdate();
    }
    #endregion

    #region C2S
    /// <summary>
    /// 请求当前场景的分线信息
    /// </summary>
    public void C2S_RequestLineDate()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 4211 });
    }

    /// <summary>
    /// 请求换到某条线
    /// </summary>
    public void C2S_RequestFlyLine(int _lineID)
    {
        // The line number is sent widened to ulong in data.
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = 4212, data = (ulong)_lineID });
    }

    /// <summary>
    /// 回城(读条结束后)
    /// </summary>
    public void C2S_RequestReturnCity()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 4213 });
    }
    #endregion
}
