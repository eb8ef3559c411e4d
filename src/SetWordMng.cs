/*
 * Tracks a feature that the server reports through one info packet and keeps its red point in step
 * with the backpack. CreateNew builds or re-initialises the GameCenter instance; Init resets Time,
 * registers the info handler and subscribes the red-point check to backpack updates. The handler
 * stores the end time and remaining count, re-runs the red-point check and then raises
 * SetWordSuccessEvent. The two request methods ask the server for the data or for a reward of a
 * given type.
 */
using System;
using st.net.NetBase;

public class SetWordMng
{
    public System.Action SetWordSuccessEvent;
    public int time;
    public int surplus;
    /// <summary>
    /// Scratch reference reused by UpdateSetWordRedPoint; after a check it holds the last config
    /// entry examined.
    /// </summary>
    public SetsWordRef dic;
    public int Time
    {
        get { return time; }
        set { time = value; }
    }
    /// <summary>
    /// 剩余次数
    /// </summary>
    public int Surplus
    {
        get { return surplus; }
        set { surplus = value; }
    }
    public static SetWordMng CreateNew(MainPlayerMng _mng)
    {
        if ( GameCenter.setWordMng == null)
        {
            SetWordMng temp = new SetWordMng();
            temp.Init(_mng);
            return temp;
        }
        else
        {
            // UnRegist runs first so the reused instance does not subscribe UpdateSetWordRedPoint
            // to OnBackpackUpdate a second time.
            GameCenter.setWordMng.UnRegist(_mng);
            GameCenter.setWordMng.Init(_mng);
            return GameCenter.setWordMng;
        }
    }

    public void UpdateSetWordRedPoint()
    {
        bool showRedPoint = false;

        // No check runs while Time is 0, the value Init sets, so the red point is removed until a
        // server packet supplies a positive value.
        if (Time > 0)
        {
            // Config entries are read by index from 1 up to and including the reported length. The
            // first entry whose needed item types all have a count above zero shows the red point
            // and ends the loop.
            for (int i = 1; i <= ConfigMng.Instance.GetSetsWordRefLenth(); i++)
            {
                int heldTypes = 0;
                dic = ConfigMng.Instance.GetSetsWordRef(i);
                for (int j = 0; j < dic.needItem.Count; j++)
                {
                    if (GameCenter.inventoryMng.GetNumberByType(dic.needItem[j])> 0)
                    {
                        heldTypes++;
                    }
                }
                // An entry with an empty needItem list matches, since 0 held types equals a count
                // of 0.
                if (heldTypes == dic.needItem.Count)
                {
                    if (i == 4 && Surplus <= 0) 
                    {
                        showRedPoint = false;
                    }
                    else
                    {
                        showRedPoint = true;
                    }
                    showRedPoint = true;
                    break;
                }
            }
        }
        if (showRedPoint)
        {
            GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.SETWORD);
        }
        else
        {
            GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.SETWORD);
        }
    }

    protected void Init(MainPlayerMng _mng)
    {
        // Time is reset so no red point shows until the server's info packet arrives.
        Time = 0;
        MsgHander.Regist((int)NetMsg.MSG_SET_WORD_INFO_SEND, S2C_GotSetWordData);
        GameCenter.inventoryMng.OnBackpackUpdate += UpdateSetWordRedPoint;
    }
    
    protected void UnRegist(MainPlayerMng _mng)
    {
        MsgHander.UnRegist((int)NetMsg.MSG_SET_WORD_INFO_SEND, S2C_GotSetWordData);
        GameCenter.inventoryMng.OnBackpackUpdate -= UpdateSetWordRedPoint;
    }
    /// <summary>
    /// 请求搜索之眼数据
    /// </summary>
    public void C2S_SetWord()
    {
        pt_action_d002 pt = new pt_action_d002();
        pt.action = (int)ACTION_ID.ACTION_SET_WORD_START;//4051
        NetMsgMng.SendMsg(pt);
    }
    /// <summary>
    /// 请求搜索之眼奖励
    /// </summary>
    public void C2S_SetWordReward(int _type)
    {
        pt_action_int_d003 pt = new pt_action_int_d003();
        pt.action = (int)ACTION_ID.ACTION_SET_WORD_REWARD;//4052
        pt.data = (ulong)_type;
        NetMsgMng.SendMsg(pt);
    }
    /// <summary>
    /// 返回数据
    /// </summary>
    protected void S2C_GotSetWordData(Pt _info)
    {
        pt_set_word_info_d526 data = _info as pt_set_word_info_d526;
        Time = (int)data.end_time;
        Surplus = (int)data.surplus;
        // The red point is recomputed from the new values before listeners of SetWordSuccessEvent
        // run.
        UpdateSetWordRedPoint();
        if (SetWordSuccessEvent != null)
        {
            SetWordSuccessEvent();
        }
    }
}
