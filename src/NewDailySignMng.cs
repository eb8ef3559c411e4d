/*
 * Holds the player's sign-in state as the server reports it. Init registers the handler for
 * message 54306 and asks for the data. Each reply replaces CurSignDay, CurDayState and the claimed
 * reward list, then raises OnGetDailySignData. The C2S methods send the data request, the daily
 * sign and the stage reward claim.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;

public class NewDailySignMng
{
    /// <summary>当前天数 </summary>
    public int CurSignDay = 0;
    /// <summary> 当天的签到状态，0表示没签，1表示已签</summary>
    public int CurDayState = 0;
    /// <summary>领取过的签到礼包 </summary>
    public List<int> HaveGetRewardList = new List<int>();

    public System.Action OnGetDailySignData;


    /// <summary>
    /// Day of month taken from the player's TimeDate; the calendar cells compare their ids against
    /// it.
    /// </summary>
    public int CurToday
    {
        get
        {
            return GameCenter.mainPlayerMng.TimeDate.Day;
        }
    }

    /// <summary>
    /// When an instance already exists it is reused: its handler is unregistered before Init
    /// registers it again, so the handler is not attached twice.
    /// </summary>
    public static NewDailySignMng CreateNew()
    {
        if (GameCenter.newDailySignMng == null)
        {
            NewDailySignMng newDailyBase = new NewDailySignMng();
            newDailyBase.Init();
            return newDailyBase;
        }
        else
        {
            GameCenter.newDailySignMng.UnRegist();
            GameCenter.newDailySignMng.Init();
            return GameCenter.newDailySignMng;
        }
    }

    protected void Init()
    {
        MsgHander.Regist(54306, S2C_GetDailySignData);
        C2S_GetDailyData();
    }

    /// <summary>
    /// Resets the two counters. The reward list stays as it is until the next data message clears
    /// it.
    /// </summary>
    protected void UnRegist()
    {
        MsgHander.UnRegist(54306, S2C_GetDailySignData);
        CurSignDay = 0;
        CurDayState = 0;
    }

    #region MSG
    protected void S2C_GetDailySignData(Pt _info)
    {
        pt_sign_info_d422 recInfo = _info as pt_sign_info_d422;
        if (recInfo == null)
            return;
        // Cleared before refilling so the list mirrors only the latest message.
        HaveGetRewardList.Clear();
        CurSignDay = (int)recInfo.sign_day;
        CurDayState = (int)recInfo.sign_state;
        for (int i = 0; i < recInfo.sign_rewards_list.Count; i++)
        {
            HaveGetRewardList.Add((int)recInfo.sign_rewards_list[i]);
        }
        if (OnGetDailySignData != null)
        {
            OnGetDailySignData();
        }
    }

    /// <summary>
    /// 领取累积签到
    /// 发送id signs_rewards表示的id
    /// </summary>
	/// <param name="_id">_ID.</param>
    public void C2S_GetDailyReward(int _id)
    {
        pt_action_int_d003 msg = new pt_action_int_d003();
        msg.action = (int)Tip_Action.ACT_SIGN_REWARD;
        // The stage reward id is sent widened to ulong in the data field.
        msg.data = (ulong)_id;
        NetMsgMng.SendMsg(msg);
    }

    public void C2S_GetDailyData()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = (int)Tip_Action.ACT_ASK_SIGN_INFO;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// 签到
    /// </summary>
    public void C2S_GetDailySign()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = (int)Tip_Action.ACT_SIGN_DAILY;
        NetMsgMng.SendMsg(msg);
    }  
    #endregion
}
