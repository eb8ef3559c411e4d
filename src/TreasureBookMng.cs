/*
 * Keeps the client's treasure book and daily activity data in step with the server. CreateNew
 * builds the single instance or reinitializes the existing one. Init creates fresh
 * TreasureBookInfo and ActivityEveryDaysInfo objects and subscribes three receive handlers. The
 * C2S methods send action requests, and the matching S2C handlers unpack the replies into those
 * two info objects and then raise the events the UI listens to. ClickRewardBox connects the two
 * sides: a box in the CanGet state sends a reward request, and a box in any other state is handed
 * to the UI event.
 */
using st.net.NetBase;
using System;
using UnityEngine;

/// <summary>
/// - 宝典-
/// mng
/// </summary>
public class TreasureBookMng
{
    /// <summary>
    /// The C2S methods below cast each value to int and send it as the action field of the outgoing
    /// message.
    /// </summary>
    public enum TreasureBookMngActionType
    {
        /// <summary>
        /// 请求宝典数据
        /// </summary>
        AskTreasureBookSerData = 1267,

        /// <summary>
        /// 请求活动数据
        /// </summary>
        AskActivityData = 1046,

        /// <summary>
        /// 请求领取活动物品
        /// </summary>
        AskActivityReward = 1026,
    }

    protected TreasureBookInfo curinfo;
    public TreasureBookInfo Curinfo
    {
        get { return curinfo; }
    }

    protected ActivityEveryDaysInfo curActivityEveryDaysInfo;
    public ActivityEveryDaysInfo CurActivityEveryDaysInfo
    {
        get { return curActivityEveryDaysInfo; }
    }

    /// <summary>
    /// 得到资料片数据事件
    /// </summary>
    public Action GetTreasureBookSerDataEvent;

    /// <summary>
    /// 点击宝箱时就（可能）会调用该事件
    /// </summary>
    public Action<ActivityEveryDaysRewardData> ClickRewardBoxEvent;

    /// <summary>
    /// 点击描述时会调用该事件
    /// </summary>
    public Action<ActivityEveryDaysData> ClickDesEvent;

    /// <summary>
    /// 得到每日活动数据事件
    /// </summary>
    public Action GetActiveServerDataEvent;

    /// <summary>
    /// 得到领取物品成功事件
    /// </summary>
    public Action GetCheckSucEvent;

    /// <summary>
    /// If GameCenter already holds an instance, its handlers are unregistered before Init registers
    /// them again, so no handler is subscribed twice. Init also replaces both info objects, so any
    /// data received earlier is dropped.
    /// </summary>
    public static TreasureBookMng CreateNew(MainPlayerMng mng)
    {
        if (GameCenter.treasureBookMng == null)
        {
            TreasureBookMng ret = new TreasureBookMng();
            ret.Init(mng);
            return ret;
        }
        GameCenter.treasureBookMng.UnRegist();
        GameCenter.treasureBookMng.Init(mng);
        return GameCenter.treasureBookMng;
    }

    private void Init(MainPlayerMng mng)
    {
        InitCurinfo(mng);

        MsgHander.Regist(53624, S2C_GetTreasureBookSerData);
        MsgHander.Regist(53510, S2C_GetActiveServerData);
        MsgHander.Regist(53578, S2C_GetCheckSuc);
    }
    private void UnRegist()
    {
        MsgHander.UnRegist(53624, S2C_GetTreasureBookSerData);
        MsgHander.UnRegist(53510, S2C_GetActiveServerData);
        MsgHander.UnRegist(53578, S2C_GetCheckSuc);
    }

    #region 接收
    /// <summary>
    /// The event is raised even when the cast fails, so listeners may refresh with the data they
    /// already had.
    /// </summary>
    protected void S2C_GetTreasureBookSerData(Pt _pt)
    {
        pt_growth_bible_info_d178 msg = _pt as pt_growth_bible_info_d178;
        if (msg != null)
        {
            if(curinfo != null)
            {
                curinfo.UpdateDataList(msg);
            }
        }
        else
        {
            Debug.LogError("pt_growth_bible_info_d178拆包失败");
        }

        if (GetTreasureBookSerDataEvent != null)
            GetTreasureBookSerDataEvent();
    }

    /// <summary>
    /// All three updates read the same message. The event is raised whether or not those updates
    /// ran.
    /// </summary>
    private void S2C_GetActiveServerData(Pt _pt)
    {
        pt_activity_info_d106 msg = _pt as pt_activity_info_d106;
        if (msg != null)
        {
            if(curActivityEveryDaysInfo != null)
            {
                curActivityEveryDaysInfo.UpdateActivityEveryDaysDataList(msg);
                curActivityEveryDaysInfo.UpdateActivityEveryDaysRewardDataList(msg);
                curActivityEveryDaysInfo.UpdateCurActivityCount(msg);
            }
            else
            {
                Debug.LogError("curActivityEveryDaysInfo为NULL");
            }
        }
        else
        {
            Debug.LogError("pt_activity_info_d106拆包失败");
        }

        if (GetActiveServerDataEvent != null)
            GetActiveServerDataEvent();
    }

    /// <summary>
    /// Unlike the other two handlers, this one returns early on a failed cast, so GetCheckSucEvent
    /// is not raised.
    /// </summary>
    protected void S2C_GetCheckSuc(Pt _pt)
    {
        pt_activity_success_d14a msg = _pt as pt_activity_success_d14a;
        if (msg == null)
        {
            Debug.LogError("pt_activity_success_d14a拆包失败");
            return;
        }
        curActivityEveryDaysInfo.UpdateGetRewardSuccess(msg);

        if (GetCheckSucEvent != null)
            GetCheckSucEvent();
    }
    #endregion

    #region 发送
    public void C2S_AskTreasureBookSerData()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = (int)TreasureBookMngActionType.AskTreasureBookSerData;
        NetMsgMng.SendMsg(msg);
    }

    public void C2S_AskActivityData()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = (int)TreasureBookMngActionType.AskActivityData;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// The reward id is widened to ulong and carried in the data field beside the action code.
    /// </summary>
    public void C2S_AskActivityReward(int _id)
    {
        pt_action_int_d003 msg = new pt_action_int_d003();
        msg.action = (int)TreasureBookMngActionType.AskActivityReward;
        msg.data = (ulong)_id;
        NetMsgMng.SendMsg(msg);
    }
    #endregion

    protected void InitCurinfo(MainPlayerMng mng)
    {
        curinfo = new TreasureBookInfo();
        curActivityEveryDaysInfo = new ActivityEveryDaysInfo(mng);
    }

    /// <summary>
    /// Only a box in the CanGet state sends a claim, and its result arrives later through
    /// S2C_GetCheckSuc. A box in any other state is passed to ClickRewardBoxEvent instead. A null
    /// box is only logged.
    /// </summary>
    public void ClickRewardBox(ActivityEveryDaysRewardData _data)
    {
        if(_data != null)
        {
            if(_data.CurState == ActivityEveryDaysRewardData.State.CanGet)
            {
                C2S_AskActivityReward(_data.ID);
            }
            else
            {
                if (ClickRewardBoxEvent != null)
                    ClickRewardBoxEvent(_data);
            }
        }
        else
        {
            Debug.LogError("当前_data为null");
        }
    }
}
