using UnityEngine;
using System;
using st.net.NetBase;

/// <summary>
/// 改名管理器: rename with the rename item, and the guild call item (召唤公会) whose cooldown the
/// call window checks against SynchroTime.
/// </summary>
public class ChangeNameMng
{
    /// <summary>
    /// Server time of the last guild call sent from this client; 0 until the first call.
    /// </summary>
    public int SynchroTime = 0;
    public Action OnChangeNameSucceed;

    public static ChangeNameMng CreateNew()
    {
        if (GameCenter.changeNameMng == null)
        {
            ChangeNameMng mng = new ChangeNameMng();
            mng.Init();
            return mng;
        }
        GameCenter.changeNameMng.UnRegist();
        GameCenter.changeNameMng.Init();
        return GameCenter.changeNameMng;
    }

    protected void Init()
    {
        MsgHander.Regist(0xD175, S2C_ChangeNameSucceed);
        SynchroTime = 0;
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD175, S2C_ChangeNameSucceed);
    }

    /// <summary>
    /// 改名成功: the new name itself comes with the base update; here the rename window closes.
    /// </summary>
    protected void S2C_ChangeNameSucceed(Pt _pt)
    {
        pt_update_name_succeed_d175 msg = _pt as pt_update_name_succeed_d175;
        if (msg != null)
        {
            GameCenter.uIMng.HideGUI(GUIType.CHANGENAME);
            if (OnChangeNameSucceed != null)
            {
                OnChangeNameSucceed();
            }
        }
    }

    /// <summary>
    /// 使用改名卡改名
    /// </summary>
    public void C2S_NameRequire(string _name)
    {
        NetMsgMng.SendMsg(new pt_action_string_d004() { action = 4101, data = _name });
    }

    /// <summary>
    /// 使用召唤令召唤公会成员 (_id: guild or camp id typed in the call window)
    /// </summary>
    public void C2S_RequestUseItemCall(int _id)
    {
        SynchroTime = GameCenter.mainPlayerMng.CurTime;
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = 4102, data = (ulong)_id });
    }
}
